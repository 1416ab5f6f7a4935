/*
 * Contract for picking an item price by code and for listing those codes.
 */
using Zenrira.Bll.Dto;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Bll.Interfaces
{
    public interface IArManager
    {
        decimal GetAktualisAr(int ceg_id, string arkod, CikkDto cikk);
        List<ArnevDto> GetArnevek(int cegid);
    }
}
