/*
 * Stores one line's identifiers, name, quantity, unit price, rate and three decimal values in
 * public fields set by the constructor, with no computation between them.
 */
namespace Syrorel.Navexp
{
   public class bizonylat_tetel
    {
        public int id;
        public string cikknev;
        public int bizfej_id;
        public decimal mennyiseg;
        public decimal egysegar;
        public string megyseg;
        public decimal afakulcs;
        public decimal nettoertek;
        public decimal afaertek;
        public decimal bruttoertek;

        /// <summary>
        /// Several parameter names differ from their fields (megy, akulcs, nertek, afatart, brut),
        /// and nertek, afatart and brut are stored as given rather than derived from mennyiseg and
        /// egysegar.
        /// </summary>
        public bizonylat_tetel(int id, string cikknev, int bizfejId, decimal mennyiseg, decimal egysegar, string megy, decimal akulcs, decimal nertek, decimal afatart, decimal brut)
        {
            this.id = id;
            this.cikknev = cikknev;
            bizfej_id = bizfejId;
            this.mennyiseg = mennyiseg;
            this.egysegar = egysegar;
            megyseg = megy;
            afakulcs = akulcs;
            nettoertek = nertek;
            afaertek = afatart;
            bruttoertek = brut;
        }
    }
}
