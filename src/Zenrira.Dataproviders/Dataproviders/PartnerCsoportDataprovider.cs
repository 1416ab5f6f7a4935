/*
 * Reads the t_partnercsoport rows that belong to one ceg_id from the injected SyrorelContext, and
 * only GetAll reaches the database.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders
{
    public class PartnerCsoportDataprovider : IPartnerCsoportDataprovider, IBaseDataprovider
    {
        private readonly SyrorelContext _context;

        public PartnerCsoportDataprovider(SyrorelContext context)
        {
            _context = context;
        }
        public int Create(int cegid, t_partnercsoport partnercsoport)
        {
            throw new NotSupportedException();
        }

        public bool Delete(int cegid, int id)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<t_partnercsoport> GetAll(int cegId)
        {
            // ToList materialises the rows before returning, so the detached list stays usable
            // after the context is disposed. An unknown cegId gives an empty list.
            return _context.t_partnercsoport
                .Where(o => o.ceg_id == cegId)
                .AsNoTracking().ToList();
        }

        public t_partnercsoport GetById(int cegid, int id)
        {
            throw new NotSupportedException();
        }

        public bool Update(int cegid, t_partnercsoport partnercsoport)
        {
            throw new NotSupportedException();
        }
    }
}
