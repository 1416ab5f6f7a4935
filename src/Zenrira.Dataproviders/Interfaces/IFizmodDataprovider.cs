/*
 * Declares reads and a save of t_fizetesimod rows scoped by cegid, plus a FizetesTipusok property
 * that exposes ItemWithName entries.
 */
using System.Collections.Generic;
using Zenrira.Data.Model;
using Zenrira.Dataproviders.Dtos;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface IFizmodDataprovider : IBaseDataprovider
    {
        List<t_fizetesimod> GetAll(int cegId);
        t_fizetesimod GetById(int cegid, int id);
        bool Save(int cegid, t_fizetesimod fizmod);
        List<ItemWithName> FizetesTipusok { get; }

    }
}
