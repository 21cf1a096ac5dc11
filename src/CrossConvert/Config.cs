/*
 * Holds static file paths, resolved once from the folder of the executing assembly. CodeBase is a
 * URI, so it is turned into a local path before the directory name is taken. The four .base files
 * sit in a Data subfolder.
 */
namespace CrossConvert
{
    using System.Reflection;
    using System.IO;



    public class Config
    {
        public static string localPath = Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
        public static string manDBFile = localPath + "\\Data\\man.base";
        public static string womanDBFile = localPath + "\\Data\\woman.base";
        public static string boyDBFile = localPath + "\\Data\\boy.base";
        public static string girlDBFile = localPath + "\\Data\\girl.base";

        public static string xmlLangFName = localPath + "\\LangConfig.xml";
        public static string logFile = localPath + "\\Log.txt";
        
        /// <summary>
        /// Public mutable state shared across the program; null until some code assigns it.
        /// </summary>
        public static string lastMainLanguage = null;
        public static string lastSecondLanguage = null;
       
        public Config()
        {
        }

    }
}
