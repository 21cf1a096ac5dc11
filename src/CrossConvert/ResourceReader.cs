/*
 * ResourceReader fetches localized strings, help pages, icons and flag bitmaps from language
 * assemblies named "Lang" plus the language code in a Languages folder under Config.localPath.
 * Images come from Resources.dll in that same base path. Every method loads its assembly with
 * Assembly.LoadFrom on each call and builds a manifest or resource name from the library name.
 * Failures come back as null or fixed text, sometimes after a message box. GetExternalValue also
 * records in a shared static flag whether the last lookup found its key.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.IO;


namespace CrossConvert
{
	/// <summary>
	/// Summary description for ResourceReader.
	/// </summary>
	public class ResourceReader
	{
		/// <summary>
		/// This is overwritten by every GetExternalValue call and is true only when the key was
		/// found. Because it is static and shared, read it right after the call it describes.
		/// </summary>
		public static bool status_GetExternalValue = false;

		public ResourceReader()
		{
		}

		// read languages

		public static string LocationOfLanguageDll()
		{
			try
			{
				string strPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Languages\";

				strPath = strPath.Replace(@"\\",@"\");
				strPath = strPath.Replace(@"file:\","");
				
				return (strPath); 
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return(null);
			}
		}
        /// <summary>
        /// The resource base name is libName.libFile. A missing key returns a visible placeholder:
        /// language "EN", libFile "Main" and key "Title" give "{LangEN.Main.Title}".
        /// </summary>
        public static string GetExternalValue(string key, string libFile, string language)
        {
            // noDLL
            string libName = "Lang" + language;

            /* return codes
            FATAL ERROR:#17
            */


            try
            {
                string retVal;

                string l_dllLocation = Config.localPath + @"\Languages\" + libName + ".dll";

                Assembly myAssembly = System.Reflection.Assembly.LoadFrom(l_dllLocation);
                ResourceManager rm = new ResourceManager(libName  + "." + libFile, myAssembly);
                retVal = rm.GetString(key);

                if (retVal != null)
                {
                    status_GetExternalValue = true;
                    return retVal;
                }
                else
                {
                    status_GetExternalValue = false;

                    return "{" + libName + "." + libFile + "." + key + "}";
                }
            }
            catch (Exception)
            {
                // Any load or lookup failure yields this fixed text and clears the status flag.
                status_GetExternalValue = false;
                return "FATAL ERROR:#17";
            }
        }

		/// <summary>
		/// The manifest name is libName.Help.html.htm, so language "EN" and html "index" look for
		/// "LangEN.Help.index.htm". Any exception yields null, and the caller owns the returned
		/// stream.
		/// </summary>
		public static Stream GetHTM(string language, string html)
		{
            // noDLL
            string libName = "Lang" + language;
		    //

			try
			{
                string l_dllLocation = Config.localPath + @"\Languages\" + libName + ".dll";

				Assembly myAssembly = System.Reflection.Assembly.LoadFrom(l_dllLocation);
                return myAssembly.GetManifestResourceStream(libName + ".Help." + html + ".htm");
			}
			catch
			{
				return (null);
			}

		}

		/// <summary>
		/// This looks for "Resources.Images." plus the name plus ".bmp" in Resources.dll. It
		/// returns null when the resource stream is missing or when loading throws.
		/// </summary>
		public static Bitmap GetMeasureIcon(string resName)
		{
            // noDLL
            string libName = "Resources";

            // --
            string l_dllLocation = Config.localPath + @"\Resources.dll"; // MEASURE

			try
			{
				Assembly myAssembly = System.Reflection.Assembly.LoadFrom(l_dllLocation);
                Stream s = myAssembly.GetManifestResourceStream(libName + ".Images." + resName + ".bmp");
				
				if (s != null)
				{
					return new Bitmap(s);
				}
				else
				{
					return (null);
				}
			}
			catch(Exception)
			{
				return (null);
			}

		}

        /// <summary>
        /// The resource name is libName.Icon.ico, for example "LangEN.Icon.ico". Any exception is
        /// shown in a message box and null is returned.
        /// </summary>
        public static Icon GetIcon(string language)
        {
            // noDLL
            string libName = "Lang" + language;
            //

            try
            {
                string l_dllLocation = Config.localPath + @"\Languages\" + libName + ".dll";

                Assembly myAssembly = System.Reflection.Assembly.LoadFrom(l_dllLocation);

                Stream s = myAssembly.GetManifestResourceStream(libName + ".Icon.ico");

                return new Icon(s);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
     
        }


        /// <summary>
        /// The language code appears twice in the name: "EN" looks for "LangEN.EN.bmp". Errors are
        /// shown in a message box and give null.
        /// </summary>
        public static Bitmap GetFlag(string language)
        {
            // noDLL
            string libName = "Lang" + language;
            //

            try
            {
                string l_dllLocation = Config.localPath + @"\Languages\" + libName + ".dll";

                Assembly myAssembly = System.Reflection.Assembly.LoadFrom(l_dllLocation);

                Stream s = myAssembly.GetManifestResourceStream(libName + "." + language + ".bmp");

                return new Bitmap(s);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
            
        }


    }
}
