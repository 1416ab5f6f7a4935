/*
 * Sums invoice items per VAT rate into afainfo rows, then adds those rows up into net, tax and
 * gross totals. The parameterless constructor leaves an empty row list and zero totals.
 */
namespace Syrorel.Navexp
{
    public class Osszesito
    {
        public List<afainfo> AfaInfo { get; set; }

        public decimal nettoarossz { get; set; }
        public decimal afaertekossz { get; set; }
        public decimal bruttoarossz { get; set; }
        public Osszesito()
        {
            AfaInfo = new List<afainfo>();
        }

        public Osszesito(List<bizonylat_tetel> BizTetelek)
        {
            AfaInfo = new List<afainfo>();

            // Each distinct afakulcs gives one row. For example, items at rate 27 with net 100 and
            // 50, plus one item at rate 5 with net 200, give rows with net 150 and 200 and a
            // nettoarossz of 350. An empty item list gives no rows and zero totals.
            var adokulcsok = BizTetelek.Select(x => x.afakulcs).Distinct();
            foreach (var akulcs in adokulcsok)
            {
                afainfo afai = new afainfo();
                afai.adokulcs = akulcs;
                var temptetelek =  BizTetelek.Where(x => x.afakulcs == akulcs).ToList();
                afai.nettoar = temptetelek.Sum(x => x.nettoertek);
                afai.bruttoar = temptetelek.Sum(x => x.bruttoertek);
                afai.adoertek = temptetelek.Sum(x => x.afaertek);
                AfaInfo.Add(afai);
            }
            nettoarossz = AfaInfo.Sum(x => x.nettoar);
            bruttoarossz = AfaInfo.Sum(x => x.bruttoar);
            afaertekossz = AfaInfo.Sum(x => x.adoertek);
        }
    }
}
