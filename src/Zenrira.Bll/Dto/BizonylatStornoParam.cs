/*
 * Names the document to reverse and the date BizonylatStorno gives the reversal.
 */
namespace Zenrira.Bll.Dto
{
    public class BizonylatStornoParam
    {
        public int bizonylatid { get; set; }
        public DateTime datum { get; set; }
    }
}
