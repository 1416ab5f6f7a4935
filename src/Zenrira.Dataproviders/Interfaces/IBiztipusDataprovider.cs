/*
 * Declares the lookup of one t_biztipus by cegid and syscode, and a per-cegid listing as a
 * string-to-string dictionary.
 */
using Zenrira.Core.Models;
using Zenrira.Data.Model;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface IBiztipusDataprovider : IBaseDataprovider
    {
        t_biztipus Get(int cegid,string syscode);
        Dictionary<string,string> List(int cegid);
    }
}
