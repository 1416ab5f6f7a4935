/*
 * Handles a barcode entry box. The SearchBarcode command looks up the typed code for the current
 * company, then raises OnBarcodeSelected with the code, the found item id (0 when none) and the
 * raw search result, and clears the box.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Dataproviders.Interfaces;
using System.Windows.Input;

namespace Zenrira.App.ViewModels
{
    public class BarcodeInputViewModel : ViewModelBase
    {
        private readonly ICikkDataprovider _cikkDataprovider;

        public BarcodeInputViewModel(ICikkDataprovider cikkDataprovider)
        {
            SearchBarcode = new RelayCommand(selected);
            _cikkDataprovider = cikkDataprovider;
        }

        public event EventHandler<BarcodeSelectedEventArg> OnBarcodeSelected;

        public String Barcode { get; set; }
        public ICommand SearchBarcode {get;private set;}


        /// <summary>
        /// The lookup always runs, but the event is raised and the box is cleared only when there
        /// is a subscriber.
        /// </summary>
        private void selected(object o)
        {
            var searchRes = _cikkDataprovider.SearchBarcode(App.ActualCegId, Barcode);
            if (OnBarcodeSelected != null)
            {
                OnBarcodeSelected(this, new BarcodeSelectedEventArg { Barcode = this.Barcode, CikkId = searchRes?.Cikk?.cikk_id ??0, BarcodeSearch = searchRes });
                Barcode = "";
                OnPropertyChanged(()=> Barcode );
            }
        }
    }

    /// <summary>
    /// SelectionMode is not assigned by the view model, so handlers receive its default value.
    /// </summary>
    public class BarcodeSelectedEventArg:EventArgs
    {
        public string Barcode { get; set; }
        public BarcodeSelectionMode SelectionMode { get; set; }
        public int CikkId { get; set; }
        public BarcodeSearchResult BarcodeSearch { get; set; }
    }
}
