/*
 * Declares t_keszlet lookups by cikkid and raktar, with or without cegid, and a KeszletDto listing
 * per cegid. Also declares t_keszletegyedi lookups by cikkid, or by cikkid, raktar and gyariszam.
 */
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface IKeszletDataprovider : IBaseDataprovider
    {
        t_keszlet Get(int cegid,int cikkid, int raktar);
        t_keszlet Get(int cikkid, int raktar);
        IEnumerable<KeszletDto> Get(int cegid);
        t_keszletegyedi GetEgyedi(int cikkid, int raktar, string gyariszam);
        IEnumerable<t_keszletegyedi> GetEgyedi(int cikkid);
    }
}
