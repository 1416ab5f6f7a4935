namespace Syrorel.Navexp.Dataprovider
{
    /// <summary>
    /// Reads the invoices of the NAV XML export.
    /// </summary>
    public interface IExportDataprovider
    {
    }
}
