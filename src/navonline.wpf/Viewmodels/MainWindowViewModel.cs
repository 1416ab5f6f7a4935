/*
 * Drives the invoice control panel. It loads the invoice list from the data provider, filtered by
 * ShowOkItems. Its commands send an invoice, query the status of one or all invoices, test the
 * exchange token, correct a stored tax number or transaction id, and open the info window. The
 * send and status commands call the NAV manager synchronously on the UI thread while a non-modal
 * wait window is shown, report errors through UIHelper, and then reload the list. Most properties
 * are plain auto-properties, so the view sees a change only when code raises OnPropertyChanged for
 * it explicitly. SearchCommand runs a BackgroundWorker that only animates the progress properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Zenrira.Bll.Interfaces;
using Zenrira.Data.Model;
using Zenrira.Nav.Core.NAVClasses;
using Zenrira.Nav.Syrorel;
using Zenrira.Nav.Syrorel.Managers;
using Laky.Core.Wpf.Wpf;
using navonline.wpf.Classes;

namespace navonline.wpf.Viewmodels
{
    public class MainWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// A new worker replaces this on each search run. Bw_DoWork reports through this field, so
        /// it must point at the worker that is currently running.
        /// </summary>
        private BackgroundWorker bw;
        private readonly ISystemprefManager _systemprefManager;
        private readonly INavDataprovider _navDataprovider;
        private readonly INavSyrorelManager _navSyrorelManager;

        public string WinTitle { get; set; }
        public List<t_bizfej> Items { get; set; }
        /// <summary>
        /// Set by the view's selection binding. Commands that act on one invoice return early or
        /// show a notice when it is null.
        /// </summary>
        public t_bizfej SelectedItem { get; set; }

        public ICommand SendInvoiceCommand { get; set; }
        public ICommand CheckAllCommand { get; set; }
        public ICommand CheckSingleCommand { get; set; }
        public ICommand CheckTokenCommand { get; set; }
        public ICommand InfoCommand { get; set; }
        public ICommand SearchCommand { get; set; }

        public ICommand ChangeVatNumber { get; set; }

        /// <summary>
        /// These three change only inside the search handlers, which raise their notifications by
        /// hand.
        /// </summary>
        public int ProgressInfo { get; set; }
        public string ProgressInfoText { get; set; }
        public bool InProgress { get; set; }

        public ICommand ShowAllCommand { get; set; }
        private bool _showokitems = false;

        public ICommand GetInvoiceTransactionId { get; set; }

        public bool ShowOkItems
        {
            get => _showokitems;
            // Every set reloads the list, even when the value is unchanged. The setter raises no
            // change notification itself, so ShowAllExecute raises it after toggling.
            set
            {
                _showokitems = value; ReloadData();
            }
        }

        public double ArfolyamWidth { get; set; }

        public MainWindowViewModel(ISystemprefManager systemprefManager, INavDataprovider navDataprovider, INavSyrorelManager navSyrorelManager)
        {
            // The version shown comes from the executing assembly, that is, this WPF assembly.
            WinTitle = string.Format("Online számlázó vezérlő pult - {0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            SendInvoiceCommand = new RelayCommand(SendInvoiceExecute);
            CheckAllCommand = new RelayCommand(CheckAll);
            CheckSingleCommand = new RelayCommand(CheckSingle);
            CheckTokenCommand = new RelayCommand(CheckToken);
            InfoCommand = new RelayCommand(InfoExecute);
            SearchCommand = new RelayCommand(SearchExecute);
            ShowAllCommand = new RelayCommand(ShowAllExecute);
            ChangeVatNumber = new RelayCommand(ChangeVatNumberExecute);
            GetInvoiceTransactionId = new RelayCommand(GetInvoiceTransactionIdExecute);
            // startupCheck runs before the manager fields are assigned, so it cannot use them.
            startupCheck();
            _systemprefManager = systemprefManager;
            _navDataprovider = navDataprovider;
            _navSyrorelManager = navSyrorelManager;

            // Fills Items once during construction. This needs _navDataprovider, so it must stay
            // after the assignments above.
            ReloadData();
        }

        private void startupCheck()
        {
        }


        /// <summary>
        /// Asks for a new tax number, prefilled with the current one or an empty string when it is
        /// null. A "*" result counts as no answer: nothing is stored and the list is not reloaded.
        /// </summary>
        private void ChangeVatNumberExecute(object o)
        {
            if (SelectedItem == null)
                return;
            var adoszam = UIHelper.GetVatNumber(SelectedItem.adoszam ?? "");
            if (adoszam != "*")
            {
                _navDataprovider.SetAdoszam(SelectedItem.bizfej_id, adoszam);
                ReloadData();
            }
        }

        private void ShowAllExecute(object o)
        {
            ShowOkItems = !ShowOkItems;
            OnPropertyChanged(() => ShowOkItems);
        }

        /// <summary>
        /// Each run gets a fresh worker, so handlers are never attached twice to the same one.
        /// InProgress is set and announced before the worker starts.
        /// </summary>
        private void SearchExecute(object o)
        {
            bw = new BackgroundWorker();
            ProgressInfo = 0;
            bw.DoWork += Bw_DoWork;
            bw.WorkerReportsProgress = true;
            bw.ProgressChanged += BwOnProgressChanged;
            InProgress = true;
            OnPropertyChanged(() => InProgress);
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// The worker was started from the UI thread, so this handler runs there. A report without
        /// user state keeps the previous text: ReportProgress(20) moves the value to 20 while
        /// "Adatok betöltése folyamatban" stays shown.
        /// </summary>
        private void BwOnProgressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
        {
            ProgressInfo = progressChangedEventArgs.ProgressPercentage;
            if (progressChangedEventArgs.UserState != null)
            {
                ProgressInfoText = progressChangedEventArgs.UserState.ToString();
            }

            OnPropertyChanged(() => ProgressInfo);
            OnPropertyChanged(() => ProgressInfoText);
        }

        /// <summary>
        /// Runs on the worker thread. It reports text, jumps to 20, drops back to 0 with new text,
        /// then steps 0 to 99 every 20 ms (about 2 s). It finishes at 100 with a final text and
        /// waits one more second before clearing InProgress, about 4 s in total.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            bw.ReportProgress(0, "Adatok betöltése folyamatban");
            bw.ReportProgress(20);
            bw.ReportProgress(0, "Feldolgozás folyamatban...");
            Thread.Sleep(1000);
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(20);
                bw.ReportProgress(i);
            }
            bw.ReportProgress(100, "Kész");
            Thread.Sleep(1000);
            InProgress = false;
            OnPropertyChanged(() => InProgress);
        }

        private void InfoExecute(object o)
        {
            var w = new InfoWindow();
            w.ShowDialog();
        }

        /// <summary>
        /// Checks the stored technical user credentials by requesting an exchange token. The wait
        /// window is closed on both the success and the exception path before any message is shown.
        /// A null response throws when ErrorResponse is read and ends in the catch block.
        /// </summary>
        private void CheckToken(object o)
        {
            var wait = new InprogressWindow();
            wait.Show();
            try
            {
                var response = _navSyrorelManager.GetExchangetoken();
                wait.Close();
                
                if (response.ErrorResponse.IsAnyError)
                {
                    UIHelper.ShowError(response.ErrorResponse);
                }
                else
                {
                    MessageBox.Show("A teszt sikeres, a megadott technikai felhasználó adatok rendben vannak, TOKEN:"+response.ExchToken, "Információ", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            catch (Exception e)
            {
                wait.Close();
                UIHelper.ExceptionHandler(e, "Hiba a teszt közben");
            }
        }

        private void CheckSingle(object o)
        {
            // Only an invoice with a stored transaction id can be queried. Any other case gets the
            // information message in the else branch.
            if (SelectedItem != null && SelectedItem.navtranid != null && !string.IsNullOrEmpty(SelectedItem.navtranid))
            {
                var wait = new InprogressWindow();
                wait.Show();
                try
                {
                    var response = _navSyrorelManager.QueryInvoiceState(SelectedItem.navtranid, SelectedItem.bizfej_id);
                    wait.Close();
                    // The first check shows a request-level error response.
                    if (response != null && response.ErrorResponse.IsAnyError)
                    {
                        UIHelper.ShowError(response.ErrorResponse);
                    }
                    // Invoice-level validation results are shown separately, so both messages can
                    // appear one after the other. Their lists are copied into a new
                    // GeneralErrorResponse that replaces ErrorResponse, so ShowError can display
                    // them in the same form.
                    if (response!=null && (response.IsAnyInvoiceError || response.BusinessValidationMessages.Count>0))
                    {
                        response.ErrorResponse = new GeneralErrorResponse()
                        { TechnicalValidationMessages = response.TechnicalValidationMessages, BusinessValidationMessages = response.BusinessValidationMessages };
                        UIHelper.ShowError(response.ErrorResponse);
                    }
                    // The list is reloaded whether or not errors were shown.
                    ReloadData();

                }
                catch (Exception e)
                {
                    wait.Close();
                    UIHelper.ExceptionHandler(e, "Hiba a státusz lekérdezése közben");
                }
            }
            else
            {
                MessageBox.Show("A tétel még nem volt beküldve, nincs értelme a státuszt lekérdezni", "Információ",
                    MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        private void CheckAll(object o)
        {
            var wait = new InprogressWindow();
            wait.Show();
            try
            {
                // This call returns an error response directly, not wrapped in another object. A
                // non-null result is shown, and the list reloads in either case.
                var response = _navSyrorelManager.QueryAllInvoiceState(1);
                wait.Close();
                if (response!=null)
                {
                    UIHelper.ShowError(response);
                }
                ReloadData();
            }
            catch (Exception e)
            {
                wait.Close();
                UIHelper.ExceptionHandler(e, "Hiba a státusz lekérdezése közben");
            }
        }

        /// <summary>
        /// On failure, Items keeps its previous list and no change is raised. The
        /// ApplicationException clause must come before the general Exception clause, or the code
        /// does not compile.
        /// </summary>
        private void ReloadData()
        {
            try
            {
                Items = _navDataprovider.GetList(1, ShowOkItems);
                OnPropertyChanged(() => Items);
            }
            catch (ApplicationException e)
            {
                UIHelper.ExceptionHandler(e, "Hiba az adatok lekérdezése közben");
            }
            catch (Exception e)
            {
                UIHelper.ExceptionHandler(e, "Hiba az adatok lekérdezése közben: "); ;
            }
        }

        /// <summary>
        /// Only the ErrorResponse flags produce a message here. A null response, or one with an
        /// empty transaction id, goes straight on to the reload.
        /// </summary>
        private void SendInvoiceExecute(object o)
        {
            if (SelectedItem == null)
                return;
            var wait = new InprogressWindow();
            wait.Show();
            try
            {
                var response = _navSyrorelManager.SendInvoice(SelectedItem.bizfej_id);
                wait.Close();
                if (response != null && response.ErrorResponse.IsAnyError)
                {
                    UIHelper.ShowError(response.ErrorResponse);
                }

                ReloadData();
            }
            catch (Exception e)
            {
                wait.Close();
                UIHelper.ExceptionHandler(e, "Hiba történt a küldés közben");
            }
        }
        /// <summary>
        /// Looks up the invoice at NAV by its trimmed invoice number, and a non-empty result is the
        /// transaction id found there. If the stored id is empty or differs, the NAV id overwrites
        /// it. For example, stored null and NAV "X1" means SetTransactionId is called with "X1" and
        /// the list reloads. A matching id changes nothing. A null invoice number throws in Trim
        /// and ends in the exception handler.
        /// </summary>
        private void GetInvoiceTransactionIdExecute(object obj)
        {
            if (SelectedItem == null)
                return;
            try
            {
                var response=_navSyrorelManager.QueryInvoiceData(SelectedItem.bizszam.Trim());
                if (!string.IsNullOrEmpty(response)) // Meg volt találva a nav-nál
                {
                    if (string.IsNullOrEmpty(SelectedItem.navtranid) || response != SelectedItem.navtranid)
                    {
                        _navDataprovider.SetTransactionId(SelectedItem.bizfej_id, response);
                        ReloadData();
                        MessageBox.Show("A számla a NAV-nál már be van küldve, javítottam a tranzakciós azonosítót, mostmár lekérdezheti a státuszt", "Figyelem");
                    }
                    else
                    {
                        MessageBox.Show("A számla a NAV-nál ezzel a Tranzakciós kóddal szerepel, nincs teendőnk", "Figyelem");
                    }
                }
                else
                {
                    MessageBox.Show("A számla a NAV-nál nem található beküldve", "Figyelem");
                }
            }
            catch (Exception e)
            {
                UIHelper.ExceptionHandler(e, "Hiba a tranzakciós azonosító lekérdezése közben");
            }
        }
    }
}
