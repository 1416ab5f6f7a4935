/*
 * Gathers one record's dates, identifiers, address parts, three decimal totals and a payment code
 * into public fields, all set once by the single constructor. Nothing is computed or checked: the
 * totals are stored exactly as passed, and only the payment code is derived, from the tipus of the
 * given t_fizetesimod.
 */
using System;
using Zenrira.Data.Model;

namespace Syrorel.Navexp
{
   public class bizonylat_fej
    {
        public int bizonylat_id;
        public DateTime kelt;
        public DateTime fizhat;
        public DateTime teljdatum;
        public string szamlaszam;
        public int PartnerId;
        public string PartnerNev;
        public string irsz;
        public string telepules;
        public string kozterulet_jellege;
        public string kozterulet_nev;
        public string hazszam;
        public string kerulet;
        public string szint;
        public string epulet;
        public string lepcsohaz;
        public string ajto;
        public decimal netto_ertek;
        public decimal afa_ertek;
        public decimal brutto_ertek;
        public string adoszam;
        public string fizmodtipusnev;

        /// <summary>
        /// Parameter order differs from field order, so callers must pass _teljdatum before _fizhat
        /// and _kozterulet_neve before _kozterulet_jellege; swapping these same-typed arguments
        /// still compiles but stores values in the wrong fields.
        /// </summary>
        public bizonylat_fej(int id, DateTime _kelt, DateTime _teljdatum, DateTime _fizhat, string _szamlaszam, int pid, string partnerNev, string _adoszam, string _irsz, string _telepules, string _kozterulet_neve, string _kozterulet_jellege, string _hazszam, string _kerulet, string _lepcsohaz, string _epulet, string _szint, string _ajto, decimal nettoErtek, decimal afaErtek, decimal bruttoErtek, t_fizetesimod fizetesimod)
        {
            bizonylat_id=id;
            kelt=_kelt;
            fizhat=_fizhat;
            teljdatum=_teljdatum;
            szamlaszam=_szamlaszam;
            PartnerNev = partnerNev;
            adoszam=_adoszam;
            hazszam=_hazszam;
            kerulet=_kerulet;
            PartnerId=pid;
            kozterulet_nev=_kozterulet_neve;
            kozterulet_jellege=_kozterulet_jellege;
            irsz=_irsz;
            telepules=_telepules;
            ajto=_ajto;
            lepcsohaz=_lepcsohaz;
            epulet=_epulet;
            szint=_szint;
            netto_ertek=nettoErtek;
            afa_ertek=afaErtek;
            brutto_ertek=bruttoErtek;

            // A null fizetesimod, or a tipus other than the three cases below, leaves
            // fizmodtipusnev null, since the switch has no default branch.
            if (fizetesimod != null)
            {
                switch (fizetesimod.tipus)
                {
                    case FizetesimodTipus.Keszpenzes:
                        fizmodtipusnev = "KP";
                        break;
                    case FizetesimodTipus.Atutalasos:
                        fizmodtipusnev = "AT";
                        break;
                    case FizetesimodTipus.Bankkartya:
                        fizmodtipusnev = "BK";
                        break;
                }
            }

        }
    }
}
