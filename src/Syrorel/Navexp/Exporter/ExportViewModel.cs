/*
 * Gathers what one invoice export needs: the date and invoice-number range, issuer details taken
 * from the system preferences, and one Szamla per header record, each paired with the item records
 * whose bizfej_id matches that header's bizonylat_id. The constructor does all the pairing at
 * once, so Szamlak and SzamlaDarabszam are ready as soon as the object exists.
 * XMLGenerator.GenerateXML reads this object and may fill in a blank StartSzlaSzam or EndSzlaSzam.
 * CheckAddress lets a caller find partners whose buyer address would come out with empty elements.
 */
using System.Collections.Generic;
using Syrorel.Navexp.Baseclass;

namespace Syrorel.Navexp.Exporter
{
    public class ExportViewModel
    {
        private List<bizonylat_fej> _bizonylatLista;
        private List<bizonylat_tetel> _bizonylatTetelek;

        public DateTime ExportDateTime { get; set; }
        public int SzamlaDarabszam { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string StartSzlaSzam { get; set; }
        public string EndSzlaSzam { get; set; }

        public List<Szamla> Szamlak { get; set; }

        public kibocsato KibocsatoInfo { get; set; }

        public ExportViewModel(Zenrira.Bll.Dto.SystemprefDto systemprefDto,DateTime startDate, DateTime endDate, string startSzlaSzam, string endSzlaSzam, List<bizonylat_fej> bizonylatLista, List<bizonylat_tetel> bizonylatTetel)
        {
            StartDate = startDate;
            EndDate = endDate;
            StartSzlaSzam = startSzlaSzam;
            EndSzlaSzam = endSzlaSzam;
            KibocsatoInfo = new kibocsato()
            {
                nev = systemprefDto.cegnev,
                adoszam =  systemprefDto.cegadoszam,
                penznem = "HUF",
                cim_irsz = systemprefDto.cegirsz,
                cim_telepules =  systemprefDto.cegvaros,
                cim_kozterulet_neve = systemprefDto.cegutca,
             };
            ExportDateTime = DateTime.Now.Date;
            _bizonylatLista = bizonylatLista;
            _bizonylatTetelek = bizonylatTetel;
            // This call must come after both lists are stored above. SzamlaDarabszam is read from
            // its result, so it has to come after the call.
            CreateSzamlakFromBizrecords(); 
            SzamlaDarabszam = Szamlak.Count;
        }




        /// <summary>
        /// Returns each partner whose invoice header is blank in any of irsz, telepules,
        /// kozterulet_jellege or kozterulet_nev, listed once per PartnerId. These are the four
        /// address fields XMLGenerator writes even when they are empty. If one partner has two such
        /// invoices, the name from the first is kept.
        /// </summary>
        public List<ShortPartnerInfo> CheckAddress()
        {
            List<ShortPartnerInfo> shorts = new List<ShortPartnerInfo>();
            foreach (Szamla szamla in Szamlak)
            {
                if (!string.IsNullOrWhiteSpace(szamla.Bizfej.irsz) && !string.IsNullOrWhiteSpace(szamla.Bizfej.telepules) && !string.IsNullOrWhiteSpace(szamla.Bizfej.kozterulet_jellege) && !string.IsNullOrWhiteSpace(szamla.Bizfej.kozterulet_nev))
                    continue;
                ShortPartnerInfo partnerInfo = new ShortPartnerInfo()
                {
                    PartnerID = szamla.Bizfej.PartnerId,
                    PartnerNev = szamla.Bizfej.PartnerNev
                };
                if (!shorts.Exists(x => x.PartnerID == szamla.Bizfej.PartnerId))
                {
                    shorts.Add(partnerInfo);
                }
            }
            return shorts;
        }

        private void CreateSzamlakFromBizrecords()
        {
            Szamlak = new List<Szamla>();
            foreach (bizonylat_fej fej in _bizonylatLista)
            {
                // A header with no matching items still yields a Szamla with an empty list, and
                // items whose bizfej_id fits no header are dropped. Szamlak keeps the order of
                // _bizonylatLista, which decides the first and last invoice numbers in
                // GenerateXML.
                Szamlak.Add(new Szamla(fej, _bizonylatTetelek.Where(p => p.bizfej_id == fej.bizonylat_id).ToList()));
            }
        }


        public class ShortPartnerInfo
        {
            public int PartnerID { get; set; }
            public string? PartnerNev { get; set; }
        }
    }
}
