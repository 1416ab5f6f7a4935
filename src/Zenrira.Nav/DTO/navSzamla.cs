/*
 * Plain data holders for one invoice: header fields, line items, buyer and seller, and the buyer
 * VAT-status enum. The only logic is the seller's tax-number slicing.
 */
using System;
using System.Collections.Generic;

namespace Zenrira.Nav.DTO
{
    public class navSzamla
    {
        public navVevo Vevo { get; set; }
        public navElado Elado { get; set; }
        public string Szamlaszam { get; set; }
        public DateTime Kelt { get; set; }
        public List<navTetel> Tetelek { get; set; }
        public DateTime Teljesites { get; set; }
        /// <summary>
        /// Storno and Modosito can both be true. The XML builders then let Modosito decide both the
        /// operation type and the line references.
        /// </summary>
        public bool Storno { get; set; }
        public DateTime EredetiKelt { get; set; }
        public string EredetiSzamlaszam { get; set; }
        public bool Modosito { get; set; }
        /// <summary>
        /// Added to each running line number of a modifying invoice, so with 5 original lines the
        /// new lines reference 6, 7 and so on.
        /// </summary>
        public int EredetiTetelSzam { get; set; }
        /// <summary>
        /// /FORD,AAM,TAM,EAM,KBAET
        /// </summary>
        public string NullasAfaIndoklas { get; set; }
        public string Devizanem { get; set; }
        /// <summary>
        /// Every amount is multiplied by this rate to fill the matching HUF element, so it must be
        /// 1 for an invoice already in HUF.
        /// </summary>
        public decimal Arfolyam { get; set; }

        /// <summary>
        /// Pre-creating the list and both parties lets the XML builders read Tetelek, Vevo and
        /// Elado without null checks.
        /// </summary>
        public navSzamla()
        {
            Tetelek = new List<navTetel>();
            Vevo = new navVevo();
            Elado = new navElado();
        }
    }

    public class navTetel
    {
        public decimal Mennyiseg { get; set; }
        public string Cikknev { get; set; }
        public decimal Egysegar { get; set; }
        public string MEgyseg { get; set; }
        /// <summary>
        /// Whole percent, written out as a fraction (27 becomes 0.27). A value of 0 requires the
        /// invoice's NullasAfaIndoklas, and negative values are left out of the invoice summary.
        /// </summary>
        public int Afa { get; set; }
        /// <summary>
        /// Adattörlő kód
        /// </summary>
        public string atorlokod { get; set; }
    }

    public class navVevo
    {
        public string Nev { get; set; }
        public string Adoszam { get; set; }
        public string Iranyitoszam { get; set; }
        public string Varos { get; set; }
        public string Utca { get; set; }
        public string Bankszamlaszam { get; set; }
        public CustomerVatStatusEnum CustomerVatStatus { get; set; }
    }

    public class navElado
    {
        public string Nev { get; set; }
        public string Adoszam { get; set; }
        public string Iranyitoszam { get; set; }
        public string Varos { get; set; }
        public string Utca { get; set; }
        public string Bankszamlaszam { get; set; }
        /// <summary>
        /// Fixed character positions assume the layout 12345678-2-41, which gives "12345678", "2"
        /// and "41". A value shorter than 13 characters throws ArgumentOutOfRangeException.
        /// </summary>
        public string TaxPayerID { get { return Adoszam.Substring(0, 8); } }
        public string VatCode { get { return Adoszam.Substring(9, 1); } }
        public string CountryCode { get { return Adoszam.Substring(11, 2); } }

    }

    public enum CustomerVatStatusEnum { Domestic, Other, PrivatePerson }
}
