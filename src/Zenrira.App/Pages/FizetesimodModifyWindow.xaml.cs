/*
 * Edit window that creates its own FizetesimodModifyViewModel from the id and data provider,
 * passing itself in. It sets that view model as the data context before loading the XAML.
 */
using Laky.Core.Wpf.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.ViewModels;
using Zenrira.Dataproviders;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for FizetesimodModifyWindow.xaml
    /// </summary>
    public partial class FizetesimodModifyWindow : Window
    {
        public FizetesimodModifyWindow(int id, IFizmodDataprovider fizmodDataprovider)
        {
            this.DataContext = new FizetesimodModifyViewModel(this, fizmodDataprovider, id);
            InitializeComponent();
        }
    }
}
