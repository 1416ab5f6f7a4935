/*
 * Filter set for searching bizonylat records; the nullable dates, ids and payment type can be left
 * unset, and a null check tells that apart from a zero or a default date.
 */
using System;
using Zenrira.Data.Model;

namespace Zenrira.Bll.Dto
{
    public class BizonylatSearchParam
    {
        public string searchtext { get; set; }
        public DateTime? datum1 { get; set; }
        public DateTime? datum2 { get; set; }
        public int? partnerid { get; set; }
        public int? fizetesimod_id { get; set; }
        public FizetesimodTipus? fizetesimod_tipus { get; set; }
        public bool showall { get; set; }
        public bool csakalajertakat { get; set; }
        public string biztipus { get; set; }
    }
}
