/*
 * Data holder for one biztet row, keyed by biztet_id and linked to bizfej_id and cikk_id, with
 * decimal amounts, a byte afakulcs and an optional raktar_id. It derives from ViewModelBase, but
 * none of its setters raise change notifications, so bound views do not refresh when the code
 * changes a value.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.App.ViewModels.Bizonylat;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;


namespace Zenrira.App.ViewModels.Bizonylat
{
    public class biztet : ViewModelBase
    {
        public int biztet_id { get; set; }
        public int bizfej_id { get; set; }
        public int cikk_id { get; set; }
        public string cikkszam { get; set; }
        public string megnevezes { get; set; }

        /// <summary>
        /// mennyiseg has a backing field, but its setter only stores the value, just like the
        /// auto-properties.
        /// </summary>
        private decimal _mennyiseg;
        public decimal mennyiseg
        {
            get => _mennyiseg;
            set
            {
                _mennyiseg = value;
            }
        }
        public string megyseg { get; set; }
        public decimal egysegar { get; set; }
        public decimal kedvezmeny { get; set; }
        public decimal eladar { get; set; }
        public byte afakulcs { get; set; }
        public decimal nettoertek { get; set; }
        public decimal afaertek { get; set; }
        public decimal bruttoertek { get; set; }
        public int? raktar_id { get; set; }
        public string egyebinfo { get; set; }





    }


}
