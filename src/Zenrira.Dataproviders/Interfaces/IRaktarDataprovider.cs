/*
 * Declares cegid-scoped access to RaktarDto records: list, fetch by id, create returning an int,
 * and update or delete reporting a bool.
 */
using System.Collections.Generic;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface IRaktarDataprovider : IBaseDataprovider
    {
        IEnumerable<RaktarDto> GetAll(int cegId);
        RaktarDto GetById(int cegid, int id);
        int Create(int cegid, RaktarDto raktarDto);
        bool Update(int cegid, RaktarDto raktarDto);
        bool Delete(int cegid, int id);
    }
}
