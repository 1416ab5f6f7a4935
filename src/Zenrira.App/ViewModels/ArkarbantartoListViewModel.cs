/*
 * View model for a document's line items. Each line can be opened in the price maintenance window.
 * SetBizonylatId loads the lines from the data provider into the observable tetelek collection.
 * The edit command then opens price maintenance for the selected line's cikk_id under
 * App.ActualCegId.
 */
using Laky.Core.Wpf.Wpf;
using System.Collections.ObjectModel;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Interfaces;
using Zenrira.App.Helpers;
using System.Windows.Input;

namespace Zenrira.App.ViewModels
{
	public class ArkarbantartoListViewModel : ViewModelBase
	{
		private readonly IBizonylatDataprovider _bizonylatDataprovider;
		private readonly IWindowService _windowService;
		private int _bizonylatId;

		public ObservableCollection<t_biztet> tetelek { get; set; }
		public t_biztet SelectedItem { get; set; }
		public ICommand EditCommand { get; set; }

        public ArkarbantartoListViewModel(IBizonylatDataprovider bizonylatDataprovider, IWindowService windowService)
        {
			_bizonylatDataprovider = bizonylatDataprovider;
			_windowService = windowService;
			// Does nothing without a selected line.
			EditCommand = new RelayCommand((o)=>{ if (SelectedItem != null) windowService.ShowArkarbantarto(App.ActualCegId, SelectedItem.cikk_id); });
		}
		/// <summary>
		/// Call this after construction: until it runs, tetelek is null and the list is empty. Each
		/// call replaces the collection with a new one and raises a notification so the view
		/// rebinds.
		/// </summary>
		public void SetBizonylatId(int bizonylatId)
		{
			_bizonylatId = bizonylatId;
			var t = _bizonylatDataprovider.GetTetelek(bizonylatId);
			tetelek = new ObservableCollection<t_biztet>(t);
			OnPropertyChanged(() => tetelek);
        }
    }
}
