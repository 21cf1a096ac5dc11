/*
 * Holds no state or behaviour; only an empty constructor.
 */
using Resco.Controls;


namespace CrossConvert
{
	public class CustomBox
	{
		public CustomBox()
		{
		}
	}
}
