/*
 * Groups t_biztet items with bizonylat number strings; both lists stay null until they are
 * assigned.
 */
using Zenrira.Data.Model;
using System.Collections.Generic;

namespace Zenrira.Dataproviders.Dtos
{
    public class KapcsolodoBizonylatInformacio
    {
        public List<t_biztet> tetelek {  get; set; }
        public List<string> bizonylatszamok {  get; set; }
    }
}
