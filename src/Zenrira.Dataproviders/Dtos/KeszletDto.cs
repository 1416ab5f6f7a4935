/*
 * Per-cikk quantity row holding an id, a name and a non-nullable decimal amount.
 */
namespace Zenrira.Dataproviders.Dtos
{
    public class KeszletDto
    {
        public int cikk_id { get; set; }
        public string cikk_nev { get; set; }
        public decimal mennyiseg { get; set; }

    }
}
