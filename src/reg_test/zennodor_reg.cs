/*
 * Runs a registry-based trial and registration check for one program under a fixed vendor key. On
 * first use, progResgister writes the install date, an expiry date 15 days later, a last-seen
 * date, the expected key and an unregistered flag. On later runs, isLicenced accepts a registered
 * flag, or otherwise compares the stored dates with today to detect expiry or a clock set back,
 * and offers the register dialog. The static KeyValidation decrypts an entered key with Kripter
 * and, on a match, marks the program registered. Dates are stored as month/day/year text and
 * parsed back by splitting on '/'.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Data;
using OpenNETCF.Win32;

namespace reg_test
{
	public class zennodor_reg
	{
		public OpenNETCF.Win32.RegistryKey myReg;
			
		private string progName;
		private string progCode;
		private string bundleCode;

		private TextBox tb;
		private DrateRia.Kripter m_kripter;
			
		private string mesB1 = "The trial period of ";
		private string mesB1_1 =" has expired. Do you want to register now?";

		private string mesB2 = "Date has been Changed. Please set the Date right.";
		
		/// <summary>
		/// Static because the static KeyValidation shows these messages.
		/// </summary>
		private static string mesB3 = "You have successfully registerred ";
		private static string mesB3_1 = ". Thank you for choosing our Products.";
		
		private static string mesB4 = "The enterred key is not valid.";

		private string mesB5 = "The trial period of ";
		private string mesB5_1 = " expires in ";
		private string mesB5_2 = ". Do you want to register now?";
		

		public zennodor_reg(string progName, string bundleCode, string progCode)
		{
			tb = tb;

			this.progName = progName;
			
			this.progCode = progCode;
			this.bundleCode = bundleCode;

			m_kripter = new DrateRia.Kripter();
		}

		public bool progResgister()
		{
			RegistryKey myReg = Registry.LocalMachine;		
	
			// If the vendor key exists, the program's own values are added only when its subkey is
			// missing, so an existing trial is never restarted.
			if((RegistryKey)myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR") != null)
			{
				if(myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName) == null)
				{
					AddRegisterValues(myReg);
				}

				if(isLicenced(myReg))
					return true;

				// Reached only when the licence check fails.
				Application.Exit();
			}
			//<inst>
			else
			{
				myReg.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR");
				myReg.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ShoppingFever");
				
				string mach_id = DevID.devid.GetDeviceID();

				//nema licenci i nema ikakvih ZENNODOR unosa
				AddRegisterValues(myReg);

				// On a first install the trial values are written, but this call still returns
				// false.
				return false;

			}
			//</inst>
	
			return false;
		}
		
		private void AddRegisterValues(RegistryKey regKey)
		{
			regKey.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName);
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName, true);
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName, true).SetValue("Version",(string)"1.0");

			//DATE INFO
			string myInstDay;
			string myInstMonth;
			string myInstYear;
			string velikiString;

			string myExpDay;
			string myExpMonth;
			string myExpYear;
			string velikiString2;

			// The en-US calendar fixes the day, month and year values; single-digit values are not
			// zero-padded, which is why readers split on '/' rather than using fixed offsets.
			myInstDay = CrossConvert.Globals.DFI.Calendar.GetDayOfMonth(System.DateTime.Now).ToString();
			myInstMonth = CrossConvert.Globals.DFI.Calendar.GetMonth(System.DateTime.Now).ToString();
			myInstYear = CrossConvert.Globals.DFI.Calendar.GetYear(System.DateTime.Now).ToString();
			velikiString = myInstMonth + "/"+ myInstDay + "/" + myInstYear;
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName, true).SetValue("Install Date",velikiString);
				
			System.DateTime datum1;
			datum1 = System.DateTime.Now;
			// The trial length: expiry is 15 days after installation.
			datum1 = datum1.AddDays(15);

			myExpDay = datum1.Day.ToString();
			myExpMonth = datum1.Month.ToString();
			myExpYear = datum1.Year.ToString();
			velikiString2 = myExpMonth + "/"+ myExpDay + "/" + myExpYear;
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName, true).SetValue("Exp Date",velikiString2);

			// Last Date starts equal to the install date; isLicenced advances it on each
			// successful check to detect a clock that was moved back.
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName ,true).SetValue("Last Date",velikiString);
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName ,true).SetValue("RegKey",this.progCode);
			// "1" marks a trial; KeyValidation replaces it with "-1" to mark a registered copy.
			regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName ,true).SetValue("Licenced","1");
		}

		private bool isLicenced(RegistryKey regKey)
		{
			int i=0;
			int iPosition;
			int iFrom;
			string sDay;
			string sMonth;
			string sYear;

			System.DateTime datum;
			datum = System.DateTime.Now;
			System.DateTime thisDate = new System.DateTime(datum.Year,datum.Month,datum.Day,0,0,0,0);

			// A missing value defaults to 1, which counts as unregistered.
			if(regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName).GetValue("Licenced",1).ToString() == "-1")
				return true;

			i=0;

			string datumExp= (regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName).GetValue("Exp Date",1)).ToString();
			
			iFrom = i;
			iPosition = datumExp.IndexOf("/",iFrom);
			sMonth = datumExp.Substring(iFrom, iPosition-iFrom);

			iFrom = iPosition +1;
			iPosition = datumExp.IndexOf("/",iFrom);
			sDay = datumExp.Substring(iFrom, iPosition-iFrom);
			
			iFrom = iPosition +1;
			// The year is assumed to be exactly four characters after the second '/'.
			sYear = datumExp.Substring(iFrom, 4);
 
			System.DateTime datumZaExp = new System.DateTime
				(int.Parse(sYear),int.Parse(sMonth),int.Parse(sDay),0,0,0);

			// The expiry is midnight of the stored day, so the trial ends as soon as that day
			// begins.
			if(datumZaExp < System.DateTime.Now)//istekao
			{
				MessageBox.Show(thisDate.ToString());
				regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName, true).SetValue("Last Date",
					System.DateTime.Now.Month.ToString()+"/"+
					System.DateTime.Now.Day.ToString()+"/"+
					System.DateTime.Now.Year.ToString());

				if(DialogResult.Yes == MessageBox.Show(mesB1 + this.progName + mesB1_1, "Info", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					register r = new register(this.progName,this.progCode,this.bundleCode);
					r.ShowDialog();
					r.Dispose();
					// Re-checks after the dialog; if the program is still unregistered and
					// expired, the user is asked again.
					if(isLicenced(regKey))	return true;
					else	return false;
				}

				return false;
			}
			else
			{
				i=0;
				string strDateToday= (regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName).GetValue("Last Date",1)).ToString();
				
				iFrom = i;
				iPosition = strDateToday.IndexOf("/",iFrom);
				sMonth = strDateToday.Substring(iFrom, iPosition-iFrom);

				iFrom = iPosition +1;
				iPosition = strDateToday.IndexOf("/",iFrom);
				sDay = strDateToday.Substring(iFrom, iPosition-iFrom);
				
				iFrom = iPosition +1;
				sYear = strDateToday.Substring(iFrom, 4);

				System.DateTime datumToday = new System.DateTime
					(int.Parse(sYear),int.Parse(sMonth),int.Parse(sDay),0,0,0);

				// A stored last date later than today means the clock was set back, so the check
				// fails.
				if(datumToday > thisDate)
				{
					MessageBox.Show(mesB2,"System Info #1", MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}
				else
				{
					regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName, true).SetValue("Last Date",
						System.DateTime.Now.Month.ToString()+"/"+
						System.DateTime.Now.Day.ToString()+"/"+
						System.DateTime.Now.Year.ToString());
					i=0;

					string strDateInstF= (regKey.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + this.progName
						).GetValue("Install Date",1)).ToString();
					
					iFrom = i;
					iPosition = strDateInstF.IndexOf("/",iFrom);
					sMonth = strDateInstF.Substring(iFrom, iPosition-iFrom);

					iFrom = iPosition +1;
					iPosition = strDateInstF.IndexOf("/",iFrom);
					sDay = strDateInstF.Substring(iFrom, iPosition-iFrom);
					
					iFrom = iPosition +1;
					sYear = strDateInstF.Substring(iFrom, 4);

					System.DateTime datumInstF = new System.DateTime(
						int.Parse(sYear),int.Parse(sMonth),int.Parse(sDay),0,0,0);
					
					// Compares the previous last date with the install date; one earlier than the
					// install date also counts as a changed clock.
					if(datumToday < datumInstF)
					{
						MessageBox.Show(mesB2,"System Info #2", MessageBoxButtons.OK,MessageBoxIcon.Error);
						return false;
					}

					if(System.Windows.Forms.DialogResult.Yes == MessageBox.Show(
						mesB5 + this.progName + mesB5_1 + datumZaExp + mesB5_2, "Info", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))					
					{
						register r = new register(this.progName,this.progCode,this.bundleCode);
						r.ShowDialog();
						r.Dispose();
					}
					// Inside the trial period the program runs whether or not the user registers
					// now.
					return true;
				}
			}
		}
		#region ReferenceReg.cs functions

		public static bool KeyValidation(string clientKey, string progName)
		{
			RegistryKey myReg = Registry.LocalMachine;

			DrateRia.Kripter m_kripter =
				new DrateRia.Kripter();
			// Decryption leaves only the three hidden characters, which are then compared with the
			// stored RegKey text.
			clientKey = m_kripter.getDeCiptedString(clientKey);
			
			if((myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName).GetValue("RegKey",1)).ToString() == clientKey)
			{
				// "-1" is the value isLicenced accepts at once, so the date checks are skipped on
				// later runs.
				myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\" + progName,true).SetValue("Licenced","-1");
				MessageBox.Show(mesB3 + progName + mesB3_1, "Info", MessageBoxButtons.OK,MessageBoxIcon.Information);
				return true;
			}
			else
			{
				MessageBox.Show(mesB4,"Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
		}

		public static bool isInst()
		{
			// CodeBase gives the assembly path, so taking the directory twice reaches the parent
			// of the program folder, where a fixed relative executable path is checked.
			string sFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);			
			sFile = Path.GetDirectoryName(sFile);
			
			FileInfo fileInfo = new FileInfo(sFile + "\\Shopping Fever\\ShoppingFever.exe");
			if(!fileInfo.Exists)
			{
				return false;
			}
			else
				return true;

		}

		public static string ProgramCode(string progCode)
		{
			RegistryKey myReg = Registry.LocalMachine;
			
			string client_name = (myReg.OpenSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ShoppingFever"
				).GetValue("Client",1)).ToString();
			
			// A missing Client value defaults to 1, so "1" is appended; otherwise the stored
			// client text is appended to the code.
			progCode += client_name;
			
			return progCode;		 
		}

		private void ChangeLanguage()
		{
			string sFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);			
			sFile = Path.GetDirectoryName(sFile);

			/*ime Direktorijuma*/string f = sFile + "\\Languages\\";
		}
		#endregion
	}
}
