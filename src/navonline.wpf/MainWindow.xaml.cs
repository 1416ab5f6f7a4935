/*
 * Hosts the main view. The constructor takes its view model from the container and binds it as
 * DataContext, and that view model drives what the window shows. It also wires a BackgroundWorker
 * whose work loop, once run, reports 200 progress steps, one every 50 ms, about ten seconds in
 * all.
 */
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using navonline.wpf.Viewmodels;

namespace navonline.wpf;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
    private BackgroundWorker bw1 = new BackgroundWorker();
    public MainWindow(MainWindowViewModel mainWindowViewModel)
    {
        InitializeComponent();
        DataContext = mainWindowViewModel;
        bw1.ProgressChanged += Bw1_ProgressChanged;
        bw1.DoWork += Bw1_DoWork;
        // ReportProgress throws InvalidOperationException unless this is true.
        bw1.WorkerReportsProgress = true;
    }

    private void Bw1_DoWork(object? sender, DoWorkEventArgs e)
    {
        start();
    }

    private void Bw1_ProgressChanged(object? sender, ProgressChangedEventArgs e)
    {
       
    }

    private void Control_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
       
    }

    void start()
    {
        for (int i = 0; i < 200; i++)
        {
            bw1.ReportProgress(i, "kokoko:" + i.ToString());
            // DoWork runs on a pool thread, so this pause does not block the UI.
            Thread.Sleep(50);
        }
    }
}
