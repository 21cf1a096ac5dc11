using System.Windows.Forms;
using OpenNETCF.Win32;
using CrossConvert.DataBase;
using Resco.Controls;

namespace CrossConvert
{
	/// <summary>
	/// enumeration containing display lists
	/// </summary>
	public enum DisplayedList
	{
		/// <summary>
		/// ENDLIST is not the last member, so it cannot serve as a count of lists.
		/// </summary>
		CLOTHESLIST,
		COUNTRYLIST,
		SIZELIST,
		ENDLIST,
		BRALIST
	}

	/// <summary>
	/// file name and its display name
	/// </summary>
	public struct fInfo
	{
		public string fname; //file name
		public string display; //dispaly name
	} 
}
