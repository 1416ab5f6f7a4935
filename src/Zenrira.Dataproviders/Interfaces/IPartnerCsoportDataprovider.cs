/*
 * Declares create, read, update and delete calls for t_partnercsoport rows, and every call takes a
 * cegid, so rows are addressed within one ceg.
 */
using System.Collections.Generic;
using Zenrira.Data.Model;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface IPartnerCsoportDataprovider : IBaseDataprovider
    {
        int Create(int cegid, t_partnercsoport partnercsoport);
        bool Delete(int cegid, int id);
        IEnumerable<t_partnercsoport> GetAll(int cegId);
        t_partnercsoport GetById(int cegid, int id);
        bool Update(int cegid, t_partnercsoport partnercsoport);
    }
}
