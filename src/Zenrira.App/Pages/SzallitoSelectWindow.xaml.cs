/*
 * Selection dialog over its view model's BizonylatList. The caller sets PartnerId, shows the
 * dialog, and after it closes reads the ids of the rows marked isselected. The window closes when
 * the view model raises SelectionDone.
 */
using Zenrira.App.ViewModels;
using Zenrira.Dataproviders.Dtos;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for SzallitoSelectWindow.xaml
    /// </summary>
    public partial class SzallitoSelectWindow : Window
    {
        private readonly SzallitoSelectViewModel _viewModel;

        public int SelectedBizonylatId { get; set; }
        private int _partnerId;
        public int PartnerId
        {
            get
            {
                return _partnerId;
            }
            set
            {
                // The value is kept locally and forwarded to the view model, so a PartnerId set
                // after construction still reaches the view model before ShowDialog.
                _partnerId = value;
                _viewModel.PartnerId = value;
            }
        }

        public SzallitoSelectWindow(SzallitoSelectViewModel szallitoSelectViewModel)
        {
            _viewModel = szallitoSelectViewModel;
            DataContext = _viewModel;
            _viewModel.SelectionDone += _viewModel_SelectionDone;
            // At this point _partnerId still holds its default of 0, so the view model starts with
            // 0 until the PartnerId setter runs.
            _viewModel.PartnerId = PartnerId; // <= Így biztosítjuk, hogy a szállítólevelek beolvasásakor a partner id ki legyen töltve.
            InitializeComponent(); // <= a partnerId-nak az InitializeComponent előtt ki kell lennie töltve.
        }

        public List<int> GetSelectedBizonylatIds()
        {
            // Rows that are not marked are skipped, and an empty list comes back when nothing is
            // selected.
            return _viewModel.BizonylatList
                             .Where(b => b.isselected)
                             .Select(b => b.bizfej_id)
                             .ToList();
        }

        private void _viewModel_SelectionDone(object? sender, int e)
        {
            this.Close();
        }
    }
}
