/*
 * Reads, searches, saves and deletes a company's items over the database context, mapping between
 * rows and DTOs. Every query is limited to the given company, and the search adds up each item's
 * stock quantities and returns at most 100 rows ordered by name.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders;

public class CikkDataprovider : ICikkDataprovider
{
    private readonly SyrorelContext _context;
    private readonly IMapper _mapper;

    public CikkDataprovider(SyrorelContext syrorelContext, IMapper mapper)
    {
        _context = syrorelContext;
        _mapper = mapper;
    }

    public bool Delete(int cegid, int id)
    {
        // Deleting runs in its own transaction; any exception rolls it back and is rethrown to the
        // caller.
        using var dbTrans = _context.Database.BeginTransaction();
        try
        {
            var cikk = _context.t_cikk.FirstOrDefault(p => p.ceg_id == cegid && p.cikk_id == id);
            // An item that is still referenced by t_biztet rows is only flagged as deleted, while
            // an unreferenced one is removed.
            bool linked = _context.t_biztet.Any(p => p.cikk_id == id);

            // A missing item returns false without committing, and the transaction is discarded on
            // dispose.
            if (cikk == null) return false;
            if (linked)
            {
                cikk.torolve = true;
            }
            else
            {
                _context.t_cikk.Remove(cikk);
            }

            _context.SaveChanges();
            dbTrans.Commit();
            return true;
        }
        catch (Exception) 
        {
            dbTrans.Rollback();
            throw;
        }
    }

    public List<CikkListDto> GetList(int cegid, CikkSearchParam searchParam)
    {
        // A null search text becomes empty, which Contains matches on every row, so then only the
        // company and active filters apply.
        var srctext = searchParam.searchtext ?? "";
        var cikkek = _context.t_cikk.Where(p => p.ceg_id == cegid);

        if (!searchParam.showinactive)
        {
            cikkek = cikkek.Where(c => c.aktiv);
        }

        cikkek = cikkek.Where(p => p.cikk_nev.Contains(srctext) || p.cikkszam.Contains(srctext));

        var keszletek = _context.t_keszlet.Where(k => k.ceg_id == cegid);

        // Stock rows are grouped by item, so an item held in two stock rows with 3 and 4 units
        // lists 7; the result is sorted by name and cut to 100.
        return cikkek.GroupJoin(
                keszletek,
                item => item.cikk_id,
                keszlet => keszlet.cikk_id,
                (cikk, keszletinfo) => new
                {
                    cikk,
                    mennyiseg = keszletinfo.Sum(wc => wc.mennyiseg)
                })
            .Select(result => new CikkListDto()
            {
                cikk_id = result.cikk.cikk_id,
                cikk_nev = result.cikk.cikk_nev,
                cikkszam = result.cikk.cikkszam,
                megyseg = result.cikk.megyseg,
                afakulcs = result.cikk.afakulcs,
                mennyiseg = result.mennyiseg,
                kiskerar = result.cikk.kiskerar,
                egyedi = result.cikk.egyedi
            })
            .OrderBy(c => c.cikk_nev)
            .Take(100)
            .ToList();
    }

    public CikkDto? GetByPk(int cegid, int id)
    {
        var cikk = _context.t_cikk.AsNoTracking().FirstOrDefault(p => p.ceg_id == cegid && p.cikk_id == id);

        return _mapper.Map<t_cikk, CikkDto>(cikk);
    }

    public int Save(int cegid, CikkDto item)
    {
        // A zero key means a new item; otherwise the company's existing row is loaded and
        // overwritten from the DTO.
        var record = item.cikk_id == 0 ? new t_cikk() : _context.t_cikk.FirstOrDefault(p => p.ceg_id == cegid && p.cikk_id == item.cikk_id);
        _mapper.Map(item, record);

        // The company is set after mapping, so the DTO cannot move the item to another company.
        record!.ceg_id = cegid;

        // Update on a new entity with key 0 inserts it, and after SaveChanges the record holds the
        // key generated by the database.
        _context.t_cikk.Update(record);
        _context.SaveChanges();

        return record.cikk_id;
    }

    public BarcodeSearchResult SearchBarcode(int cegid, string barcode)
    {
        // The two lookups are independent, so either part of the result may be null; only active
        // items match by barcode.
        var cikk = _context.t_cikk.FirstOrDefault(c => c.aktiv && c.ceg_id == cegid && c.vonalkod == barcode);
        var keszletegyedi = _context.t_keszletegyedi.FirstOrDefault(c => c.ceg_id == cegid && c.gyariszam == barcode);

        return new BarcodeSearchResult() { Cikk = cikk, Keszletegyedi = keszletegyedi };
    }
}
