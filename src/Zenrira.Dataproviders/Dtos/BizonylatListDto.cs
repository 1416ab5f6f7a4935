/*
 * Row shape for bizonylat lists, with two computed read-only members derived from the stored
 * fields.
 */
using System;

namespace Zenrira.Dataproviders.Dtos
{
    public class BizonylatListDto
    {
        public bool isselected { get; set; }
        public int bizfej_id { get; set; }
        public string biztipus { get; set; }
        public string bizszam { get; set; }
        public DateTime kelt { get; set; }
        public DateTime? teljdatum { get; set; }
        public DateTime? fizhat { get; set; }
        public DateTime? kiegyen { get; set; }
        public int partner_id { get; set; }
        public string partner_nev {  get; set; }
        public string varos { get; set; }
        public string utca { get; set; }        
        public decimal nettoertek { get; set; }
        public decimal afaertek { get; set; } 
        public decimal bruttoertek { get; set; }       
        public decimal fizetendo { get; set; }       
        public decimal kiegyenlitve { get; set; }
        public string fizetesimod_nev {  get; set; }
        public string megjegyzes {  get; set; }
        /// <summary>
        /// True whenever kiegyen holds a date, whatever the kiegyenlitve amount is.
        /// </summary>
        public bool iskiegyenlitve => kiegyen.HasValue;
        /// <summary>
        /// Null parts become empty and each part is trimmed, but the space is always added: varos "
        /// A " with utca null gives "A ", and both null give " ".
        /// </summary>
        public string partner_cim { get { return (varos ?? "").Trim() + " " + (utca ?? "").Trim(); } }
    }
}
