/*
 * Plain holder of four public decimal fields; the parameterless constructor leaves all four at
 * zero.
 */
namespace Syrorel.Navexp
{
   public class afainfo
    {
        public decimal nettoar;
        public decimal adokulcs;
        public decimal adoertek;
        public decimal bruttoar;

        public afainfo()
        {
        }

        /// <summary>
        /// Arguments come in a different order than the fields are declared, with adokulcs first.
        /// </summary>
        public afainfo(decimal adokulcs, decimal nettoar, decimal adoertek, decimal bruttoar)
        {
            this.adokulcs = adokulcs;
            this.nettoar = nettoar;
            this.adoertek = adoertek;
            this.bruttoar = bruttoar;
        }

    }
}
