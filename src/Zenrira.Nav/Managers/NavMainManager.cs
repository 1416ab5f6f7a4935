/*
 * Builds, sends and parses requests to the NAV online invoice API in the OSA 3.0 namespaces: token
 * exchange, invoice submission, transaction status, invoice data and taxpayer lookup. Each public
 * method draws a new random request id into the shared reqID field and takes one UTC instant. From
 * these it assembles the header, user and software blocks, and createuser signs the request with
 * that same id and instant, so reqID must be set before the user block is built. Unnamespaced
 * elements are then moved into the api namespace, the request is saved under Utils.xmlpath and
 * posted through HttpUtil, and ResultProcessor parses the reply. SendInvoice first fetches an
 * exchange token, which SendXmlInvoice reads from the exchangeToken field.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using System.Security.Cryptography;
using Zenrira.Nav.Core.Http;
using Zenrira.Nav.DTO;
using Zenrira.Nav.Core;
using Zenrira.Nav.Core.NAVClasses;
using Org.BouncyCastle.Crypto.Digests;

namespace Zenrira.Nav.Managers
{
    public class NavMainManager
    {
        /// <summary>
        /// Credentials and keys set by the constructor or Init and read by createuser and
        /// calcrequestsignature for every request.
        /// </summary>
        string userid = "";
        string password = "";
        string xmlkey = "";
        string xmlexchangekey = "";
        string taxnumber = "";

        /// <summary>
        /// Overwritten with a random id at the start of each request method; calcrequestsignature
        /// reads this field, so the header and the signature share one id.
        /// </summary>
        string reqID = "193312312331214";
        /// <summary>
        /// The same URI as nsApi, kept as a plain string.
        /// </summary>
        public static string nsApiString = "http://schemas.nav.gov.hu/OSA/3.0/api";
        public static XNamespace nsApi = "http://schemas.nav.gov.hu/OSA/3.0/api";
        public static XNamespace nsData = "http://schemas.nav.gov.hu/OSA/3.0/data";
        public static XNamespace nsCommon = "http://schemas.nav.gov.hu/NTCA/1.0/common";
        public static XNamespace nsBase = "http://schemas.nav.gov.hu/OSA/3.0/base";
        /// <summary>
        /// Set by GetExchangetoken and placed in the next ManageInvoiceRequest.
        /// </summary>
        string exchangeToken = "";
        /// <summary>
        /// Holds the last transaction id returned by SendXmlInvoice.
        /// </summary>
        string tranid = "";

        public NavMainManager(string user, string pwd, string xmlk, string xmlexch, string pTaxnumber)
        {

            userid = user;
            password = pwd;
            xmlkey = xmlk;
            xmlexchangekey = xmlexch;
            if (pTaxnumber.Length > 8) //if 11 digits then take the first 8 only
                pTaxnumber = pTaxnumber.Substring(0, 8);
            taxnumber = pTaxnumber;

            //add Paths to utils here 

            string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + @"\OnlineSzamla\";
            // Creates the folder under the user's Documents on first use, then points Utils at it
            // for every saved request.
            if (!System.IO.Directory.Exists(folder))
                System.IO.Directory.CreateDirectory(folder);
            Utils.xmlpath = folder;
            Utils.loggerpath = folder + @"\onlineszamlalog.txt";


        }

        /// <summary>
        /// Replaces the credentials used by later requests. Unlike the constructor, it keeps
        /// pTaxnumber at full length and leaves the Utils paths as they are.
        /// </summary>
        public void Init(string user, string pwd, string xmlk, string xmlexch, string pTaxnumber)
        {

            userid = user;
            password = pwd;
            xmlkey = xmlk;
            xmlexchangekey = xmlexch;
            taxnumber = pTaxnumber;



        }
        /// <summary>
        /// 10.3. 1.0
        /// </summary>
        public ExchangeTokenResult GetExchangetoken()
        {
            // Next(1000000, 100000000) yields 1,000,000 to 99,999,999, so the id has seven or
            // eight digits. It must be assigned before createuser runs, because the signature
            // reads reqID.
            Random r = new Random();
            reqID = r.Next(1000000, 100000000).ToString();
            // The same instant is passed to createheader and createuser, so the header time and
            // the signature time agree.
            DateTime now = DateTime.UtcNow;
            XElement req = new XElement(nsApi + "TokenExchangeRequest",
                                    new XAttribute(XNamespace.Xmlns + "common", nsCommon),
                                    XMLUtil.createheader(now,reqID), createuser(now,""),
                                    XMLUtil.createsoftware());


            XDocument tokenDoc = new XDocument(req);
            // Elements built without a namespace move into the api namespace; the nsCommon user
            // elements already have one and keep it.
            foreach (XElement x in tokenDoc.Root.DescendantsAndSelf())
            {//ha üres, akkor adjunk neki namespace-t :-D
                if (x.Name.Namespace == "")
                    x.Name = nsApi + x.Name.LocalName;//hozzáadjuk az alapértelmezett namespace-t 
            }

            // Each outgoing request is kept as a timestamped file in Utils.xmlpath before the
            // call.
            tokenDoc.Save(Utils.xmlpath + HttpUtil.GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_request.xml");
            string httpResult = HttpUtil.makethehttpcall(tokenDoc, NAV_APIType.TokenExchange);

            GeneralErrorResponse genErrResp = ResultProcessor.CheckError(httpResult);
            // The reply is parsed for a token whatever CheckError found, and xmlexchangekey is
            // handed to the parser with it.
            exchangeToken = ResultProcessor.getResultExchangetoken(httpResult,xmlexchangekey);
            return new ExchangeTokenResult(exchangeToken, genErrResp);
        }

        public SendInvoiceResult SendInvoice(navSzamla szamla)
        {
            // A fresh token is fetched for every submission. On any error, the result carries only
            // ErrorResponse and no invoice is sent.
            ExchangeTokenResult ret =this.GetExchangetoken();
            if (ret.ErrorResponse.IsAnyError)
                return new SendInvoiceResult { ErrorResponse = ret.ErrorResponse };

            return SendXmlInvoice(szamla);

        }


        /// <summary>
        /// Végrehajtja a számla küldését (POST)
        /// </summary>
        /// <param name="szamla">Számla</param>
        private SendInvoiceResult SendXmlInvoice(navSzamla szamla)
        {
            Random r = new Random();
            string invoiceHash = "";
            reqID = r.Next(1000000, 100000000).ToString();
            DateTime now = DateTime.UtcNow;
            // createInvoiceXML also yields invoiceHash, which createuser appends to the signature
            // input; the other requests pass an empty string there.
            XElement xelem = XMLInvoiceUtil.createInvoiceXML(szamla, out invoiceHash);
            // The exchangeToken element carries the value stored by the preceding GetExchangetoken
            // call.
            XDocument req = new XDocument(
                 new XElement(nsApi + "ManageInvoiceRequest",
                     XMLUtil.createheader(now,reqID), createuser(now, invoiceHash), XMLUtil.createsoftware(),
               new XElement("exchangeToken", exchangeToken),

                xelem
                 )
            );
            // The loop also covers the invoice element and its descendants, so any unnamespaced
            // names in it become api names too.
            foreach (XElement x in req.Root.DescendantsAndSelf())
            {//ha üres, akkor adjunk neki namespace-t :-D
                if (x.Name.Namespace == "")
                    x.Name = nsApi + x.Name.LocalName;//hozzáadjuk az alapértelmezett namespace-t 
            }

            req.Save(Utils.xmlpath + HttpUtil.GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_request.xml");
            string httpResult = HttpUtil.makethehttpcall(req, NAV_APIType.ManageInvoice);

            SendInvoiceResult sendresp = new SendInvoiceResult();
            sendresp.ErrorResponse = ResultProcessor.CheckError(httpResult);
            // The id is kept in tranid and returned, and it can be passed to GetInvoicestatus.
            tranid = ResultProcessor.getResultTransactionID(httpResult);
            sendresp.TransactionID = tranid;

            return sendresp;
        }
        /// <summary>
        /// Számla státuszt utánanéz NAV-os apin
        /// </summary>
        /// <param name="tranzid">String</param>
        public InvoiceStatus GetInvoicestatus(string tranzid)
        {
            // A null or empty id returns null without a call, so callers must check for null
            // before reading ErrorResponse.
            if (string.IsNullOrEmpty(tranzid))
            {
                return null;
            }
            Random r = new Random();
            reqID = r.Next(1000000, 100000000).ToString();
            DateTime now = DateTime.UtcNow;
            XDocument req = new XDocument(
                new XElement(nsApi + "QueryTransactionStatusRequest",
                    XMLUtil.createheader(now,reqID), createuser(now,""),
                              XMLUtil.createsoftware(),
                    new XElement("transactionId",
                            tranzid
                    )
                  )
            );
            foreach (XElement x in req.Root.DescendantsAndSelf())
            {//ha üres, akkor adjunk neki namespace-t :-D
                if (x.Name.Namespace == "")
                    x.Name = nsApi + x.Name.LocalName;//hozzáadjuk az alapértelmezett namespace-t 
            }

            req.Save(Utils.xmlpath + HttpUtil.GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_request.xml");
            string httpResult = HttpUtil.makethehttpcall(req, NAV_APIType.QueryInvoiceStatus);

            GeneralErrorResponse genErrResp = ResultProcessor.CheckError(httpResult);
            InvoiceStatus result = ResultProcessor.getResultInvoiceStatus(httpResult);
            // The error block is attached after parsing and replaces any value already on the
            // result.
            result.ErrorResponse = genErrResp;
            return result;
        }
        /// <summary>
        /// Számla adatait lekérdezi a NAV-os apin
        /// </summary>
        /// <param name="szamlaszam">String</param>
        /// <returns>Transaction id taken from the invoice data response</returns>
        public string GetInvoiceData(string szamlaszam)
        {
            Random r = new Random();
            reqID = r.Next(1000000, 100000000).ToString();
            DateTime now = DateTime.UtcNow;
            // Looks up an outgoing invoice by its number, with invoiceDirection fixed to OUTBOUND.
            XDocument req = new XDocument(
                new XElement(nsApi + "QueryInvoiceDataRequest",
                    XMLUtil.createheader(now,reqID), createuser(now,""),
                              XMLUtil.createsoftware(),
                    new XElement("invoiceNumberQuery",//invoiceNumberQuery
                            new XElement("invoiceNumber",
                            szamlaszam//szamla szam
                            ),
                             new XElement("invoiceDirection",
                            "OUTBOUND"
                            )
                    )
                  )
            );
            foreach (XElement x in req.Root.DescendantsAndSelf())
            {//ha üres, akkor adjunk neki namespace-t :-D
                if (x.Name.Namespace == "")
                    x.Name = nsApi + x.Name.LocalName;//hozzáadjuk az alapértelmezett namespace-t 
            }

            req.Save(Utils.xmlpath + HttpUtil.GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_request.xml");
            string httpResult = HttpUtil.makethehttpcall(req, NAV_APIType.QueryInvoiceData);


            // Only the transaction id is handed back; the rest of the reply is not returned.
            return ResultProcessor.getTransactionIdFromInvoiceDataResponse(httpResult);

        }
        /// <summary>
        /// Lekérdezi a táblából az adóalanyra kimenõ adatokat
        /// </summary>
        /// <param name="adoszam">String</param>
        /// <returns>Taxpayer data</returns>
        public QueryTaxpayerResponse QueryTaxpayer(string adoszam)
        {
            Random r = new Random();
            reqID = r.Next(1000000, 100000000).ToString();
            DateTime now = DateTime.UtcNow;
            // adoszam goes into taxNumber exactly as given, with no eight-character shortening.
            XDocument req = new XDocument(
                new XElement(nsApi + "QueryTaxpayerRequest",
                    XMLUtil.createheader(now,reqID), createuser(now,""),
                              XMLUtil.createsoftware(),
                    new XElement("taxNumber", adoszam //Ado szam
                    )
                )
            );
            foreach (XElement x in req.Root.DescendantsAndSelf())
            {//ha üres, akkor adjunk neki namespace-t :-D
                if (x.Name.Namespace == "")
                    x.Name = nsApi + x.Name.LocalName;//hozzáadjuk az alapértelmezett namespace-t 
            }

            req.Save(Utils.xmlpath + HttpUtil.GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_request.xml");
            string httpResult = HttpUtil.makethehttpcall(req, NAV_APIType.QueryTaxPayer);

            return ResultProcessor.getResultTaxpayer(httpResult);

        }


        private XElement createuser(DateTime most, string invoiceHash)
        {

            string pw;
            // The password hash is the SHA-512 digest of the UTF-8 password, written as two hex
            // digits per byte (128 in all) and later upper-cased. For example, byte 0x0a becomes
            // "0a" and then "0A".
            using (SHA512 shaM = new SHA512Managed())
            {
                byte[] bytes = shaM.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password));
                string outp = "";
                foreach (byte b in bytes)
                    outp = outp + string.Format("{0:x2}", b);
                pw = outp;
            }
            XElement hashAttrib = new XElement(nsCommon + "passwordHash", pw.ToUpper());
            hashAttrib.Add(new XAttribute("cryptoType", "SHA-512"));


            // The cryptoType attributes name the algorithm behind each value: SHA-512 for the
            // password and SHA3-512 for the signature.
            XElement reqSignatureAttrib = new XElement(nsCommon + "requestSignature", calcrequestsignature(most, invoiceHash));
            reqSignatureAttrib.Add(new XAttribute("cryptoType", "SHA3-512"));

            // All user elements sit in nsCommon, in the order login, passwordHash, taxNumber,
            // requestSignature.
            return
                new XElement(nsCommon + "user",
                    new XElement(nsCommon + "login", userid),
                    hashAttrib,
                    new XElement(nsCommon + "taxNumber", taxnumber),
                    reqSignatureAttrib
                  );
        }
        /// <summary>
        /// Input is the request id, 14 digits of UTC time, the signing key and the invoice CRC.
        /// The CRC is empty for every request except invoice submission.
        /// </summary>
        private string calcrequestsignature(DateTime most, string invoiceHash)
        {
            
            // Example: reqID "12345678" and a time ending 13:05:09 give "12345678", then the 14
            // time digits ending "130509", then xmlkey, then invoiceHash.
            string d = most.ToString("yyyyMMddHHmmss");
            string outp = reqID + d + xmlkey + invoiceHash;

            // The signature uses SHA3-512 through SHA3Util, while passwordHash uses SHA-512.
            return SHA3Util.calcsha3_512(outp);

        }


    }
}
