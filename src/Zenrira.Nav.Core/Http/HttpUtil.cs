/*
 * Posts an XML document to the NAV online invoice API and returns the response body as text. The
 * static constructor chooses the production or test base address once per process. makethehttpcall
 * maps the API type to an endpoint under /invoiceService/v3/, and GetResponse writes the UTF-8
 * body and reads the reply. ProcessStatusCode logs the status, saves the body to a timestamped
 * file and returns it. This means 400, 401 and 500 replies reach the caller as text to parse, not
 * as exceptions.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Zenrira.Nav.Core.Extensions;
using System.Diagnostics;


namespace Zenrira.Nav.Core.Http
{
    public class HttpUtil
    {
        public static string api ;
        public static string apitst = "https://api-test.onlineszamla.nav.gov.hu";


        /// <summary>
        /// On machines whose name contains either marker, the test address replaces production
        /// unless an "eles.txt" file exists in the current directory.
        /// </summary>
        static HttpUtil()
        {
            api= "https://api.onlineszamla.nav.gov.hu";
            apitst = "https://api-test.onlineszamla.nav.gov.hu";
            if (Environment.MachineName.Contains("DEVPC01") || Environment.MachineName.Contains("OPTIPLEX"))
            {
                if (!File.Exists("eles.txt"))
                {

                    api = apitst;
                }
            }
        }

        public static string makethehttpcall(XDocument doc, NAV_APIType apiType)
        {            
            string restUrl = "";
            // An enum value not listed leaves restUrl empty, so the post goes to the bare
            // /invoiceService/v3/ path.
            switch (apiType)
            {
                case NAV_APIType.TokenExchange: restUrl = "tokenExchange"; break;
                case NAV_APIType.ManageInvoice: restUrl = "manageInvoice"; break;
                case NAV_APIType.QueryInvoiceStatus: restUrl = "queryTransactionStatus"; break;
                case NAV_APIType.QueryInvoiceData: restUrl = "queryInvoiceData"; break;
                case NAV_APIType.QueryTaxPayer: restUrl = "queryTaxpayer"; break;
            }

           
            // These ServicePointManager settings are process-wide. Assigning Tls12 alone limits
            // every later connection in the process to that protocol.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(api + @"/invoiceService/v3/" + restUrl);
            request.Method = "POST";
            request.Accept = "application/xml";
            request.ContentType = "application/xml";

            

           // XDocument.ToString() writes indented XML without the XML declaration.
           return GetResponse(request, doc.ToString());
        }





        /// <summary>
        /// Uses local time, not UTC.
        /// </summary>
        public static string GetTimeStamp(string dateformat)
        {
            return DateTime.Now.ToString(dateformat);
        }


        private static string GetResponse(WebRequest request, string sb)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(sb);
            try
            {
                Stream os = request.GetRequestStream();

                os.Write(bytes, 0, bytes.Length);


                try
                {
                    using HttpWebResponse wr = (HttpWebResponse)request.GetResponse();
                    return ProcessStatusCode(wr);


                }
                catch (WebException ex)
                {
                    Utils.Log(ex.Message);
                    // ex.Response is null when no HTTP reply arrived, for example on a connection
                    // failure. Then there is no body to return, so the exception is rethrown.
                    HttpWebResponse responseFromServer = (HttpWebResponse)ex.Response;
                    if (responseFromServer == null) { Utils.Log("Response null"); throw; }
                    // For any other status the body is still logged and saved, then the
                    // WebException is rethrown. The outer catch logs it a second time.
                    switch (responseFromServer.StatusCode)
                    {  //400.3 hibák
                        case HttpStatusCode.BadRequest:
                            return ProcessStatusCode(responseFromServer);
                        //500.5 hibák
                        case HttpStatusCode.InternalServerError:
                            return ProcessStatusCode(responseFromServer);

                        //401-es hibák
                        case HttpStatusCode.Unauthorized:
                            return ProcessStatusCode(responseFromServer);

                        default:
                            ProcessStatusCode(responseFromServer);
                            throw;
                    }

                }



            }
            catch (WebException e)
            {

                // The outer catch also receives WebExceptions raised by GetRequestStream before
                // any response exists.
                Utils.Logger(e.GetBaseException().ToString(), Utils.loggerpath, true);
                throw;

            }



        }

        private static string ProcessStatusCode(HttpWebResponse wr)
        {

            // Both branches write the same line, so success and failure are logged alike.
            if (wr.StatusCode.ToString() == "OK")
            {
                Utils.Logger(GetTimeStamp("yyyy.MM.dd HH:mm:ss:ffff") + " Status code:" + wr.StatusDescription, Utils.loggerpath, true);
            }
            else
            {
                Utils.Logger(GetTimeStamp("yyyy.MM.dd HH:mm:ss:ffff") + " Status code:" + wr.StatusDescription, Utils.loggerpath, true);
            }
            // ContentLength is -1 when the server sends no length header.
            Utils.Logger(GetTimeStamp("yyyy.MM.dd HH:mm:ss:ffff") + " Response length: " + wr.ContentLength, Utils.loggerpath, true);

            using Stream dataStream = wr.GetResponseStream();


            using StreamReader reader = new StreamReader(dataStream, Encoding.UTF8);
            string responseBody = reader.ReadToEnd();

            Debug.Write(responseBody);
            //ez csak hogy ne legyen scrollozós  végtelen
            Utils.Logger(responseBody, Utils.xmlpath + GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_response.xml", false);
            return responseBody;
        }

    }
}
