/*
 * Holds the editable fields of one document item for the item dialog. The caller reads Ok and the
 * fields after the modal window closes.
 */
using System.Windows.Input;
using Laky.Core.Wpf.Wpf;
using System.Windows;

namespace Zenrira.App.ViewModels
{
    public class BizonylatTetelModifyViewModel:ModifyViewModelBase
    {
        public ICommand OkCommand { get; set; }
        public ICommand CalcCommand { get; set; }
        public Window containerWindow { get; set; }
        public BizonylatTetelModifyViewModel() 
        {
            OkCommand = new RelayCommand(o => {
                    // Ok is set only here, so closing the window any other way leaves it false and
                    // the caller discards the edits.
                    Ok = true;
                    containerWindow?.Close();
                });
            CalcCommand = new RelayCommand(o =>
            {
                // eladar is recalculated only when CalcCommand runs, for example egysegar 200 with
                // kedvezmeny 15 gives 200 × 0.85 = 170. Changing other fields does not update it.
                eladar = egysegar * (1 - (kedvezmeny / 100));
                this.OnPropertyChanged(() => eladar);
            });
        }
        public bool Ok { get; set; }
        public int cikkid { get; set; }
        public string megnevezes { get; set; }
        public  decimal mennyiseg { get; set; }
        public string megyseg { get; set; }
        public decimal kedvezmeny { get; set; }
        public decimal egysegar { get; set; }
        public decimal eladar { get; set; }
        public byte afakulcs { get; set; }
        public decimal bruttoar { get; set; }
    }
}
