/*
 * Backs a document picker. The list is queried from the data provider once on construction and
 * again on every SearchText assignment, and DoneCommand reports the chosen bizfej_id to
 * subscribers of SelectionDone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Laky.Core.Wpf.Wpf;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using Zenrira.Bll.Dto;



namespace Zenrira.App.ViewModels
{
    public class BizonylatSelectViewModel : ViewModelBase
    {
        private readonly IBizonylatDataprovider _bizonylatDataprovider;
        public List<BizonylatListDto> BizonylatList { get; set; }
        private string _searchText;
        public BizonylatListDto SelectedItem { get; set; }

        public event EventHandler<int> SelectionDone;
        public string SearchText
        {
            get => _searchText;
            // Every assignment reloads, even one that sets the same text. The first load in the
            // constructor runs with a null search text.
            set { _searchText = value; loadData(); }
        }
        public BizonylatSelectViewModel(IBizonylatDataprovider bizonylatDataprovider)
        {
           _bizonylatDataprovider = bizonylatDataprovider;
            loadData();
            DoneCommand = new RelayCommand(o => OnDone());
        }
        public ICommand DoneCommand { get; set; }
        private void loadData()
        {
            BizonylatList = _bizonylatDataprovider.List(App.ActualCegId, new BizonylatSearchParam { searchtext = SearchText });
            this.OnPropertyChanged(() => BizonylatList);
        }
        /// <summary>
        /// Does nothing without a subscriber. With no selected row it reports 0, and the sender is
        /// always null.
        /// </summary>
        protected virtual void OnDone()
        {
            if (SelectionDone != null)
            {
                int selectedid = 0;
                if (SelectedItem != null) { selectedid = SelectedItem.bizfej_id; }
                SelectionDone.Invoke(null, selectedid);
            }
        }
    }
}
