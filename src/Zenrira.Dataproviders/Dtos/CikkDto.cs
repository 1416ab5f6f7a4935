/*
 * Flat copy of t_cikk that the AutoMapper profile maps in both directions. Members are matched by
 * name, so renaming one here stops it being copied to or from the entity. Nullable members carry
 * null through the map, while the bool, byte and non-nullable decimal members fall back to false
 * or zero when they are not set.
 */
namespace Zenrira.Dataproviders.Dtos
{
    public class CikkDto
    {
        public int cikk_id { get; set; }
        public int ceg_id { get; set; }
        public string cikk_nev { get; set; }
        public string cikkszam { get; set; }
        public string termekkod { get; set; }
        public bool aktiv { get; set; }
        public bool torolve { get; set; }
        public byte afakulcs { get; set; }
        public int? csoport1 { get; set; }
        public byte tipus { get; set; }
        public decimal? minimum { get; set; }
        public decimal? ujrarend { get; set; }
        public string megyseg { get; set; }
        public decimal? mennyiseg { get; set; }
        public decimal suly { get; set; }
        public string itj { get; set; }
        public string bto { get; set; }
        public string vtsz { get; set; }
        public decimal? beszar { get; set; }
        public int? beszallito1 { get; set; }
        public string becikkszam1 { get; set; }
        public string csegyseg { get; set; }
        public decimal? csmenny { get; set; }
        public decimal? ar1 { get; set; }
        public decimal? ar2 { get; set; }
        public decimal? ar3 { get; set; }
        public decimal? ar4 { get; set; }
        public decimal? ar5 { get; set; }
        public decimal? kiskerar { get; set; }
        public decimal? nagykerar { get; set; }
        public string megjegyzes { get; set; }
        public string vonalkod { get; set; }
        public bool egyedi { get; set; }
    }
}
