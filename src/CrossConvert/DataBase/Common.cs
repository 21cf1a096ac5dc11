/*
 * Shared types: four gender categories and a country-number/text result pair.
 */
namespace CrossConvert.DataBase
{
	public enum enGender
	{
		Man,
		Woman,
		Boy,
		Girl
	}
	
	public struct strResult
	{
		public int country;
		public string val;
	}
}
