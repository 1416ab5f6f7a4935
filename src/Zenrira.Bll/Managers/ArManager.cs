/*
 * Picks an item's price by price-level code and lists the codes with their display names. The
 * seven codes GetArnevek returns (K, N and 1 to 5) are exactly the ones GetAktualisAr recognises,
 * so each listed code maps to its own price field.
 */
using Zenrira.Bll.Dto;
using Zenrira.Bll.Interfaces;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Bll.Managers
{
    public class ArManager : IArManager
    {
        public ArManager()
        {
        }

        /// <summary>
        /// A blank code, K or any unknown code falls back to kiskerar. A price that is null on the
        /// item gives 0: for example, code 3 with ar3 unset returns 0, not the retail price.
        /// </summary>
        public decimal GetAktualisAr(int ceg_id, string arkod, CikkDto cikk)
        {
            if (String.IsNullOrWhiteSpace(arkod) || arkod == "K")
            {
                return cikk.kiskerar.GetValueOrDefault();
            }
            switch (arkod)
            {
                case "N":
                    return cikk.nagykerar.GetValueOrDefault();
                case "1":
                    return cikk.ar1.GetValueOrDefault();
                case "2":
                    return cikk.ar2.GetValueOrDefault();
                case "3":
                    return cikk.ar3.GetValueOrDefault();
                case "4":
                    return cikk.ar4.GetValueOrDefault();
                case "5":
                    return cikk.ar5.GetValueOrDefault();

            }
            return cikk.kiskerar.GetValueOrDefault();
        }

        /// <summary>
        /// Builds a new list on every call, in the order K, N, 1 to 5.
        /// </summary>
        public List<ArnevDto> GetArnevek(int cegid)
        {
            List<ArnevDto> nevek = new List<ArnevDto>();
            nevek.Add(new ArnevDto { kod = "K", nev = "Kiskerár" });
            nevek.Add(new ArnevDto { kod = "N", nev = "Nagykerár" });
            nevek.Add(new ArnevDto { kod = "1", nev = "Ár1" });
            nevek.Add(new ArnevDto { kod = "2", nev = "Ár2" });
            nevek.Add(new ArnevDto { kod = "3", nev = "Ár3" });
            nevek.Add(new ArnevDto { kod = "4", nev = "Ár4" });
            nevek.Add(new ArnevDto { kod = "5", nev = "Ár5" });
            return nevek;
        }
    }
}
