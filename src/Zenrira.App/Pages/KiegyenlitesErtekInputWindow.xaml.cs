/*
 * Simple modal input dialog bound to itself; the caller reads its value property after ShowDialog
 * returns true.
 */
using System.Windows;
namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for KiegyenlitesErtekInputWindow.xaml
    /// </summary>
    public partial class KiegyenlitesErtekInputWindow : Window
    {
        public decimal ertek { get; set; }

        public KiegyenlitesErtekInputWindow()
        {
            DataContext = this;
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult makes ShowDialog return true, and it is only allowed when the
            // window was opened with ShowDialog.
            DialogResult = true;
            this.Close();
        }
    }
}
