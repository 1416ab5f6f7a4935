using Zenrira.App.ViewModels;
using Zenrira.Dataproviders.Dtos;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for SzallitoSelectBigWindow.xaml
    /// </summary>
    public partial class SzallitoSelectBigWindow : Window
    {
        private readonly SzallitoSelectBigViewModel _viewModel;  
        public int SelectedBizonylatId { get; set; }
        /// <summary>
        /// The setter forwards to the view model and reloads its list, so a PartnerId set after
        /// construction still arrives before ShowDialog.
        /// </summary>
        public int PartnerId
        {
            get { return _viewModel.PartnerId; }
            set
            {
                _viewModel.PartnerId = value;
                _viewModel.SearchCommand.Execute(null);
            }
        }

        public SzallitoSelectBigWindow(SzallitoSelectBigViewModel szallitoSelectViewModel)
        {
            _viewModel = szallitoSelectViewModel;
            DataContext = _viewModel;
            _viewModel.SelectionDone += _viewModel_SelectionDone;
            _viewModel.PartnerId = PartnerId; // <= Így biztosítjuk, hogy a szállítólevelek beolvasásakor a partner id ki legyen töltve.
            InitializeComponent(); // <= a partnerId-nak az InitializeComponent előtt ki kell lennie töltve.
        }

        /// <summary>
        /// Ids of every checked row, in list order. They are read from the checkboxes however the
        /// window was closed, and the list is empty if nothing is checked.
        /// </summary>
        public List<int> GetSelectedBizonylatIds()
        {
            return _viewModel.BizonylatList
                             .Where(b => b.isselected)
                             .Select(b => b.bizfej_id)
                             .ToList();
        }

        private void _viewModel_SelectionDone(object? sender, int e)
        {
            this.Close();
        }

        /// <summary>
        /// Double-click runs DoneCommand with true as its parameter. The window closes only once
        /// the view model raises SelectionDone.
        /// </summary>
        private void ListView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            _viewModel.DoneCommand.Execute(true);
        }
    }
}
