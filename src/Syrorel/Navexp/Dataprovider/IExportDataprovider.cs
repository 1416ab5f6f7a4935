namespace Syrorel.Navexp.Dataprovider
{
    /// <summary>
    /// Reads the invoices of the NAV XML export.
    /// </summary>
    public interface IExportDataprovider
    {
        List<bizonylat_fej> GetSzamlak(screen_filter filter);
        List<bizonylat_tetel> GetTetelek(List<int> bizfejIds);
    }
}
