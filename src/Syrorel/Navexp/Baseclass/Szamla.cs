namespace Syrorel.Navexp.Baseclass
{
    /// <summary>
    /// One exported invoice: its header, its lines and the per-rate summary of those lines.
    /// </summary>
    public class Szamla
    {
        public bizonylat_fej Bizfej { get; set; }
        public List<bizonylat_tetel> Biztet { get; set; }
        public Osszesito OsszesitoInfo { get; set; }

        public Szamla(bizonylat_fej bizfej, List<bizonylat_tetel> biztet)
        {
            Bizfej = bizfej;
            Biztet = biztet;
            OsszesitoInfo = new Osszesito(biztet);
        }
    }
}
