using Zenrira.Data.Model;

namespace Syrorel.Navexp.Dataprovider
{
    public class ExportDataprovider : IExportDataprovider
    {
        private readonly SyrorelContext _context;

        public ExportDataprovider(SyrorelContext context)
        {
            _context = context;
        }
    }
}
