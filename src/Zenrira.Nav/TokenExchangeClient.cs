/*
 * Builds one token exchange request in the OSA 1.0 api namespace from static credentials, saves
 * it, posts it to the test service and logs the reply. All state is static, including reqID.
 * CreateTokenExchangeRequest refreshes reqID before createbase, so the header and the signature in
 * createuser use the same id and instant. GetResponse writes the body and passes the response, or
 * the error response, to ProcessStatusCode. That method logs the status, saves the body to a
 * timestamped file and parses it as XML; failures end in Logger rather than going back to the
 * caller.
 */
using System;
using System.Text;
using System.Xml.Linq;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using Zenrira.Nav.Core;

namespace Zenrira.Nav
{
    public class TokenExchangeClient
    {
        /// <summary>
        /// Every field is static, so all instances share the credentials and the current reqID.
        /// </summary>
        static XNamespace ns = "http://schemas.nav.gov.hu/OSA/1.0/api";
        static string userid = "USER_ID_PLACEHOLDER";
        static string password = "PASSWORD_PLACEHOLDER";
        static string xmlkey = "XML_SIGN_KEY_PLACEHOLDER";
        static string xmlchangekey = "XML_EXCHANGE_KEY_PLACEHOLDER";
        /// <summary>
        /// Base address; CreateTokenExchangeRequest appends the token exchange path.
        /// </summary>
        static string api = "https://api-test.onlineszamla.nav.gov.hu";
        static string taxnumber = "12345678";
        static string reqID = "193312312331214";
        /// <summary>
        /// The log file and the folder for request and response XML. Nothing here creates that
        /// folder, so it must already exist or the saves and log writes throw.
        /// </summary>
        private const string loggerpath = @"d:\temp\log\Logger.log";
        private const string xmlpath = @"d:\temp\log\";

        public void CreateTokenExchangeRequest()
        {
            Random r = new Random();
            // The range gives a seven- or eight-digit id, and it must be set before createbase,
            // because calcrequestsignature reads reqID.
            reqID = r.Next(1000000, 100000000).ToString();
            XDocument req = new XDocument(createbase());
            // Every element except the root is built without a namespace, so this loop moves them
            // all into ns.
            foreach (XElement x in req.Root.DescendantsAndSelf())
            {//ha üres, akkor adjunk neki namespace-t :-D
                if (x.Name.Namespace == "")
                    x.Name = ns + x.Name.LocalName;//hozzáadjuk az alapértelmezett namespace-t 
            }
            req.Save(xmlpath + GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_request.xml");
            #region https call

            // Errors while building the request, and any exception that escapes GetResponse, land
            // here. They are logged with a local-time stamp instead of being thrown.
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(api + "/invoiceService/tokenExchange");
                request.Method = "POST";
                request.Accept = "application/xml";
                request.ContentType = "application/xml";
                byte[] byteArray = Encoding.UTF8.GetBytes(req.ToString());
                // ContentLength must match the bytes GetResponse writes, and both encode
                // req.ToString() as UTF-8.
                request.ContentLength = byteArray.Length;

                GetResponse(request, req.ToString());
            }
            catch (Exception exception)
            {
                Logger(GetTimeStamp("yyyy.MM.dd HH:mm:ss:ffff") + exception.Message, loggerpath,true);
            }
            #endregion
        }


        private static void GetResponse(WebRequest request, string sb)
        {
            byte[] byteArray = Encoding.UTF8.GetBytes(sb);
            Stream dataStream = null;
            try
            {
                dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                try
                {
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    ProcessStatusCode(response);
                }
                catch (WebException x)
                {
                    // A WebException with no response, such as a connection failure, is rethrown
                    // to the outer catch and logged there.
                    HttpWebResponse wr = (HttpWebResponse)x.Response;
                    if (wr == null)
                        throw;
                    //status code handling
                    //http://tools.ietf.org/html/rfc2616#section-10
                    //http://tools.ietf.org/html/rfc2616#section-6.1.1
                    switch (wr.StatusCode)
                    {
                        // Replies with status 400 and 500 still have their body processed, and are
                        // then treated as handled.
                        case HttpStatusCode.BadRequest:
                            ProcessStatusCode(wr);
                            break;
                        case HttpStatusCode.InternalServerError:
                            ProcessStatusCode(wr);
                            break;
                        // Any other status is processed first and then rethrown, which ends in the
                        // outer catch's log.
                        default:
                            ProcessStatusCode(wr);
                            throw;
                    }
                }
            }
            catch (WebException x)
            {
               // Only WebException is caught here; other errors, such as an XmlException from
               // parsing, go on to CreateTokenExchangeRequest's catch.
               Logger (x.GetBaseException().ToString(),loggerpath,true);
            }

        }

        private static void ProcessStatusCode(HttpWebResponse wr)
        {
            if (wr.StatusCode.ToString() == "OK")
                Logger(GetTimeStamp("yyyy.MM.dd HH:mm:ss:ffff") + " Status code:" + wr.StatusDescription, loggerpath, true);
            else
                Logger(GetTimeStamp("yyyy.MM.dd HH:mm:ss:ffff") + " Status code:" + wr.StatusDescription, loggerpath, true);
            // ContentLength is -1 when the server sends no length header.
            Logger(GetTimeStamp("yyyy.MM.dd HH:mm:ss:ffff") + " Response length: " + wr.ContentLength.ToString(), loggerpath,true);
            Stream dataStream2 = wr.GetResponseStream();
            StreamReader reader = new StreamReader(dataStream2, Encoding.UTF8);
            string responseFromServer = reader.ReadToEnd();
            // Logger writes the raw body to its own response file, with the console echo turned
            // off.
            Logger(responseFromServer, xmlpath + GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_response.xml",false);
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on a body that is not XML.
            doc.LoadXml(responseFromServer);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            // The ns2 prefix maps to the 1.0 api namespace for the XPath lookups.
            nsmgr.AddNamespace("ns2", "http://schemas.nav.gov.hu/OSA/1.0/api");
            XmlNodeList exToken = doc.SelectNodes("//ns2:encodedExchangeToken", nsmgr);
            XmlNode firstChild = doc.FirstChild;
            XmlNode secondChild = doc.FirstChild.NextSibling;
            XmlNode nev = doc.FirstChild.NextSibling.FirstChild;
            XmlNode api2 = doc.SelectSingleNode("ns2:TokenExchangeResponse", nsmgr);
            XmlNode error = doc.SelectSingleNode("ns2:GeneralErrorResponse", nsmgr);
            // funcCode is looked up only when a GeneralErrorResponse root is found; otherwise it
            // stays null.
            XmlNode func = error?.SelectSingleNode("ns2:result/funcCode", nsmgr);
        }

        private static XElement createbase()
        {
            DateTime now = DateTime.UtcNow;
            // One UTC instant feeds both the header timestamp and the signature.
            return new XElement(ns + "TokenExchangeRequest", createheader(now), createuser(now), createsoftware());
        }

        /// <summary>
        /// These names have no namespace; the loop in CreateTokenExchangeRequest moves them into
        /// ns.
        /// </summary>
        private static XElement createheader(DateTime most)
        {
            return

                new XElement("header",
                    new XElement("requestId", reqID),
                    new XElement("timestamp", most.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")),
                    new XElement("requestVersion", "1.0"),
                    new XElement("headerVersion", "1.0")
                    );
        }

        private static XElement createuser(DateTime most)
        {

            string pw;
            // SHA-512 of the UTF-8 password as two hex digits per byte, upper-cased below.
            using (SHA512 shaM = new SHA512Managed())
            {
                byte[] bytes = shaM.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password));
                string outp = "";
                foreach (byte b in bytes)
                    outp = outp + string.Format("{0:x2}", b);
                pw = outp;
            }
            return
                new XElement("user",
                    new XElement("login", userid),
                    new XElement("passwordHash", pw.ToUpper()),
                    new XElement("taxNumber", taxnumber),
                    new XElement("requestSignature",
                            calcrequestsignature(most)
                    )
                  );
        }
        /// <summary>
        /// The signature is the SHA-512 of reqID, the time digits and xmlkey, as upper-case hex,
        /// with no invoice hash term.
        /// </summary>
        private static string calcrequestsignature(DateTime most)
        {
            string sigSHA512 = "";
            // Fourteen digits of UTC time, seconds precision, taken from the same instant as the
            // header timestamp.
            string d = most.ToString("yyyyMMddHHmmss");
            string outp = reqID + d + xmlkey;
            using (SHA512 shaM = new SHA512Managed())
            {
                byte[] bytes = shaM.ComputeHash(System.Text.Encoding.UTF8.GetBytes(outp));
                string outp2 = "";
                foreach (byte b in bytes)
                    outp2 = outp2 + string.Format("{0:x2}", b);
                sigSHA512 = outp2;
            }
            return sigSHA512.ToUpper();

        }
        private static XElement createsoftware()
        {
            return
                new XElement("software",
                    new XElement("softwareId", "SOFTWARE_ID_PLACEHOLDER")
                  );
        }

        /// <summary>
        /// Appends to the file and creates it if missing; the folder in the path must already
        /// exist.
        /// </summary>
        public static void Logger(string lines, string path,bool showInConsole)
        {
            //Write the file    
            StreamWriter file = new StreamWriter(path, true);
            file.WriteLine(lines);
            file.Close();
            if (showInConsole)
                Console.WriteLine(lines);

        }

        /// <summary>
        /// Uses local time, for file names and log stamps only; request times are UTC.
        /// </summary>
        private static string GetTimeStamp(string dateformat)
        {
            return DateTime.Now.ToString(dateformat);
        }
    }
}
