/*
 * Edit window whose view model is created here from the partner id and the data providers, with
 * the window itself passed in so the view model can act on it.
 */
using Zenrira.App.ViewModels;
using Zenrira.Bll.Interfaces;
using Zenrira.Dataproviders.Interfaces;
using System.Windows;
using System.Windows.Input;

namespace Zenrira.App.Pages
{
    /// <summary>
    /// Interaction logic for PartnerEditWindow.xaml
    /// </summary> 
    public partial class PartnerEditWindow : Window
    {
        public PartnerEditWindow(int partnerId, IPartnerDataprovider partnerDataprovider, IFizmodDataprovider fizmodDataprovider, IArManager arManager)
        {
            // The view model is set as DataContext before InitializeComponent, so XAML bindings
            // resolve against it as soon as they are created.
            DataContext = new PartnerModifyViewModel(this, partnerDataprovider, fizmodDataprovider, arManager, partnerId);
            InitializeComponent();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
