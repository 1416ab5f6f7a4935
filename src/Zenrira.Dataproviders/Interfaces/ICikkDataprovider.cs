/*
 * Declares CikkDto listing, reading, saving and deleting, all scoped by cegid. The nullable return
 * of SearchBarcode allows for a barcode with no match.
 */
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface ICikkDataprovider : IBaseDataprovider
    {
        List<CikkListDto> GetList(int cegid, CikkSearchParam searchParam);
        CikkDto GetByPk(int cegid, int id);
        int Save(int cegid, CikkDto item);
        bool Delete(int cegid, int id);
        BarcodeSearchResult? SearchBarcode(int cegid, string barcode);
    }
}
