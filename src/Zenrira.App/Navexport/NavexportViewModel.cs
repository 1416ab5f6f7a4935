/*
 * Runs the NAV XML export. The constructor presets the filter to company 1 and the current
 * calendar year, with date filtering and the partner check on, and ExportCommand calls Export.
 * Export reads the company's settings, the invoice headers matching Filter and their lines, and
 * builds an ExportViewModel from them. If the partner check finds partners with an incomplete NAV
 * address, it shows them and stops; otherwise it generates the XML, optionally removes empty
 * elements, and writes the file only if the user confirms the save dialog.
 */
using Laky.Core.Wpf.Wpf;
using Microsoft.Win32;
using Syrorel.Navexp;
using Syrorel.Navexp.Dataprovider;
using Syrorel.Navexp.Exporter;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Zenrira.Bll.Interfaces;

namespace syrorel_nav_export.ViewModels
{
    /// <summary>
    /// The NAV XML export window's view model: the selection, and the export of the selected
    /// invoices of company 1 into a file the user picks.
    /// </summary>
    public class NavexportViewModel : ViewModelBase
    {
        private readonly ISystemprefManager _systemprefManager;
        private readonly IExportDataprovider _exportDataprovider;

        public screen_filter Filter { get; set; }
        public ICommand ExportCommand { get; private set; }

        public NavexportViewModel(ISystemprefManager systemprefManager, IExportDataprovider exportDataprovider)
        {
            _systemprefManager = systemprefManager;
            _exportDataprovider = exportDataprovider;
            int ev = DateTime.Today.Year;
            Filter = new screen_filter
            {
                ceg_id = 1,
                DateFilterActiv = true,
                StartDate = new DateTime(ev, 1, 1),
                EndDate = new DateTime(ev, 12, 31),
                PartnerCheck = true
            };
            ExportCommand = new RelayCommand(o => Export());
        }

        private void Export()
        {
            var systempref = _systemprefManager.Get(Filter.ceg_id);
            var fejek = _exportDataprovider.GetSzamlak(Filter);
            // Lines are fetched by the ids of the headers just read, so they belong exactly to the
            // invoices being exported.
            var tetelek = _exportDataprovider.GetTetelek(fejek.Select(f => f.bizonylat_id).ToList());
            // The dates are always passed; the invoice-number bounds are passed only when date
            // filtering is off, and as null otherwise.
            var evm = Filter.DateFilterActiv
                ? new ExportViewModel(systempref, Filter.StartDate, Filter.EndDate, null, null, fejek, tetelek)
                : new ExportViewModel(systempref, Filter.StartDate, Filter.EndDate, Filter.StartSzlaSzam, Filter.EndSzlaSzam, fejek, tetelek);

            if (Filter.PartnerCheck)
            {
                var hianyos = evm.CheckAddress();
                if (hianyos.Any())
                {
                    MessageBox.Show("Hiányos NAV cím az alábbi partnereknél:\n" + string.Join("\n", hianyos.Select(p => p.PartnerNev)), "Figyelem", MessageBoxButton.OK);
                    return;
                }
            }

            var doc = XDocument.Parse(XMLGenerator.GenerateXML(evm));
            if (Filter.RemoveEmptyNodes)
            {
                // Removing an empty element can leave its parent empty, so repeat until none is left.
                while (doc.Descendants().Any(e => !e.HasElements && e.Value == ""))
                {
                    // This matches elements with no child and no text, whether or not they have
                    // attributes; whitespace-only text is kept. For <a><b/></a> the first pass
                    // removes b and the second removes a.
                    doc.Descendants().Where(e => !e.HasElements && e.Value == "").Remove();
                }
            }

            var dialog = new SaveFileDialog { Filter = "XML fájl|*.xml", FileName = "szamlak.xml" };
            if (dialog.ShowDialog() == true)
            {
                // XDocument.ToString leaves out the declaration, so it is prepended;
                // UTF8Encoding(false) writes no byte order mark.
                File.WriteAllText(dialog.FileName, doc.Declaration + Environment.NewLine + doc, new UTF8Encoding(false));
                MessageBox.Show(evm.SzamlaDarabszam + " számla exportálva.", "NAV export", MessageBoxButton.OK);
            }
        }
    }
}
