/*
 * Code-behind for a user control that only loads its XAML layout and adds no state or behavior of
 * its own.
 */
using Zenrira.App.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Zenrira.App.Components
{
    /// <summary>
    /// Interaction logic for Afareszletezo.xaml
    /// </summary>  
    public partial class Afareszletezo : UserControl
    {
        public Afareszletezo()
        {
            InitializeComponent();
        }
    }
}
