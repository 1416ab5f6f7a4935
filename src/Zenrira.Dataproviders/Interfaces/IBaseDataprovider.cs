namespace Zenrira.Dataproviders.Interfaces
{
    /// <summary>
    /// Marker for the data providers; it has no members.
    /// </summary>
    public interface IBaseDataprovider
    {
    }
}
