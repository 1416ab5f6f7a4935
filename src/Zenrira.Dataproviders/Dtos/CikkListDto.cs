/*
 * List row for cikk items, with a computed gross retail price.
 */
using System.Collections.Generic;

namespace Zenrira.Dataproviders.Dtos
{
    public class CikkListDto
    {
        public int cikk_id { get; set; }
        public string cikk_nev { get; set; }
        public string cikkszam { get; set; }
        public string termekkod { get; set; }
        public byte? afakulcs { get; set; }
        public int? csoport1 { get; set; }
        public byte tipus { get; set; }
        public decimal? mennyiseg { get; set; }
        public string megyseg { get; set; }
        public decimal suly { get; set; }
        public string itj { get; set; }
        public string bto { get; set; }
        public string vtsz { get; set; }
        public decimal? beszar { get; set; }
        public decimal? ar1 { get; set; }
        public decimal? ar2 { get; set; }
        public decimal? ar3 { get; set; }
        public decimal? ar4 { get; set; }
        public decimal? ar5 { get; set; }
        public decimal? kiskerar { get; set; }
        /// <summary>
        /// A null kiskerar and a null afakulcs both count as zero, so the result is never null, and
        /// an afakulcs of 0 returns kiskerar unchanged. The cast to decimal keeps the division
        /// exact: kiskerar 100 and afakulcs 27 give 100 * 1.27 = 127.
        /// </summary>
        public decimal? kiskerbrutto { get => kiskerar.GetValueOrDefault() * (1 + (decimal)afakulcs.GetValueOrDefault() / 100);
        }
        public decimal? nagykerar { get; set; }
        public string megjegyzes { get; set; }
        public bool egyedi {  get; set; }
    }
}
