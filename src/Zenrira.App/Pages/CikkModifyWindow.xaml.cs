/*
 * Item edit window that builds its own CikkModifyViewModel from the given id and data provider and
 * passes itself in, rather than receiving a view model. That view model becomes the data context
 * before the XAML loads.
 */
using Laky.Core.Wpf.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.ViewModels;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for CikkModifyWindow.xaml
    /// </summary>
    public partial class CikkModifyWindow : Window
    {
        public CikkModifyWindow(int CikkId, ICikkDataprovider CikkDataprovider)
        {
            this.DataContext = new CikkModifyViewModel(this, CikkDataprovider, CikkId);
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }
    }
}
