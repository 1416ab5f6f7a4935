/*
 * Opens the application's windows. Each method resolves its window from the dependency-injection
 * container, fills in the window's input properties, shows it, and for selection dialogs reads the
 * result back. ShowDialog blocks until the window closes, so any property read after it returns
 * holds the state the user left. The print preview is the exception: its dialog is constructed
 * directly around the document that the print manager produces.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.Pages;
using Zenrira.Document.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Zenrira.App.Helpers
{
    public class WindowService : IWindowService
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IPrintManager _printManager;

        public WindowService(IServiceProvider serviceProvider, IPrintManager printManager)
        {
            _serviceProvider = serviceProvider;
            _printManager = printManager;
        }

        public void ShowWindow<T>() where T : System.Windows.Window
        {
            // GetService returns null when T is not registered, so every window type opened here
            // must be registered in the container.
            T window = _serviceProvider.GetService<T>();
            window.Show();
        }

        public void ShowDialog<T>() where T : System.Windows.Window
        {
            T window = _serviceProvider.GetService<T>();
            window.ShowDialog();
        }

        public void ShowEditDialog<T>(int id) where T : System.Windows.Window, IHasItemID
        {
            T window = _serviceProvider.GetService<T>();
            // ItemID is set before ShowDialog, so the value is already in place while the window
            // is shown.
            window.ItemID = id;
            window.ShowDialog();
        }

        public void ShowNewBizonylatDialog(string biztip)
        {
            BizonylatModifyWindow window = _serviceProvider.GetService<BizonylatModifyWindow>();
            window.NewBizonylatTipus = biztip;
            // ItemID is forced to 0 and the type string is set before the dialog opens, whereas
            // ShowEditDialog passes an id supplied by the caller.
            window.ItemID = 0;
            window.ShowDialog();
        }

        public List<int> SelectSzallitolevel(int cegid, int partnerid)
        {
            SzallitoSelectWindow window = _serviceProvider.GetService<SzallitoSelectWindow>();
            // Setting PartnerId forwards it to the window's view model before the dialog is shown.
            window.PartnerId = partnerid;
            window.ShowDialog();

            // Returns the ids of the list rows marked as selected when the dialog closed, or an
            // empty list if none were.
            return window.GetSelectedBizonylatIds();
        }

        public List<int> SzallitolevelKereses()
        {
            SzallitoSelectBigWindow window = _serviceProvider.GetService<SzallitoSelectBigWindow>();
            window.ShowDialog();

            return window.GetSelectedBizonylatIds();
        }

        public void ShowBizonylatPrintPreview(int cegid, int bizonylatid)
        {
            var xpsDocument = _printManager.CreateInvoice(cegid, bizonylatid);
            var previewWindow = new PrintPreviewDialog(xpsDocument);
            previewWindow.ShowDialog();
        }

        public void ShowArkarbantartoList(int cegid, int bizonylatid)
        {
            ArkarbantartoListWindow window = _serviceProvider.GetService<ArkarbantartoListWindow>();
            window.SetBizonylatId(cegid, bizonylatid);
            window.ShowDialog();
        }

        public void ShowArkarbantarto (int cegid, int cikkid)
        {
            ArkarbantartoWindow window = _serviceProvider.GetService<ArkarbantartoWindow>();
            window.SetCikkId(cegid, cikkid);
            window.ShowDialog();
        }

        public int SelectBizonylat()
        {
            BizonylatSelectWindow window = _serviceProvider.GetService<BizonylatSelectWindow>();
            window.ShowDialog();

            // Reads the window's SelectedBizonylatId once the dialog has closed.
            return window.SelectedBizonylatId;
        }
        
        public void ShowKeszpenzVissza(int ertek)
        {
            KeszpenzVisszaWindow window = _serviceProvider.GetService<KeszpenzVisszaWindow>();
            window.Fizetendo = ertek;
            window.ShowDialog();
        }

        public string GetNullasAfaIndoklas()
        {
            var win = _serviceProvider.GetService<NullasafaIndoklasWindow>();
            win.ShowDialog();
            // Null if the window closed without its view model raising WindowCanBeClosed.
            return win.Indoklas;
        }
    }
}
