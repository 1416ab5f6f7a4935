/*
 * Window for editing one document through BizonylatModifyViewModel. Callers either set
 * NewBizonylatTipus to start a document of a given type or set ItemID to load an existing one. Key
 * presses and grid double-clicks become view model commands, and the window closes itself when the
 * view model raises WindowCanBeClosed.
 */
using Laky.Core.Wpf.Wpf;
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.Helpers;
using Zenrira.App.ViewModels;
using Zenrira.Dataproviders;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for BizonylatModifyWindow.xaml
    /// </summary>
    public partial class BizonylatModifyWindow : Window, IHasItemID
    {
        public readonly BizonylatModifyViewModel _viewModel;
        private int _itemID;
        /// <summary>
        /// Write-only: each assignment goes straight to SetNewBizonylat, and nothing is kept here.
        /// </summary>
        public string NewBizonylatTipus
        {
            set
            {
                _viewModel.SetNewBizonylat(value);
            }
        }
        public int ItemID
        {
            get => _itemID;
            // A value of zero or below is only stored. A positive id, for example 42, also
            // triggers LoadBizonylat(42).
            set
            {
                _itemID = value;
                if (ItemID > 0)
                {
                    _viewModel.LoadBizonylat(ItemID);
                }
            }
        }
        public BizonylatModifyWindow(BizonylatModifyViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            _viewModel = viewModel;
            _viewModel.WindowCanBeClosed += _viewModel_WindowCanBeClosed;
        }

        private void _viewModel_WindowCanBeClosed(object? sender, EventArgs e)
        {
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Key.Add is the plus key on the numeric keypad.
            if (e.Key == Key.Add)
            {
                _viewModel.AddCikkCommand.Execute(null);
            }

            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey, so
            // this matches either F3 or Alt+P.
            if (e.Key == Key.F3 || (e.Key == Key.System && e.SystemKey == Key.P))
            {
                _viewModel.SelectPartnerCommand.Execute(null);
            }
        }




        private void tetelGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            _viewModel.TetelModifyCommand.Execute(null);
        }
    }
}
