/*
 * SzallitoSzamlazas takes the ids returned by the window service's SzallitolevelKereses. If there
 * are any, it resolves a BizonylatModifyWindow from the service provider, sets it up as a new
 * document of type "KISZ2SZLA" with the first id as its source document, and shows it modally.
 */
using Microsoft.Extensions.DependencyInjection;
using Zenrira.App.Pages;
using Zenrira.App.ViewModels;
using Zenrira.Document;

namespace Zenrira.App.Services
{
    public class UIService : IUIService
    {
        private readonly Zenrira.App.Helpers.IWindowService _windowService;
        private readonly IServiceProvider _serviceProvider;

        public UIService(Zenrira.App.Helpers.IWindowService windowService, IServiceProvider serviceProvider)
        {
            this._windowService = windowService;
            this._serviceProvider = serviceProvider;
        }


        public void SzallitoSzamlazas()
        {
            var bizonylatIds = _windowService.SzallitolevelKereses();
            if (bizonylatIds.Any())
            {
                var modifyWindow = _serviceProvider.GetService<BizonylatModifyWindow>();
                modifyWindow.NewBizonylatTipus = "KISZ2SZLA";
                // Zero is stored without loading anything, because the window loads only for ids
                // above zero, so the dialog starts as a new document.
                modifyWindow.ItemID = 0;
                modifyWindow._viewModel.SetForrasBizonylat(bizonylatIds.FirstOrDefault());
                modifyWindow.ShowDialog();
            }
        }


    }
}
