/*
 * Declares a single lookup returning the t_systempref entities for a given cegid.
 */
using System.Collections.Generic;
using Zenrira.Data.Model;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface ISystemprefDataprovider
    {
        List<t_systempref> GetAll(int cegid);
    }
}
