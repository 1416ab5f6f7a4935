/*
 * Searches, reads, creates, updates and deletes t_partner rows, and every one of these scopes by
 * ceg_id. Listing and single reads use AutoMapper ProjectTo, so the selected columns are built
 * into the SQL query. Writes go through the injected SyrorelContext, except UpdatePartner, which
 * resolves its own SyrorelContext from a new DI scope and saves there. DeletePartner first checks
 * t_bizfej for references to the partner.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders
{
    public class PartnerDataprovider : IPartnerDataprovider
    {
        private readonly SyrorelContext _context;
        private readonly IMapper _mapper;
        private readonly IServiceScopeFactory _serviceScopeFactory;

        public PartnerDataprovider(SyrorelContext context, IMapper mapper, IServiceScopeFactory serviceScopeFactory)
        {
            _context = context;
            _mapper = mapper;
            _serviceScopeFactory = serviceScopeFactory;
        }
        public List<PartnerListDTO> GetPartnerList(int cegid, string src)
        {
            // The projection map is rebuilt on every call, and ProjectTo turns PartnerListDTO's
            // members into the SELECT list.
            var configuration = new MapperConfiguration(cfg =>
                cfg.CreateProjection<t_partner, PartnerListDTO>());

            // Matches src as a substring of partner_nev, varos or utca, then returns at most 100
            // rows. OrderBy runs before Take, so those are the first 100 by partner_nev.
            return _context.t_partner.AsNoTracking()
                .Where(p => p.ceg_id == cegid && (p.partner_nev.Contains(src) || p.varos.Contains(src) || p.utca.Contains(src)))
                    .ProjectTo<PartnerListDTO>(configuration)
                    .OrderBy(p => p.partner_nev)
                    .Take(100)
                    .ToList();
        }

        public t_partner GetPartnerById(int cegid, int partnerId)
        {
            var configuration = new MapperConfiguration(cfg =>
                cfg.CreateProjection<t_partner, t_partner>());

            // SingleOrDefault gives null when no partner has this id within the ceg, and throws if
            // more than one does.
            return _context.t_partner
                    .Where(p => p.partner_id == partnerId && p.ceg_id == cegid)
                    .ProjectTo<t_partner>(configuration)
                    .SingleOrDefault();
        }

        public async Task<t_partner> CreatePartner(int cegid, t_partner partner)
        {
            // The incoming partner is mapped to a new instance, and that instance is added and
            // saved. Values the database assigns on insert land on entity, and the returned object
            // is mapped again from it.
            t_partner entity = _mapper.Map<t_partner>(partner);
            entity.ceg_id = cegid;
            _context.t_partner.Add(entity);
            await _context.SaveChangesAsync();
            return _mapper.Map<t_partner>(entity);
        }

        public async Task UpdatePartnerAsync(int cegid, t_partner partner)
        {
            // ceg_id is taken from the parameter, so any value on the incoming object is
            // overwritten; Update marks every column modified.
            partner.ceg_id = cegid;
            _context.t_partner.Update(partner);
            await _context.SaveChangesAsync();
        }

        public bool UpdatePartner(int cegid, t_partner partner)
        {
            // The scoped context is disposed when the using block ends, and the injected _context
            // plays no part in this update.
            using (var scope = _serviceScopeFactory.CreateScope())
            {
                using (var _context = scope.ServiceProvider.GetRequiredService<SyrorelContext>())
                {
                    partner.ceg_id = cegid;
                    _context.Update(partner);
                    _context.SaveChanges();
                    return true;
                }
            }
        }

        public async Task DeletePartner(int cegid, int partnerId)
        {
            // The reference count runs before the lookup, so a partner with any t_bizfej row in
            // the same ceg makes the method throw and nothing is removed.
            var bizfejCount = await _context.t_bizfej.CountAsync(p => p.partner_id == partnerId && p.ceg_id == cegid);
            if (bizfejCount > 0)
            {
                throw new Exception("A partner nem törölhető, mert van hozzá rögzítve bizonylat!");
            }
            var partner = _context.t_partner.SingleOrDefault(p => p.partner_id == partnerId && p.ceg_id == cegid);
            _context.t_partner.Remove(partner);
            _context.SaveChanges();
        }

    }
}
