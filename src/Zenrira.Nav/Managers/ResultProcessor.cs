/*
 * Turns XML response strings into result objects and plain values. Each public method parses its
 * own string with XDocument.Parse, calls StripNamespace on it, and then looks up elements by name
 * anywhere in the tree, taking the first match for single values and every match for message
 * lists. The methods share no state and can be called in any order. getResultExchangetoken also
 * passes the element text to DecodeExchangeToken, which AES-decrypts it with a key that the caller
 * supplies.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Linq;
using Zenrira.Nav.Core.NAVClasses;
using Zenrira.Nav.Core.Extensions;

using Zenrira.Nav.Core;


namespace Zenrira.Nav.Managers
{
    public class ResultProcessor
    {
        /// <summary>
        /// Builds an InvoiceStatus from a status response. It takes the text of the first
        /// invoiceStatus element and adds one message object for each technicalValidationMessages
        /// and each businessValidationMessages element. Null or empty input returns a new empty
        /// InvoiceStatus instead of throwing.
        /// </summary>
        public static InvoiceStatus getResultInvoiceStatus(string xmldoc)
        {
            var invoicestatus = new Core.NAVClasses.InvoiceStatus();

            if(string.IsNullOrEmpty(xmldoc)) return new Core.NAVClasses.InvoiceStatus();
            XDocument doc = XDocument.Parse(xmldoc);

            // The string names in the lookups below convert to XNames with no namespace, so they
            // only match once StripNamespace has run. For a response whose elements carry a
            // namespace, skipping this call would leave every lookup empty.
            doc.StripNamespace();
            var invoiceStatusNode = doc.Descendants().FirstOrDefault(p => p.Name == "invoiceStatus");
            if(invoiceStatusNode != null)
            {
                invoicestatus.invoiceStatus = invoiceStatusNode.Value;
            }
            var tvalidationmessages = doc.Descendants().Where(p => p.Name == "technicalValidationMessages");
            if(tvalidationmessages != null)
            {
                foreach (var record in tvalidationmessages)
                {
                    var tvalidationmessage = new Core.NAVClasses.TechnicalValidationMessage();
                    // Each child lookup searches only inside the current record, so values from
                    // different records never mix. A missing child leaves its field null through
                    // the ?. operator.
                    var message = record.Descendants().FirstOrDefault(p => p.Name == "message");
                    var validationResultCode = record.Descendants().FirstOrDefault(p => p.Name == "validationResultCode");
                    var validationErrorCode = record.Descendants().FirstOrDefault(p => p.Name == "validationErrorCode");

                    tvalidationmessage.message = message?.Value;
                    tvalidationmessage.validationErrorCode = validationErrorCode?.Value;
                    tvalidationmessage.validationResultCode = validationResultCode?.Value;
                    invoicestatus.TechnicalValidationMessages.Add(tvalidationmessage);
                }
            }
            // Business messages are read the same way, in document order, into their own list.
            var bvalidationmessages = doc.Descendants().Where(p => p.Name == "businessValidationMessages");
            if(bvalidationmessages != null)
            {
                foreach (var record in bvalidationmessages)
                {
                    var bvalidationmessage = new Core.NAVClasses.BusinessValidationMessage();
                    var message = record.Descendants().FirstOrDefault(p => p.Name == "message");
                    var validationResultCode = record.Descendants().FirstOrDefault(p => p.Name == "validationResultCode");

                    var validationErrorCode = record.Descendants().FirstOrDefault(p => p.Name == "validationErrorCode");

                    bvalidationmessage.message = message?.Value;
                    bvalidationmessage.validationErrorCode = validationErrorCode?.Value;
                    bvalidationmessage.validationResultCode = validationResultCode?.Value;
                    invoicestatus.BusinessValidationMessages.Add(bvalidationmessage);
                }
            }
            

            return invoicestatus;
        }
        /// <summary>
        /// Returns the text of the first transactionId element anywhere in the response, or an
        /// empty string when there is none. There is no empty-input guard here, so a null or empty
        /// xmldoc makes XDocument.Parse throw.
        /// </summary>
        public static string getResultTransactionID(string xmldoc)
        {
            XDocument doc = XDocument.Parse(xmldoc);
            doc.StripNamespace();

            var transactionIdNode = doc.Descendants().FirstOrDefault(p => p.Name == "transactionId");
            if(transactionIdNode != null)
            {
                return transactionIdNode.Value;
            }
            return ("");

        }

        /// <summary>
        /// Decrypts a Base64 exchange token with AES in ECB mode with PKCS7 padding and returns the
        /// plaintext read as ASCII. The key is the ASCII bytes of xmlexchangekey, one byte per
        /// character, so the key must be 16, 24 or 32 characters long or setting Key throws. For
        /// example, a 32-character key gives AES-256.
        /// </summary>
        public static string DecodeExchangeToken(string encodedToken, string xmlexchangekey)
        {
            AesCryptoServiceProvider cipher = new AesCryptoServiceProvider
            {
                Key = Encoding.ASCII.GetBytes(xmlexchangekey),
                BlockSize = 128,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            // Invalid Base64 throws FormatException here. A wrong key or corrupted data usually
            // fails at TransformFinalBlock, when the PKCS7 padding check does not pass.
            var ciphbase64 = Convert.FromBase64String(encodedToken);
            var decryptor = cipher.CreateDecryptor(cipher.Key, cipher.IV);
            var raw = decryptor.TransformFinalBlock(ciphbase64, 0, ciphbase64.Length);
            return Encoding.ASCII.GetString(raw);
        }
        /// <summary>
        /// Returns the decrypted token from the first encodedExchangeToken element, or an empty
        /// string when that element is absent. Parse and decryption errors reach the caller.
        /// </summary>
        public static string getResultExchangetoken(string xmldoc, string xmlexchangekey)
        {
            string exchangetoken = "";
            XDocument doc = XDocument.Parse(xmldoc);
            doc.StripNamespace();
            var etokenNode = doc.Descendants().FirstOrDefault(p => p.Name == "encodedExchangeToken");
            if (etokenNode != null)
            {
                exchangetoken = DecodeExchangeToken(etokenNode.Value, xmlexchangekey);


            }
            // The log records only whether a token was obtained, never the token text.
            Zenrira.Nav.Core.Utils.Logger("Exchange token:" + (string.IsNullOrEmpty(exchangetoken) ? "missing" : "received"), Zenrira.Nav.Core.Utils.loggerpath, false);
            return (exchangetoken);

        }
        /// <summary>
        /// Maps a response into GeneralErrorResponse. When a GeneralErrorResponse element exists,
        /// it reads funcCode, errorCode and message from the first result element and collects any
        /// technical validation messages. Otherwise it reads only funcCode. In the error branch the
        /// result element and all three of its children are required, because .Value is read on
        /// each directly.
        /// </summary>
        public static GeneralErrorResponse CheckError(string xmldoc)
        {
            var gerr = new GeneralErrorResponse();

            XDocument doc = XDocument.Parse(xmldoc);
            doc.StripNamespace();

            var errorNode = doc.Descendants().FirstOrDefault(p => p.Name == "GeneralErrorResponse");
            if (errorNode != null)
            {
                // The result element is searched across the whole document, not only inside
                // errorNode, and the first one in document order is used.
                var result = doc.Descendants().FirstOrDefault(p => p.Name == "result");
                var funcCode = result.Descendants().FirstOrDefault(p => p.Name == "funcCode");
                var errorCode = result.Descendants().FirstOrDefault(p => p.Name == "errorCode");
                var message = result.Descendants().FirstOrDefault(p => p.Name == "message");
                gerr.Result = new Result() { funcCode = funcCode.Value, errorCode = errorCode.Value, message = message.Value };

                // Validation messages are collected from anywhere in the document, and each record
                // is read the same way as in getResultInvoiceStatus.
                var tvalidationmessages = doc.Descendants().Where(p => p.Name == "technicalValidationMessages");
                if (tvalidationmessages != null)
                {
                    foreach (var record in tvalidationmessages)
                    {
                        var tvalidationmessage = new Core.NAVClasses.TechnicalValidationMessage();
                        var tmessage = record.Descendants().FirstOrDefault(p => p.Name == "message");
                        var tvalidationResultCode = record.Descendants().FirstOrDefault(p => p.Name == "validationResultCode");
                        var tvalidationErrorCode = record.Descendants().FirstOrDefault(p => p.Name == "validationErrorCode");

                        tvalidationmessage.message = tmessage?.Value;
                        tvalidationmessage.validationErrorCode = tvalidationErrorCode?.Value;
                        tvalidationmessage.validationResultCode = tvalidationResultCode?.Value;
                        gerr.TechnicalValidationMessages.Add(tvalidationmessage);
                    }
                }
                
            }

            else
            {
                // csak funccode visszateres lehet
                var result = doc.Descendants().FirstOrDefault(p => p.Name == "result");
                // Only funcCode is assigned on this path; errorCode and message in Result are left
                // unset.
                var funcCode = result.Descendants().FirstOrDefault(p => p.Name == "funcCode");
                gerr.Result = new Result() { funcCode = funcCode.Value };

            }


            return gerr;



        }

        /// <summary>
        /// Same lookup as getResultTransactionID, but null or empty input returns an empty string
        /// before XDocument.Parse is reached.
        /// </summary>
        public static string getTransactionIdFromInvoiceDataResponse(string xmldoc)
        {
            string transactionid = "";
            if(string.IsNullOrEmpty(xmldoc)) return "";
            XDocument doc = XDocument.Parse(xmldoc);

            doc.StripNamespace();
            var transactionIdNode = doc.Descendants().FirstOrDefault(p => p.Name == "transactionId");
            if(transactionIdNode != null)
            {
                transactionid = transactionIdNode.Value;
            }
            return transactionid;
        }

        /// <summary>
        /// Fills a QueryTaxpayerResponse with the taxpayer name and, from the first
        /// taxpayerAddressItem, the city, the postal code and a one-line street address. Null or
        /// empty input returns the empty response.
        /// </summary>
        public static QueryTaxpayerResponse getResultTaxpayer(string xmldoc)
        {
            
            QueryTaxpayerResponse queryTaxpayerResponse = new QueryTaxpayerResponse();
            
            if(string.IsNullOrEmpty(xmldoc)) return queryTaxpayerResponse;
            XDocument doc = XDocument.Parse(xmldoc);

            doc.StripNamespace();
            var taxpayernameNode = doc.Descendants().FirstOrDefault(p => p.Name == "taxpayerName");
            if (taxpayernameNode != null)
            {
                queryTaxpayerResponse.taxpayername = taxpayernameNode.Value;
            }
            var taxpayeraddressNode = doc.Descendants().FirstOrDefault(p => p.Name == "taxpayerAddressItem");
            if (taxpayeraddressNode is not null)
            {
                var city = taxpayeraddressNode.Descendants().FirstOrDefault(p => p.Name == "city");
                var postalcode = taxpayeraddressNode.Descendants().FirstOrDefault(p => p.Name == "postalCode");

                // with single element in address node
                var streetname = taxpayeraddressNode.Descendants().FirstOrDefault(p => p.Name == "streetName");
                
                
                var publicplacecategory = taxpayeraddressNode.Descendants().FirstOrDefault(p => p.Name == "publicPlaceCategory");
                var housenumber = taxpayeraddressNode.Descendants().FirstOrDefault(p => p.Name == "number");
                var floor = taxpayeraddressNode.Descendants().FirstOrDefault(p => p.Name == "floor");
                var apartment = taxpayeraddressNode.Descendants().FirstOrDefault(p => p.Name == "door");

                queryTaxpayerResponse.city = city?.Value;
                queryTaxpayerResponse.postalcode = postalcode?.Value;
                // Street name, public place category and house number are joined with single
                // spaces, and missing or empty parts are skipped. Floor and door are then each
                // appended after a space when their element exists. Example: "Main", no category,
                // "12", floor "3" and door "4" give "Main 12 3 4".
                queryTaxpayerResponse.utca = string.Join(" ", new[] { streetname?.Value, publicplacecategory?.Value, housenumber?.Value }.Where(s => !string.IsNullOrEmpty(s)));

                if (floor != null)
                    queryTaxpayerResponse.utca = queryTaxpayerResponse.utca + " " + floor.Value;
                if(apartment != null)
                    queryTaxpayerResponse.utca = queryTaxpayerResponse.utca + " " + apartment.Value;
            }
            return queryTaxpayerResponse;
        }
    }

}
