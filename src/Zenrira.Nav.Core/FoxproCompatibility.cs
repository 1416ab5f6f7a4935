/*
 * Finds a connection string in an ini file and splits it into a ConnectionInfo.
 * GetOldConnectionStringFromSettings reads the raw text, ConvertFromOldConnectionString parses its
 * semicolon-separated parts, and GetOldConnectionString returns the ConnectionString field of that
 * result. A missing file, line or required key ends in an ApplicationException.
 */
using System;
using System.Linq;
using System.IO;

namespace Zenrira.Nav.Core
{
    public class FoxproCompatibility
    {


        /// <summary>
        /// Only the first argument starting with "/appname:" is used, and the text after the prefix
        /// is returned. With no such argument the fixed default name is returned.
        /// </summary>
        static string GetAppNameForRegistryOperation()
        {
            var args = Environment.GetCommandLineArgs();
            string appName = "Szamlamester";
          var  param = args.FirstOrDefault(p => p.StartsWith("/appname:"));
            if(!string.IsNullOrEmpty(param))
            {
                appName = param.Substring("/appname:".Length); 
            }
            return appName;
        }
        public static string GetOldConnectionString()
        {
            return ConvertFromOldConnectionString().ConnectionString;
        }

        public static ConnectionInfo ConvertFromOldConnectionString()
        {
            // User and Password start empty, so a missing uid or pwd part leaves an empty string
            // rather than null.
            ConnectionInfo connInfo = new ConnectionInfo { Password = "", User = "" };
            string connection = GetOldConnectionStringFromSettings();


            // "server=A;database=B;uid=u;pwd=p" splits into four parts. Fewer than three parts
            // throws before any key is searched.
            string[] splittedConnInfo = connection.Split(Convert.ToChar(";"));

            if (splittedConnInfo.Length < 3) throw new ApplicationException("A kapcsolódási érték kisebb mint:" + connection);

            string server = splittedConnInfo.FirstOrDefault(x => x.ToLower().Contains("server="));
            if (server == null) throw new ApplicationException("A kapcsolódási érték nincs: SERVER:" + connection);
            // Keys are matched case-insensitively anywhere in a part, but Substring(7) drops
            // exactly the 7 characters of "server=". So "Server=SQL1" gives "SQL1" only if the key
            // starts the part.
            connInfo.Server = server.Substring(7);

            string database = splittedConnInfo.FirstOrDefault(x => x.ToLower().Contains("database"));
            if (database == null) throw new ApplicationException("A kapcsolódási érték nincs: DATABASE:" + connection);
            // "database=" is 9 characters, in the same way as "uid=" and "pwd=" are 4 each further
            // down.
            connInfo.Database = database.Substring(9);

            // Only the presence of the key matters; its value is not read.
            if (splittedConnInfo.FirstOrDefault(x => x.ToLower().Contains("trusted_connection")) != null)
            {
                connInfo.TrustedConnection = true;
            }

            string userid = splittedConnInfo.FirstOrDefault(x => x.ToLower().Contains("uid"));
            if (userid != null) connInfo.User = userid.Substring(4);

            string password = splittedConnInfo.FirstOrDefault(x => x.ToLower().Contains("pwd"));
            if (password != null) connInfo.Password = password.Substring(4);


            return connInfo;
        }

        public static string GetOldConnectionStringFromSettings()
        {
            object val = null;
            string appName = GetAppNameForRegistryOperation();

            // The file is looked up in the current working directory, which is not necessarily the
            // executable's folder.
            if(File.Exists(Directory.GetCurrentDirectory() + @"\szamlamester.ini"))
            {
                var text = File.ReadAllLines(Directory.GetCurrentDirectory() + @"\szamlamester.ini");
                if (text.Length > 1)
                {
                    // Only the second line (index 1) is examined; a file with one line yields
                    // nothing and leads to the exception below.
                    var connString = text[1];

                    var indof = connString.IndexOf("connectionstring");
                    if(indof >=0)
                    {
                        // Skips 17 characters: the 16 of "connectionstring" plus one separator
                        // such as '='. Quotes and line breaks are then removed, so
                        // connectionstring="server=x;database=y" becomes server=x;database=y. The
                        // search is case-sensitive.
                        val = connString.Substring(indof + 17).Replace("\"","").Replace("\n", "").Replace("\r", "");
                    }
                }
            }


            if (val == null) throw new ApplicationException("Nincs kapcsolódási információ");

            return val.ToString();
        }
    }


}
