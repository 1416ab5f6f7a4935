/*
 * One VAT-rate group of a document's lines with summed net, VAT and gross values.
 */
namespace Zenrira.Bll.Models
{
    public class AfaReszletezoInfo
    {
        public decimal AfaKulcs { get; set; }
        public string AfaNev { get; set; }
        public decimal NettoErtek { get; set; }
        public decimal AfaErtek { get; set; }
        public decimal BruttoErtek { get; set; }
    }
}
