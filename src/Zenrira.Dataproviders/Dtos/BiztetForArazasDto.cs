/*
 * Flat row of one biztet with its cikk data and amounts; afakulcs is a byte, so it can only hold
 * whole values from 0 to 255.
 */
namespace Zenrira.Dataproviders.Dtos
{
    public class BiztetForArazasDto
    {
        public int biztet_id { get; set; }
        public int bizfej_id { get; set; }
        public int cikk_id { get; set; }
        public string cikkszam { get; set; }
        public string megnevezes { get; set; }
        public decimal mennyiseg { get; set; }
        public string megyseg { get; set; }
        public decimal eladar { get; set; }
        public byte afakulcs { get; set; }
        public decimal nettoertek { get; set; }
        public decimal afaertek { get; set; }
        public decimal bruttoertek { get; set; }
    }
}
