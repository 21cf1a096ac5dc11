/*
 * Stores and reloads records, each made of three integers, a string and a flag, in one binary file
 * through a single shared stream. A caller opens the file with OpenStreamForRead or
 * OpenStreamForWrite, which sets the mode flags and attaches the matching BinaryReader or
 * BinaryWriter. It then calls ReadRecord in a loop while CanRead is true, or calls WriteRecord
 * once per record, and finishes with CloseAll. The file holds no markers between fields, so reads
 * and writes must use the same field order.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CrossConvert.DBManager
{
	#region Help class
	/// <summary>
	/// Holds one record; the order of these declarations is not the order in which the fields are
	/// stored.
	/// </summary>
	public class FileInfo 
	{
		// Attributes
		public int measureID;
		public int categoryID;
		public int indexID;
		public string val;
		public bool basic;
	}
	#endregion

	#region Database Manager class
	public class FileManager
	{
		FileStream fs;		// global fs
		BinaryReader br;	// also global for fast read/write
		BinaryWriter bw;

		/// <summary>
		/// Only a successful open sets these; CloseAll and CloseStream use them to decide what to
		/// close.
		/// </summary>
		private bool isReader=false;
		private bool isWriter=false;

		string filename;

		
		public FileManager(string fName)
		{
			filename = fName;
		}

		// Function CloseAll() for closing all
		public void CloseAll()
		{
			if(isReader)
				CloseReader();
			if(isWriter)
				CloseWriter();
			CloseStream();
		}


		// Initialize binary reader on global stream
		public void PrepareRead()
		{
			// Initialize br
			br = new BinaryReader(fs);
		}

		// Initialize binary writer on global stream
		public void PrepareWrite()
		{
			bw = new BinaryWriter(fs);
		}

		// Close the reader
		public void CloseReader()
		{
			br.Close();
		}

		// Close the writer
		public void CloseWriter()
		{
			bw.Flush();
			bw.Close();
		}

		// Close the stream
		public void CloseStream()
		{
			// Both flags are false when no open has succeeded, so there is no stream to close and
			// the message is shown instead.
			if(!isReader && !isWriter)
			{
				MessageBox.Show("Error#15: There is no \\Data\\*.base files!");
				return;
			}
			fs.Close();
		}

		// Read one record - this should be inside FOR or WHILE loop
		public FileInfo ReadRecord()
		{
			FileInfo fi = new FileInfo();
			// The order categoryID, measureID, indexID, val, basic must match WriteRecord exactly;
			// reading past the end throws, which is why callers test CanRead before each call.
			fi.categoryID = br.ReadInt32();
			fi.measureID = br.ReadInt32();
			fi.indexID = br.ReadInt32();
			fi.val = br.ReadString();
			fi.basic = br.ReadBoolean();
			
			return fi;
		}
		public void WriteRecord(FileInfo fi)
		{
			bw.Write(fi.categoryID);
			bw.Write(fi.measureID);
			bw.Write(fi.indexID);
			// BinaryWriter writes a length prefix before the string, and ReadString relies on it
			// to find where the string ends.
			bw.Write(fi.val);
			bw.Write(fi.basic);
		}
		
		public bool OpenStreamForRead()
		{
			if(!File.Exists(filename))
			{
				return false;
			}
			
			
			try
			{
                fs = new FileStream(filename, 
					FileMode.Open,
					FileAccess.Read, FileShare.Read);
				
				isReader = true;
				isWriter = false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			PrepareRead();
			return true;
		}
		
		public bool OpenStreamForWrite()
		{
			try
			{
				// Append creates the file if it is missing and places new records after the
				// existing ones, so earlier records are kept.
				fs = new FileStream(filename, 
					FileMode.Append,
					FileAccess.Write);
				isReader = false;
				isWriter = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			PrepareWrite();
			return true;
		}
		
		public bool CanRead()
		{
			try
			{
				// True while unread bytes remain; a loop that stops on this expects the file to
				// end exactly on a record boundary.
				if(fs.Position < fs.Length)
					return true;
				else
					return false;
			}
			catch(Exception)
			{
				MessageBox.Show("Function: {CanRead} - Cannot read file: " + filename);
				return false;
			}
		}
		
	}
	#endregion
}
