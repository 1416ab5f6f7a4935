/*
 * Declares partner calls keyed by cegid. Create, delete and UpdatePartnerAsync return Tasks, while
 * listing, single lookup and the bool-returning UpdatePartner are synchronous, so callers choose
 * which update form to use.
 */
using System.ComponentModel.DataAnnotations;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Data.Model;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface IPartnerDataprovider : IBaseDataprovider
    {
        Task<t_partner> CreatePartner(int cegid, t_partner partner);
        Task DeletePartner(int cegid, int partnerId);
        List<PartnerListDTO> GetPartnerList(int cegid, string src);
        t_partner GetPartnerById(int cegid, int partnerId);
        Task UpdatePartnerAsync(int cegid, t_partner partner);
        bool UpdatePartner(int cegid, t_partner partner);
    }
}
