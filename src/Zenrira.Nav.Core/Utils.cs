/*
 * Static helpers for Base64 encoding, appending text to log files and a format check on VAT
 * numbers. The log paths start as fixed defaults. They move under the temp folder, with the folder
 * created, only when a Utils instance is constructed.
 */
using System;
using System.IO;
using System.Text;


namespace Zenrira.Nav.Core
{
    public class Utils
    {
        public static string Base64Encode(string plainText)
        {
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string loggerpath = @"d:\temp\log\Logger.log";
        public static string xmlpath = @"d:\temp\log\";

        public Utils()
        {

            // Constructing an instance overwrites the static paths for every later Logger and Log
            // call.
            xmlpath = Path.GetTempPath() + "\\log\\";
            loggerpath = Path.GetTempPath() + "\\log\\logger.log";



            if (!Directory.Exists(Path.GetTempPath()  + @"\log" ))
            {
                Directory.CreateDirectory(Path.GetTempPath() + @"\log"); 
            }

        }


        /// <summary>
        /// Opens the file in append mode on every call. It creates a missing file but not a missing
        /// directory.
        /// </summary>
        public static void Logger(string lines, string path, bool showInConsole)
        {
            StreamWriter log = new StreamWriter(path, true);
            log.WriteLine(lines);
            log.Close();

            if (showInConsole) Console.WriteLine(lines);

        }

        public static void Log(string lines)
        {

            // Each entry is a timestamp line followed by the text.
            StreamWriter log = new StreamWriter(loggerpath, true);
            log.WriteLine(DateTime.Now);
            log.WriteLine(lines);
            log.Close();

        }

        public static bool isvatnumberok(string vatnum)
        {
            if (string.IsNullOrEmpty(vatnum)) return false;

            vatnum = vatnum.Trim();
            // "12345678-1-23" passes: 13 characters after trimming, with dashes at index 8 and 10.
            // The other characters are not checked to be digits.
            if (vatnum.Length != 13) return false;

            if (vatnum.Substring(8, 1) != "-") return false;
            if (vatnum.Substring(10, 1) != "-") return false;
            return true;
        }

    }
}
