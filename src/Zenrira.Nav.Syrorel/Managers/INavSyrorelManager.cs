/*
 * Declares the NAV operations offered to callers: sending one document, getting an exchange token,
 * querying status for one or all pending documents, reading invoice data and looking up a
 * taxpayer.
 */
using Zenrira.Nav.Core.NAVClasses;

namespace Zenrira.Nav.Syrorel.Managers
{
    public interface INavSyrorelManager
    {
        SendInvoiceResult SendInvoice(int bizfejid);
        ExchangeTokenResult GetExchangetoken();

        InvoiceStatus QueryInvoiceState(string transid, int bizfejid);
        GeneralErrorResponse QueryAllInvoiceState(int cegid);
        string QueryInvoiceData(string szamlaszam);
        QueryTaxpayerResponse QueryTaxPayer(string adoszam);
    }
}
