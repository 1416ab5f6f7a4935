/*
 * Serves partners by company and id through the partner data provider, with an id of 0 standing
 * for a new partner.
 */
using Zenrira.Bll.Interfaces;
using Zenrira.Bll.Models;
using Zenrira.Data.Model;
using Zenrira.Dataproviders;
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Bll.Managers
{
    public class PartnerManager : IPartnerManager
    {
        private readonly IPartnerDataprovider _partnerDataprovider;

        public PartnerManager(IPartnerDataprovider partnerDataprovider )
        {
            _partnerDataprovider = partnerDataprovider;
        }
        /// <summary>
        /// Id 0 returns a blank t_partner without calling the data provider, so the same call can
        /// start a new record. Any other id is looked up by company and id.
        /// </summary>
        public t_partner Get(int cegid, int id)
        {
            if (id == 0)
            {
                return new t_partner();
            }

            return _partnerDataprovider.GetPartnerById(cegid, id);
        }

        public List<t_partner> List(int cegid, string text)
        {
            throw new NotImplementedException();
        }

        public CreateResult Save(t_partner item)
        {
            throw new NotImplementedException();
        }

        public CreateResult Verify(t_partner item)
        {
            throw new NotImplementedException();
        }
    }
    }
