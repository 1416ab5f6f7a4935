using Microsoft.EntityFrameworkCore;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders;

public class FizmodDataprovider : IFizmodDataprovider
{
    private readonly SyrorelContext _context;
    /// <summary>
    /// Fixed payment types for selection lists, where -1 is the catch-all first entry.
    /// </summary>
    public List<ItemWithName> FizetesTipusok { get; } = new List<ItemWithName>
    {
        new() {Id = -1, Name="Mind"},
        new() {Id = 0, Name="Készpénzes"},
        new() {Id = 1, Name="Átutalás"},
        new() {Id = 2, Name="Bankkártya"}
    };

    public FizmodDataprovider(SyrorelContext context)
    {
        _context = context;
    }

    public List<t_fizetesimod> GetAll(int cegId)
    {
        return _context.t_fizetesimod.AsNoTracking().Where(fm => fm.ceg_id == cegId).OrderBy(fm => fm.fizetesimod_nev).ToList();
    }

    public t_fizetesimod? GetById(int cegid, int id)
    {
        return _context.t_fizetesimod.FirstOrDefault(fm => fm.ceg_id == cegid && fm.fizetesimod_id == id);
    }

    /// <summary>
    /// Update inserts when the key is unset and otherwise overwrites every column of the company's
    /// own row; another company's key is refused. The company always comes from cegid. Failures
    /// surface as exceptions, never as false.
    /// </summary>
    public bool Save(int cegid, t_fizetesimod fizmod)
    {
        if (fizmod.fizetesimod_id != 0 && !_context.t_fizetesimod.Any(fm => fm.ceg_id == cegid && fm.fizetesimod_id == fizmod.fizetesimod_id))
        {
            throw new InvalidOperationException($"nem letezo fizetesimod:{fizmod.fizetesimod_id}");
        }
        fizmod.ceg_id = cegid;
        _context.t_fizetesimod.Update(fizmod);
        _context.SaveChanges();

        return true;
    }
}
