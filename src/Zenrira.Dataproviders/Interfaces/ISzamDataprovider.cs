/*
 * Declares getting a t_szam by syscode, saving one, and listing them, with no cegid parameter.
 */
using System.Collections.Generic;
using Zenrira.Data.Model;

namespace Zenrira.Dataproviders.Interfaces
{
    public interface ISzamDataprovider
    {
        t_szam Get(string syscode);
        void Save(t_szam item);
        List<t_szam> List();
    }
}
