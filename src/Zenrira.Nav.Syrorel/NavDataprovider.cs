/*
 * Reads and updates document headers and lines through SyrorelContext for NAV reporting. Reads use
 * AsNoTracking, while each setter loads a tracked entity so that SaveChanges persists the one
 * changed field.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Zenrira.Data.Model;

namespace Zenrira.Nav.Syrorel;

public partial class NavDataprovider :INavDataprovider
{
    private readonly SyrorelContext _context;

    public NavDataprovider(SyrorelContext context)
    {
        _context = context;
    }

    #region Bizonylat

    public List<t_bizfej> GetList(int cegid, bool showOkItems)
    {
        // Only final KISZLA and KISZ2SZLA documents that are flagged for reporting.
        IQueryable<t_bizfej> list = _context.t_bizfej.AsNoTracking()
            .Where(p => p.ceg_id==cegid && p.tonav && !p.draft &&
                        (p.biztipus=="KISZLA" || p.biztipus=="KISZ2SZLA" ));


        // With showOkItems false, documents whose status is DONE are hidden; the explicit null
        // test keeps documents that have never received an answer.
        if (!showOkItems)
        {
            list = list.Where(p => p.navresponse == null || p.navresponse != "DONE");

        }
        // Newest issue date first, then document number descending within the same date.
        return list.OrderByDescending(p => p.kelt).ThenByDescending(p => p.bizszam).ToList();
    }

    /// <summary>
    /// bizonylat id alapján bizonylat
    /// </summary>
    /// <param name="bizfejid"></param>
    /// <returns></returns>
    public t_bizfej GetBizfej(int bizfejid)
    {
        // Returns null when no header has that id.
        return _context.t_bizfej.AsNoTracking().FirstOrDefault(b => b.bizfej_id == bizfejid);
    }

    /// <summary>
    /// bizonylat tételek beolvasása
    /// </summary>
    /// <param name="bizfejid"></param>
    /// <returns></returns>
    public List<t_biztet> GetBizTet(int bizfejid)
    {
        return _context.t_biztet.AsNoTracking().Where(b => b.bizfej_id == bizfejid).ToList();
    }

    /// <summary>
    /// Each setter writes one field and saves at once; an unknown id is ignored without error.
    /// </summary>
    public void SetStatus(int bizfejid, string resp)
    {
        var bizfej = _context.t_bizfej.FirstOrDefault(b => b.bizfej_id == bizfejid);
        if (bizfej != null)
        {
            bizfej.navresponse = resp;
            _context.SaveChanges();
        }
    }

    public void SetTransactionId(int bizfejid, string tran)
    {
        var bizfej = _context.t_bizfej.FirstOrDefault(b => b.bizfej_id == bizfejid);
        if (bizfej != null)
        {
            bizfej.navtranid = tran;
            _context.SaveChanges();
        }
    }

    public void SetAdoszam(int bizfejid, string adoszam)
    {
        var bizfej = _context.t_bizfej.FirstOrDefault(b => b.bizfej_id == bizfejid);
        if (bizfej != null)
        {
            bizfej.adoszam = adoszam;
            _context.SaveChanges();
        }
    }

    /// <summary>
    /// Selects the company's sent documents (non-null transaction id) whose status is neither DONE
    /// nor ABORTED, including the empty status that SendInvoice sets after a successful send.
    /// </summary>
    public List<t_bizfej> GetAllInvoiceWithMissingStatus(int cegid)
    {
        return _context.t_bizfej.AsNoTracking().Where(bf=>bf.tonav && bf.navtranid!=null && bf.ceg_id==cegid && bf.navresponse!="DONE" && bf.navresponse!="ABORTED")
            .ToList();
    }
    #endregion
}
