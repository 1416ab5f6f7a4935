/*
 * Saves a document header together with its item lines and serial-numbered item lines, and keeps
 * warehouse stock in step with it. Each Save runs under a process-wide lock inside a
 * repeatable-read transaction on a freshly scoped context. For a finalised document it draws the
 * next number from the document type's numbering record. When editing, it first reverses the stock
 * effect of the stored version. It then applies the new lines, links any source documents and
 * commits. Any exception is turned into a failed OperationResult and the transaction is not
 * committed.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Core.Models;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrira.Dataproviders.Dataproviders
{
    public partial class BizonylatSaveDataprovider : BaseDataprovider, IBizonylatSaveDataprovider
    {
        private readonly ILogger<BizonylatSaveDataprovider> _logger;
        private readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// The service provider defaults to null, but Save creates its context from it, so Save
        /// cannot work without one.
        /// </summary>
        public BizonylatSaveDataprovider(ILogger<BizonylatSaveDataprovider> logger, IServiceProvider serviceProvider = null)
        {
            _logger = logger;
            _serviceProvider = serviceProvider;
        }
        /// <summary>
        /// Static, so every Save call in the process is serialised, including calls for different
        /// companies, and two saves cannot draw the same number from one numbering record at once.
        /// </summary>
        static object lockSave = new object();
        public OperationResult Save(int cegid, t_bizfej bizfej, List<t_biztet> tetelek, List<t_biztetegyedi> egyeditetelek, List<int> forrasBizonylatok)
        {
            lock (lockSave)
            {
                // Kept so the catch block can undo the id that the first SaveChanges writes into a
                // new header.
                var beforeBizfejId = bizfej.bizfej_id;
                try
                {
                    // A new scope per call gives each save its own context, disposed when the
                    // method returns.
                    using var scope = _serviceProvider.CreateScope();
                    using var _context = scope.ServiceProvider.GetRequiredService<SyrorelContext>();
                    bizfej.ceg_id = cegid;

                    // An unknown document type for the company throws, and the catch turns it into
                    // a failed result before any transaction starts.
                    var biztipus = _context.t_biztipus.FirstOrDefault(p => p.ceg_id == cegid && p.biztipus == bizfej.biztipus);
                    if(biztipus is null)
                    {
                        throw new ArgumentOutOfRangeException($"invalid biztipus:{bizfej.biztipus}");
                    }

                    using (var transaction = _context.Database.BeginTransaction(System.Data.IsolationLevel.RepeatableRead))
                    {
                        // Fetched even when the type has no numbering id; it is only required, and
                        // only used, when szam_id is non-blank.
                        var szamrec = _context.t_szam.FirstOrDefault(p => p.ceg_id == cegid && p.szam_id == biztipus.szam_id);
                        if (!string.IsNullOrWhiteSpace(biztipus.szam_id) && szamrec is null)
                        {
                            throw new ArgumentNullException($"nem letezo sorszamozas:{biztipus.szam_id}, {biztipus.biztipus}");
                        }
                        // An id of zero means a new header; anything else must already exist for
                        // this company.
                        if (bizfej.bizfej_id == 0)
                        {
                            
                            // Drafts get no number. Example: prefix "A-", utolsoszam 41 and
                            // postfix null give utolsoszam 42 and bizszam "A-42".
                            if (!bizfej.draft)
                            {
                                if (!string.IsNullOrWhiteSpace(biztipus.szam_id))
                                {
                                    szamrec.utolsoszam++;
                                    bizfej.bizszam = $"{(szamrec.prefix ?? "").Trim()}{szamrec.utolsoszam}{(szamrec.postfix ?? "").Trim()}";
                                }
                            }
                            // Stock direction and the tonav flag are copied from the type only for
                            // new headers; an update keeps whatever values the incoming header
                            // carries.
                            bizfej.keszlethatas = biztipus.keszlethatas;
                            bizfej.tonav = biztipus.tonav;
                            _context.Add(bizfej);
                        }
                        else
                        {
                            // Projected to an anonymous type, so nothing is tracked and the later
                            // Update of the incoming header does not clash with a tracked copy.
                            var oldBizfejInfo = _context.t_bizfej.Where(p => p.ceg_id == cegid && p.bizfej_id == bizfej.bizfej_id)
                                .Select(b => new { b.keszlethatas, b.draft })
                                .SingleOrDefault();
                            if (oldBizfejInfo == null)
                            {
                                throw new ArgumentNullException("oldBizfejInfo", $"Nem találom az előző bizonylatot a db-ben:{bizfej.bizfej_id}");
                            }

                            // A number is drawn only when a draft becomes final; an already final
                            // document keeps its number, and a final one saved again as a draft is
                            // not renumbered.
                            if (oldBizfejInfo.draft && !bizfej.draft)
                            {
                                if (!string.IsNullOrWhiteSpace(biztipus.szam_id))
                                {
                                    szamrec.utolsoszam++;
                                    bizfej.bizszam = $"{(szamrec.prefix ?? "").Trim()}{szamrec.utolsoszam}{(szamrec.postfix ?? "").Trim()}";
                                }
                            }
                            _context.Update(bizfej);

                            // The stored lines are snapshotted before anything is deleted, because
                            // they are needed to reverse stock and to find lines that were
                            // removed.
                            var oldTetelek = _context.t_biztet.AsNoTracking().Where(p=>p.bizfej_id == bizfej.bizfej_id).Select(p=>new {biztet_id = p.biztet_id, raktar_id = p.raktar_id, cikk_id = p.cikk_id, mennyiseg = p.mennyiseg }).ToList();
                            var oldTetelegyedi = _context.t_biztetegyedi.AsNoTracking()
                                    .Where(et => et.bizfej_id == bizfej.bizfej_id)
                                    .Select(p => new { cikk_id = p.cikk_id, mennyiseg = p.mennyiseg, gyariszam = p.gyariszam }).ToList();
                            // ExecuteDelete runs at once against the database inside the
                            // transaction, not at SaveChanges, so all serial lines of the document
                            // are gone and are re-added below.
                            _context.t_biztetegyedi.AsNoTracking()
                                    .Where(et => et.bizfej_id == bizfej.bizfej_id)
                                    .ExecuteDelete();
                            //keszletek visszaallitasa elotte lévo allapotra.
                            if (!oldBizfejInfo.draft)
                            {
                                // The old effect is reversed with the opposite sign. Example:
                                // stored direction -1 and quantity 5 add 5 back. Drafts never
                                // touched stock, so nothing is reversed for them. A line without a
                                // warehouse throws and fails the save.
                                oldTetelek.ForEach(p => modifyKeszlet(_context, bizfej.ceg_id, p.cikk_id, p.raktar_id.Value, p.mennyiseg, (short)(oldBizfejInfo.keszlethatas * -1)));

                                foreach (var itemegyedi in oldTetelegyedi)
                                {
                                    // A serial line takes its warehouse from the first stored line
                                    // with the same article.
                                    var tetel = oldTetelek.FirstOrDefault(k => k.cikk_id == itemegyedi.cikk_id);
                                    if (tetel is null)
                                    {
                                        throw new ApplicationException("egyedi cikk nem talalhato a tetelek közt, id:" + itemegyedi.cikk_id);
                                    }
                                    modifyEgyediKeszlet(_context, bizfej.ceg_id, itemegyedi.cikk_id, tetel.raktar_id.Value, itemegyedi.mennyiseg, (short)(oldBizfejInfo.keszlethatas * -1), itemegyedi.gyariszam);
                                }
                            }

                            // Stored lines whose id is absent from the incoming list are removed;
                            // new incoming lines have id zero and never match a stored id.
                            var deleteList = oldTetelek.Where(p => !tetelek.Any(t => t.biztet_id == p.biztet_id)).ToList();
                            foreach (var torolni in deleteList)
                            {
                                var torlendoTetel = _context.t_biztet.FirstOrDefault(bt=>bt.biztet_id == torolni.biztet_id);
                                _context.Remove(torlendoTetel);
                            }

                        }

                        // Writes the header first so that a new header has its database id before
                        // the lines are pointed at it.
                        _context.SaveChanges();

                        foreach (var item in tetelek)
                        {
                            item.bizfej_id = bizfej.bizfej_id;
                            if (!bizfej.draft)
                            {
                                // Stock changes by quantity times direction only for final
                                // documents.
                                modifyKeszlet(_context, bizfej.ceg_id, item.cikk_id, item.raktar_id.Value, item.mennyiseg, bizfej.keszlethatas);
                            }
                            if (item.biztet_id == 0)
                            {
                                _context.Add(item);
                            }
                            else
                            {
                                _context.Update(item);
                            }
                        }
                        //egyedi cikkek bevezetese
                        foreach (var itemegyedi in egyeditetelek)
                        {
                            var tetel = tetelek.FirstOrDefault(k => k.cikk_id == itemegyedi.cikk_id);
                            if (tetel is null)
                            {
                                throw new ApplicationException("egyedi cikk nem talalhato a tetelek közt, id:" + itemegyedi.cikk_id);
                            }
                            // Always true, so every serial line is added as a new row, which
                            // matches the delete above.
                            bool ujrog = true;
                            itemegyedi.bizfej_id = bizfej.bizfej_id;
                            if (!bizfej.draft)
                            {
                                modifyEgyediKeszlet(_context, bizfej.ceg_id, itemegyedi.cikk_id, tetel.raktar_id.Value, itemegyedi.mennyiseg, bizfej.keszlethatas, itemegyedi.gyariszam);
                            }
                            if (ujrog)
                            {
                                _context.Add(itemegyedi);
                            }
                            else
                            {
                                _context.Update(itemegyedi); 
                            }
                        }

                        handleKapcsolodoBizonylatok(_context, bizfej, forrasBizonylatok);

                        // The second SaveChanges writes lines, stock rows, numbering and links; if
                        // it or anything before Commit throws, the transaction is disposed
                        // uncommitted.
                        _context.SaveChanges();

                        transaction.Commit();
                        return new OperationResult();
                    }

                }
                catch (Exception ex)
                {
                    string message = ex.Message;
                    // Database errors usually arrive wrapped, so the inner message is preferred
                    // when it has text.
                    if (ex.InnerException != null && !string.IsNullOrWhiteSpace(ex.InnerException.Message))
                    {
                        message = ex.InnerException.Message;
                    }
                    // Restoring the id lets the caller retry a new document as new instead of as
                    // an update to a row that was never committed.
                    bizfej.bizfej_id = beforeBizfejId;
                    return new OperationResult(false, message);
                }
            }
        }

        /// <summary>
        /// Adds quantity times direction to the stock row for article, warehouse and company,
        /// creating it if absent. Example: quantity 3 with direction -1 subtracts 3.
        /// </summary>
        private void modifyKeszlet(SyrorelContext _context, int ceg_id, int cikkid, int raktarid, decimal mennyiseg, short keszlethatas)
        {
            var keszlet = _context.t_keszlet.FirstOrDefault(p=> p.cikk_id == cikkid && p.raktar_id == raktarid && p.ceg_id == ceg_id);
            if (keszlet is null)
            {
                // Find also looks at entities already added to this context but not yet saved, so
                // two lines for the same article and warehouse in one save update a single new row
                // instead of creating two.
                keszlet = _context.t_keszlet.Find(raktarid, cikkid, ceg_id);
                if (keszlet is null)
                {
                    keszlet = new t_keszlet()
                    {
                        ceg_id = ceg_id,
                        raktar_id = raktarid,
                        cikk_id = cikkid,
                        mennyiseg = 0 + mennyiseg * keszlethatas,
                    };
                    _context.Add(keszlet);
                }
                else
                {
                    keszlet.mennyiseg += (mennyiseg * keszlethatas);
                }
            } else {
                keszlet.mennyiseg += (mennyiseg * keszlethatas);
            }
        }
        /// <summary>
        /// Same arithmetic as modifyKeszlet, but keyed also by serial number, and without the Find
        /// fallback.
        /// </summary>
        private void modifyEgyediKeszlet(SyrorelContext _context, int ceg_id, int cikkid, int raktarid, decimal mennyiseg, short keszlethatas, string gyariszam)
        {
            var keszlet = _context.t_keszletegyedi.FirstOrDefault(p => p.cikk_id == cikkid && p.raktar_id == raktarid && p.ceg_id == ceg_id && p.gyariszam == gyariszam);

            if (keszlet is null)
            {
                keszlet = new t_keszletegyedi()
                {
                    ceg_id = ceg_id,
                    raktar_id = raktarid,
                    cikk_id = cikkid,
                    mennyiseg = 0 + mennyiseg * keszlethatas,
                    gyariszam = gyariszam
                };
                _context.Add(keszlet);
            }
            else
            {
                keszlet.mennyiseg += (mennyiseg * keszlethatas);
            }
        }

        /// <summary>
        /// Marks each source delivery note as linked to the saved document, which keeps it out of
        /// ListKapcsolhatoSzallito and locks it against editing. A null list links nothing.
        /// </summary>
        private void handleKapcsolodoBizonylatok(SyrorelContext _context, t_bizfej bizfej, List<int> forrasBizonylatok)
        {
            if (forrasBizonylatok is null)
            {
                return;
            }
            // Only source headers of the same company are changed; ids that match nothing are
            // ignored.
            foreach (var forras in _context.t_bizfej.Where(p => p.ceg_id == bizfej.ceg_id && forrasBizonylatok.Contains(p.bizfej_id)).ToList())
            {
                forras.kapcsbizfej_id = bizfej.bizfej_id;
                // For a draft without a number this copies whatever bizszam the header holds.
                forras.kapcsbizszam = bizfej.bizszam;
            }
        }
    }
}
