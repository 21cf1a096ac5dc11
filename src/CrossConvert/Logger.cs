/*
 * Appends one numbered, timestamped line to Config.logFile on each call. The file is opened and
 * closed per call.
 */
using System;
using System.IO;

namespace CrossConvert
{
	public class Logger
	{
		private static short tags = 0;
		private static int count = 0;

		/// <summary>
		/// The tag gives the depth change and the indentation. 1 raises the depth first and indents
		/// by the new depth. -1 indents by the current depth and then lowers it. 0 indents one past
		/// the current depth. For example, tags 1, 0, -1 from depth 0 give one, two and one tab.
		/// </summary>
		public static void Log(string namespc, string procedure, string message, short tag)
		{
			count++;
			StreamWriter sw = new StreamWriter(Config.logFile, true);

			string sZnaci = "";

			if (tag==1){
				tags++;
				for(int i =0; i< tags; i++)
				{
					sZnaci += "\t";
				}		
			}
			if (tag==-1){
				for(int i =0; i< tags; i++)
				{
					sZnaci += "\t";
				}		

				tags--;	
			}
			if (tag==0){
				for(int i =0; i< tags+1; i++)
				{
					sZnaci += "\t";
				}		
			}
		
			string sString = "";
		
			// Pads the running count to five digits, so call 7 is written as 00007. Counts of five
			// digits or more get no padding.
			for(int i=0; i< 5 - count.ToString().Length; i++)
			{
				sString += "0";
			}

			sString += count.ToString();
			sw.WriteLine("MSG{" + sString + "}: " + System.DateTime.Now.ToString()+ sZnaci + "{" + namespc + "}.{" + procedure + "}:" + '\t' + message);
			sw.Close();
		}
	}
}
