/*
 * Parameters holding a document id and an integer osszeg.
 */
namespace Zenrira.Bll.Dto
{
    public class BizonylatKiegyenlitesParam
    {

        public int bizonylatid { get; set; }
        public int osszeg { get; set; }
    }
}
