/*
 * Returns every t_systempref row whose ceg_id equals cegid as a materialised list, tracked by the
 * context because no AsNoTracking is applied. An unknown cegid gives an empty list.
 */
using Microsoft.EntityFrameworkCore;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders
{
    public class SystemprefDataprovider : ISystemprefDataprovider
    {
        private readonly SyrorelContext _context;

        public SystemprefDataprovider(SyrorelContext context)
        {
            _context = context;
        }

        public List<t_systempref> GetAll(int cegid)
        {
            return _context.t_systempref.Where(sp => sp.ceg_id == cegid).ToList();
        }
    }
}
