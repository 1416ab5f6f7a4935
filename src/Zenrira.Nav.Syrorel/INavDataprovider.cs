/*
 * Declares the data access the NAV manager uses: reading document headers and lines, listing
 * documents for reporting, and writing back status, transaction id and tax number.
 */
using System.Collections.Generic;
using Zenrira.Data.Model;

namespace Zenrira.Nav.Syrorel;

public interface INavDataprovider
{
    List<t_bizfej> GetList(int cegid, bool showOkItems);
    t_bizfej GetBizfej(int bizfejid);
    void SetStatus(int bizfejid, string resp);
    void SetTransactionId(int bizfejid, string tran);
    void SetAdoszam(int bizfejid, string adoszam);
    List<t_biztet> GetBizTet(int bizfejid);
    List<t_bizfej> GetAllInvoiceWithMissingStatus(int cegid);
}
