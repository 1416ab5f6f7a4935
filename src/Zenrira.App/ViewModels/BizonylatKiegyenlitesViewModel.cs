/*
 * Lists documents from ListUtalasos for the current company, filtered by searchParam, and shows
 * the total amount still open. The list loads in the constructor and reloads on SearchCommand.
 * KiegyenlitCommand asks for an amount in a dialog for the selected document, records it as a
 * settlement, and reloads.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Windows.Input;
using Zenrira.App.Pages;

namespace Zenrira.App.ViewModels
{
    public class BizonylatKiegyenlitesViewModel : ListViewModelBase
    {
        private readonly IBizonylatDataprovider _bizonylatDataprovider;

        public List<BizonylatListDto> BizonylatList { get; set; }
        public Zenrira.Bll.Dto.BizonylatSearchParam searchParam { get; set; } = new Zenrira.Bll.Dto.BizonylatSearchParam();
        public ICommand KiegyenlitCommand { get; set; }
        public ICommand SearchCommand { get; set; }
        public BizonylatListDto SelectedItem { get; set; }
        /// <summary>
        /// Sum over the list of bruttoertek minus kiegyenlitve. The cast to long drops any
        /// fractional part.
        /// </summary>
        public long TotalErtek { get; set; }

        public BizonylatKiegyenlitesViewModel(IBizonylatDataprovider bizonylatDataprovider) {
            _bizonylatDataprovider = bizonylatDataprovider;

            SearchCommand = new RelayCommand(r=>ReloadData());
            KiegyenlitCommand = new RelayCommand(o=>Kiegyenlites());

            ReloadData();
        }

        /// <summary>
        /// Does nothing when no row is selected.
        /// </summary>
        private void Kiegyenlites() {
            if (SelectedItem != null) {
                KiegyenlitesErtekInputWindow win = new KiegyenlitesErtekInputWindow();
                // A dialog closed with false or null records nothing.
                if (win.ShowDialog().GetValueOrDefault()) {
                    // The settlement is dated today only when the entered amount equals fizetendo
                    // exactly. Any other amount passes null.
                    DateTime? kiegyenlitve = SelectedItem.fizetendo == win.ertek ? DateTime.Today : null;
                    _bizonylatDataprovider.Kiegyenlit(App.ActualCegId, SelectedItem.bizfej_id, win.ertek, kiegyenlitve);
                    ReloadData();
                }
            }
        }

        private void ReloadData() {
            BizonylatList = _bizonylatDataprovider.ListUtalasos(App.ActualCegId, searchParam);
            // Recomputed on every reload, so the total follows both the search filter and new
            // settlements.
            TotalErtek = (long)BizonylatList.Sum(b => b.bruttoertek - b.kiegyenlitve);

            OnPropertyChanged(() => BizonylatList);
            OnPropertyChanged(() => TotalErtek);
        }

    }
}
