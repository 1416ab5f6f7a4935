/*
 * Reads t_szam rows from the injected SyrorelContext, either one row by its szam_id string or the
 * whole table.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders
{
    public class SzamDataprovider : ISzamDataprovider
    {
        private readonly SyrorelContext _context;

        public SzamDataprovider(SyrorelContext context)
        {
            _context = context;
        }

        public t_szam Get(string syscode)
        {
            // Returns null when no szam_id equals syscode, and the row is untracked, so edits to
            // it are not saved through this context.
            return _context.t_szam
                 .AsNoTracking()
                .FirstOrDefault(p => p.szam_id == syscode);
        }

        public List<t_szam> List()
        {
            // Loads every row, unfiltered and tracked.
            return _context.t_szam.ToList();
        }

        public void Save(t_szam item)
        {
            throw new NotSupportedException();
        }
    }
}
