/*
 * Chooses documents for one partner. Assigning PartnerId loads the list from
 * ListKapcsolhatoSzallito for App.ActualCegId, sums the bruttoertek values into Osszesen, and
 * raises change notices. SelectedBizonylat reports the ids of rows whose isselected flag is set,
 * and DoneCommand raises SelectionDone.
 */
using Laky.Core.Wpf.Wpf;
using AutoMapper;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Windows.Input;

namespace Zenrira.App.ViewModels
{
    public class SzallitoSelectViewModel : ViewModelBase
    {
        #region privates

        private readonly IBizonylatDataprovider _bizonylatDataprovider;
        private readonly IPartnerDataprovider _partnerDataprovider;
        private int _partnerId;
        #endregion






        public string partner_nev { get; set; }
        public decimal Osszesen { get; set; }
        public int PartnerId
        {
            get => _partnerId;
            // Every assignment reloads the list, even when the id is unchanged. For example, rows
            // with bruttoertek 1000 and 250.5 give an Osszesen of 1250.5, while an empty list
            // gives 0 and makes VanBizonylat false.
            set
            {
                _partnerId = value;

                BizonylatList = _bizonylatDataprovider.ListKapcsolhatoSzallito(App.ActualCegId, PartnerId);
                Osszesen = BizonylatList.Sum(o => o.bruttoertek);

                OnPropertyChanged(() => BizonylatList);
                OnPropertyChanged(() => VanBizonylat);
                OnPropertyChanged(() => Osszesen);


            }
        }
        /// <summary>
        /// Rebuilt on every read from the current isselected flags. BizonylatList stays null until
        /// PartnerId is first set, so both this property and VanBizonylat need that assignment
        /// first.
        /// </summary>
        public List<int> SelectedBizonylat
        {
            get
            {
                return BizonylatList.Where(p => p.isselected).Select(o => o.bizfej_id).ToList();
            }
        }
        public bool VanBizonylat { get => BizonylatList.Any(); }


        public ICommand DoneCommand { get; set; }


        public SzallitoSelectViewModel(IBizonylatDataprovider bizonylatDataprovider, IPartnerDataprovider partnerDataprovider)
        {
            this._bizonylatDataprovider = bizonylatDataprovider;
            this._partnerDataprovider = partnerDataprovider;

            DoneCommand = new RelayCommand(o => OnDone());
        }



        #region properties
        public List<BizonylatListDto> BizonylatList { get; set; }
        #endregion

        #region Events
        public event EventHandler<int>? SelectionDone;

        /// <summary>
        /// The event argument is always 0 and the sender is null, so handlers must read the chosen
        /// ids from SelectedBizonylat, not from the event.
        /// </summary>
        protected virtual void OnDone()
        {
            SelectionDone?.Invoke(null, 0);
        }
        #endregion
    }
}
