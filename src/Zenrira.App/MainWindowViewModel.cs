/*
 * Backs the main window: it holds the document list and the current selection, and exposes the
 * commands behind the menus and buttons. The constructor builds all the commands and loads the
 * list at once through IBizonylatManager, using the current SearchText and App.ActualCegId. Each
 * command that can create or change documents opens its window through the window or UI service
 * and then reloads the list, so new or edited rows show up. Commands that only open lists or
 * settings windows do not reload. RefreshBizonylatLista is the single path that fills
 * BizonylatLista and raises its change notification.
 */
using Laky.Core.Wpf.Wpf;
using Zenrira.App.Pages;
using Zenrira.App.Helpers;
using System.Windows;
using System.Windows.Input;
using Zenrira.Bll.Interfaces;
using Zenrira.Dataproviders.Dtos;
using Zenrira.Bll.Dto;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.Services;
using syrorel_nav_export;
using Syrorel.Navexp.Dataprovider;
using syrorel_nav_export.ViewModels;

namespace Zenrira.App
{
    public class MainWindowViewModel : ViewModelBase
    {
        private readonly IBizonylatManager _bizonylatManager;
        private readonly IWindowService _windowService;
        private readonly IUIService _uIService;
        /// <summary>
        /// Raises no change notification; its value is only read when the list is refreshed.
        /// </summary>
        public string SearchText { get; set; } = "";
        public string AppVersion
        {
            get
            {
                // Shows the running assembly's version after the product name in the window title.
                return $"SzámlaMester - {GetType().Assembly.GetName().Version}";
            }
        }
        public BizonylatListDto? SelectedItem { get; set; }
        /// <summary>
        /// A plain property: new data reaches the view only through the OnPropertyChanged call in
        /// RefreshBizonylatLista.
        /// </summary>
        public List<BizonylatListDto> BizonylatLista { get; set; }
        public ICommand ListBizonylatCommand { get; private set; }
        public ICommand NewBizonylatKiszallCommand { get; private set; }
        public ICommand NewBizonylatKiszlaCommand { get; private set; }
        public ICommand NewBizonylatKisz2szlaCommand { get; private set; }
        public ICommand NewBizonylatBeszlaCommand { get; private set; }
        public ICommand NewBizonylatBeszallCommand { get; private set; }
        public ICommand NewBizonylatRakbeCommand { get; private set; }
        public ICommand NewBizonylatRakkiCommand { get; private set; }
        public ICommand NewBizonylatNyugtaCommand { get; private set; }
        public ICommand NewBizonylatArajanlatCommand { get; private set; }
        
        public ICommand PartnerListCommand { get; private set; }
        public ICommand CikkListCommand { get; private set; }
        public ICommand FizmodListCommand { get; private set; }
        public ICommand RegebbiBizonylatokListCommand { get; private set; }
        public ICommand RendszerparameterCommand { get; private set; }
        public ICommand BizonylatKiegyenlitesCommand { get; private set; }
        public ICommand NavOnlineCommand { get; private set; }
        public ICommand NavexportCommand { get; private set; }
        public ICommand PrintPreviewCommand { get; private set; }
        public ICommand SzallitoLevelekListCommand { get; private set; }
        
        public MainWindowViewModel(
            IBizonylatManager bizonylatManager,
            IWindowService windowService,
            IServiceProvider serviceProvider,
            IUIService uIService)
        {
            _bizonylatManager = bizonylatManager;
            _windowService = windowService;
            _uIService = uIService;
            SetUpCommands(windowService);

            // Resolving this view model queries the document list right away, with an empty search
            // text.
            RefreshBizonylatLista(null);
        }
        private void SetUpCommands(IWindowService windowService)
        {
            // RefreshBizonylatLista takes the command parameter and ignores it, so it can serve
            // directly as the command action.
            ListBizonylatCommand = new RelayCommand(RefreshBizonylatLista);
            PartnerListCommand = new RelayCommand((o) => { windowService.ShowWindow<PartnerListWindow>(); });
            CikkListCommand = new RelayCommand((o) => { windowService.ShowWindow<CikkListWindow>(); });
            RegebbiBizonylatokListCommand = new RelayCommand((o) =>
            {
                // The reload runs only after ShowDialog returns.
                windowService.ShowDialog<RegebbiBizonylatokWindow>();
                RefreshBizonylatLista(null);
            });
            FizmodListCommand = new RelayCommand((o) => { windowService.ShowWindow<FizetesimodListWindow>(); });
            RendszerparameterCommand = new RelayCommand((o) => { windowService.ShowWindow<RendszerparameterWindow>(); });
            BizonylatKiegyenlitesCommand = new RelayCommand((o) => { windowService.ShowWindow<BizonylatKiegyenlitesWindow>(); });
            NavOnlineCommand = new RelayCommand((o) => { windowService.ShowWindow<navonline.wpf.MainWindow>(); });
            NavexportCommand = new RelayCommand((o) => { windowService.ShowWindow<NavexportWindow>(); });
            // This needs a selected row; with no selection, nothing happens.
            PrintPreviewCommand = new RelayCommand((o) => { if (SelectedItem != null) windowService.ShowBizonylatPrintPreview(App.ActualCegId, SelectedItem.bizfej_id); });
            NewBizonylatKiszallCommand = new RelayCommand((o) =>
            {
                // Each new-document command passes its own document type code to the same dialog
                // method and reloads the list afterwards.
                windowService.ShowNewBizonylatDialog("KISZALL");
                RefreshBizonylatLista(null);
            });
            NewBizonylatKiszlaCommand = new RelayCommand((o) =>
            {
                windowService.ShowNewBizonylatDialog("KISZLA");
                RefreshBizonylatLista(null);
            });
            NewBizonylatKisz2szlaCommand = new RelayCommand((o) =>
            {
                windowService.ShowNewBizonylatDialog("KISZ2SZLA");
                RefreshBizonylatLista(null);
            });
            NewBizonylatBeszallCommand = new RelayCommand((o) =>
            {
                windowService.ShowNewBizonylatDialog("BESZALL");
                RefreshBizonylatLista(null);
            });
            NewBizonylatBeszlaCommand = new RelayCommand((o) =>
            {
                windowService.ShowNewBizonylatDialog("BESZLA");
                RefreshBizonylatLista(null);
            });
            NewBizonylatRakkiCommand = new RelayCommand((o) =>
            {
                windowService.ShowNewBizonylatDialog("RAKKI");
                RefreshBizonylatLista(null);
            });
            NewBizonylatRakbeCommand = new RelayCommand((o) =>
            {
                windowService.ShowNewBizonylatDialog("RAKBE");
                RefreshBizonylatLista(null);
            });
            NewBizonylatNyugtaCommand = new RelayCommand((o) =>
            {
                windowService.ShowNewBizonylatDialog("NYUGTA");
                RefreshBizonylatLista(null);
            });
            NewBizonylatArajanlatCommand = new RelayCommand((o) =>
            {
                windowService.ShowNewBizonylatDialog("ARAJANLAT");
                RefreshBizonylatLista(null);
            });
            SzallitoLevelekListCommand = new RelayCommand((o) =>
            {
                // Invoices the delivery notes picked, then reloads like the new-document commands.
                _uIService.SzallitoSzamlazas();
                RefreshBizonylatLista(null);
            });
        }
        /// <summary>
        /// Called from the window's double-click handler. Without a selection nothing opens;
        /// otherwise the selected document's bizfej_id goes to the edit dialog.
        /// </summary>
        public void EditSelectedBizonylat()
        {
            if (SelectedItem != null)
            {
                _windowService.ShowEditDialog<BizonylatModifyWindow>(SelectedItem.bizfej_id);
                RefreshBizonylatLista(null);
            }
        }
        /// <summary>
        /// Queries the current company's documents filtered by SearchText and replaces the whole
        /// list. On an exception, a message box shows the error text and BizonylatLista keeps its
        /// previous value.
        /// </summary>
        private void RefreshBizonylatLista(object? obj)
        {
            try
            {
                BizonylatLista = _bizonylatManager.List(
                    App.ActualCegId, 
                    new BizonylatSearchParam
                        { 
                            searchtext = SearchText
                        });
                // Needed because the BizonylatLista setter raises no notification itself.
                OnPropertyChanged(() => BizonylatLista);
            }
            catch (Exception e)
            {
                MessageBox.Show("Hiba az adatok betöltése közben:" + e.Message, "Figyelem", MessageBoxButton.OK);
            }
        }
    }
}
