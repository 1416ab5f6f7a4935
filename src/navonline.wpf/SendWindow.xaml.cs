/*
 * Sends one invoice, identified by ID, when the window loads and reports the outcome in message
 * boxes. The Loaded handler queues sendInvoice on the dispatcher, so the send runs after that
 * handler returns, still on the UI thread. Callers must set ID before showing the window. Every
 * path ends by switching the status text to finished and closing the window: a success, an error
 * response, a missing transaction id, or an exception.
 */
using System;
using System.Threading;
using System.Windows;
using Zenrira.Nav.Syrorel.Managers;

namespace navonline.wpf;

public partial class SendWindow
{
    public int ID { get; set; }
    public string TranID { get; set; }
 
    // A szerviz interface, a szerviz kihívása során ezt adjuk vissza
    private readonly INavSyrorelManager _navSyrorelManager;

    public SendWindow(INavSyrorelManager navSyrorelManager)

    {
        InitializeComponent();
        _navSyrorelManager=navSyrorelManager;

    }

    private void sendInvoice()
    {
        // This code runs on the UI thread, so this pause and the send call below freeze the window
        // until they return.
        Thread.Sleep(500);
        try
        {
            var response=_navSyrorelManager.SendInvoice(ID);
            // The null check comes first so that ErrorResponse is never read on a null response. A
            // response without errors but with an empty transaction id still counts as a failure.
            if (response == null || response.ErrorResponse.IsAnyError || string.IsNullOrEmpty(response.TransactionID))
            {
                MessageBox.Show("A beküldés sikertelen, nem kaptunk tranzakció ID-t vissza", "Figyelem", MessageBoxButton.OK, MessageBoxImage.Error);
                // The detailed error window opens only when error details exist. A null response
                // or an empty transaction id gets a separate warning instead.
                if (response != null && response.ErrorResponse.IsAnyError)
                {
                    var showErrorWindow = new ShowErrorWindow();
                    showErrorWindow.SetData(response.ErrorResponse);
                    showErrorWindow.ShowDialog();
                    Done();
                    Close();
                }
                else
                {
                    MessageBox.Show("Nem kaptunk visszatérési értéket, lehet nem lehet mégegyszer elküldeni", "Figyelem", MessageBoxButton.OK, MessageBoxImage.Warning);
                    Close();
                    Done();
                }
            }
            else
            {
                MessageBox.Show("A beküldés megtörtént a Tranzakció ID:" + response.TransactionID+ ", NE FELEDKEZZEN MEG a visszajelzés ellenörzéséről! Bezárhatja az ablakot", "Figyelem", MessageBoxButton.OK, MessageBoxImage.Information);
                Done();
                Close();
            }
        }
        catch (Exception e)
        {
            MessageBox.Show("A beküldés sikertelen, kérem a NAV Onlineszámla vezérlőpultról próbálja meg később beküldeni", "Figyelem", MessageBoxButton.OK, MessageBoxImage.Error);
            Done();
            Close();
        }
    }

    /// <summary>
    /// Hides the in-progress text and shows the finished text in its place.
    /// </summary>
    private void Done()
    {
        txtFolyamatban.Visibility=Visibility.Hidden;
        txtkesz.Visibility=Visibility.Visible;
    }

    private void SendWindow_OnLoaded(object sender, RoutedEventArgs e)
    {
        Dispatcher.BeginInvoke(() => sendInvoice());
    }
}
