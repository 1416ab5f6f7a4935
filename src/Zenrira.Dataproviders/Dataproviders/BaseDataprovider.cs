/*
 * Empty base implementation of IBaseDataprovider, with no state or members.
 */
using Zenrira.Dataproviders.Interfaces;

namespace Zenrira.Dataproviders.Dataproviders
{
    public class BaseDataprovider : IBaseDataprovider
    {
        public BaseDataprovider() 
        {
        }

    }
}
