/*
 * Shared data types for the invoice client: the API selector read by HttpUtil, a plain holder for
 * connection settings, and result classes for token exchange, sending, status and taxpayer
 * queries. GeneralErrorResponse collects the result code and validation messages, which callers
 * check through its computed flags.
 */
using Zenrira.Nav.Core.NAVClasses;
using System.Collections.Generic;
using System.Linq;

namespace Zenrira.Nav.Core
{
    /// <summary>
    /// makethehttpcall maps each value to a path; QueryInvoiceStatus goes to
    /// queryTransactionStatus.
    /// </summary>
    public enum NAV_APIType
    {
        TokenExchange, ManageInvoice, QueryInvoiceStatus, QueryInvoiceData, QueryTaxPayer
    }


    /// <summary>
    /// Public fields filled by FoxproCompatibility.ConvertFromOldConnectionString, which sets
    /// Server, Database, TrustedConnection, User and Password.
    /// </summary>
    public class ConnectionInfo
    {
        public string Server;
        public string Database;
        public bool TrustedConnection;
        public string User;
        public string Password;
        public string ConnectionString;
        public string Info;
    }

    namespace NAVClasses
    {

        public class ExchangeTokenResult
        {
            public ExchangeTokenResult(string exToken, GeneralErrorResponse eInfo)
            {
                ExchToken = exToken;
                ErrorResponse = eInfo;
            }

            public string ExchToken { get; set; }
            public GeneralErrorResponse ErrorResponse { get; set; }
        }
   
        public class Result
        {
            public string funcCode { get; set; }
            public string errorCode { get; set; }
            public string message { get; set; }
        }

        public class TechnicalValidationMessage
        {
            public string validationResultCode { get; set; }
            public string validationErrorCode { get; set; }
            public string message { get; set; }
        }

        public class BusinessValidationMessage
        {
            public string validationResultCode { get; set; }
            public string validationErrorCode { get; set; }
            public string message { get; set; }
        }

        public class GeneralErrorResponse
        {
            public Result Result { get; set; }
            public List<TechnicalValidationMessage> TechnicalValidationMessages { get; set; }
            public List<BusinessValidationMessage> BusinessValidationMessages { get; set; }

            /// <summary>
            /// Business validation messages do not count. A fresh instance has funcCode null, which
            /// is not "OK", so IsAnyError is true until a result code of "OK" is stored.
            /// </summary>
            public bool IsAnyError => TechnicalValidationMessages.Any() || Result.funcCode != "OK";

            /// <summary>
            /// The lists and Result are created here so IsAnyError does not hit null on a freshly
            /// built object.
            /// </summary>
            public GeneralErrorResponse()
            {
                TechnicalValidationMessages = new List<TechnicalValidationMessage>();
                BusinessValidationMessages = new List<BusinessValidationMessage>();
                Result = new Result();
            }
        }

        public class InvoiceStatus
        {
            public string invoiceStatus { get; set; }
            public GeneralErrorResponse ErrorResponse { get; set; }
            /// <summary>
            /// ErrorResponse plays no part here, and the constructor does not create it, so it
            /// stays null until assigned.
            /// </summary>
            public bool IsAnyInvoiceError => invoiceStatus == "ABORTED" || TechnicalValidationMessages.Any();
            public List<TechnicalValidationMessage> TechnicalValidationMessages { get; set; }
            public List<BusinessValidationMessage> BusinessValidationMessages { get; set; }
            public InvoiceStatus()
            {
                TechnicalValidationMessages = new List<TechnicalValidationMessage>();
                BusinessValidationMessages = new List<BusinessValidationMessage>();
            }

        }

        /// <summary>
        /// There is no constructor, so ErrorResponse is null until a caller sets it.
        /// </summary>
        public class SendInvoiceResult
        {
            public GeneralErrorResponse ErrorResponse { get; set; }
            public string TransactionID { get; set; }
        }

        public class QueryTaxpayerResponse
        {
            public string taxpayername { get; set; }
            public string city { get; set; }
            public string postalcode { get; set; }
            public string utca { get; set; }

        }

    }
}
