/*
 * Supplies fixed en-US number and date formats, so the output does not depend on the device
 * culture.
 */
using System.Globalization;

namespace CrossConvert
{
	public class Globals
	{
        private static CultureInfo ci = new CultureInfo("en-US");
		public static NumberFormatInfo NFI = ci.NumberFormat;
		public static DateTimeFormatInfo DFI = ci.DateTimeFormat;
		public Globals()
		{
		}
	}
}
