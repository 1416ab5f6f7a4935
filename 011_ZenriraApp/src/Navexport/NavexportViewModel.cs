using Laky.Core.Wpf.Wpf;
using Syrorel.Navexp.Dataprovider;
using Zenrira.Bll.Interfaces;

namespace syrorel_nav_export.ViewModels
{
    /// <summary>
    /// The NAV XML export window's view model.
    /// </summary>
    public class NavexportViewModel : ViewModelBase
    {
        private readonly ISystemprefManager _systemprefManager;
        private readonly IExportDataprovider _exportDataprovider;

        public NavexportViewModel(ISystemprefManager systemprefManager, IExportDataprovider exportDataprovider)
        {
            _systemprefManager = systemprefManager;
            _exportDataprovider = exportDataprovider;
        }
    }
}
