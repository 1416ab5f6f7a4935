/*
 * Declares one Save that takes a t_bizfej, its t_biztet and t_biztetegyedi lists and a list of int
 * ids, and returns an OperationResult.
 */
using Zenrira.Core.Models;
using Zenrira.Data.Model;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface IBizonylatSaveDataprovider : IBaseDataprovider
    {
        OperationResult Save(int cegid, t_bizfej fej, List<t_biztet> tetelek, List<t_biztetegyedi> egyeditetelek, List<int> forrasBizonylatok);
    }
}
