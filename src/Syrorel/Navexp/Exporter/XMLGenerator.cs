/*
 * Turns an ExportViewModel into one XML string. The root szamlak element carries the export date,
 * invoice count, date range and first and last invoice number, followed by one szamla element per
 * Szamla in list order. GenerateXML drives the work and calls CreateSzamla for each invoice, which
 * assembles the header, issuer, buyer, item, optional and summary parts from the helper methods.
 * All of them create nodes on the same XmlDocument so the nodes can be appended to it. Every
 * method is static and keeps no state; the only change made outside the document is filling the
 * model's blank start and end invoice numbers.
 */
using System.Xml;
using ExtensionMethods;
using Syrorel.Navexp.Baseclass;

namespace Syrorel.Navexp.Exporter
{
    public class XMLGenerator
    {
        public static string GenerateXML(ExportViewModel evm)
        {
            // A blank start number falls back to the first invoice's trimmed number, and the end
            // number below falls back to the last. With invoices A1 through A9 and no range given,
            // the root shows A1 and A9. With no invoices both stay as passed in. The values are
            // written into the model, so the caller sees them afterwards.
            if (string.IsNullOrWhiteSpace(evm.StartSzlaSzam) && evm.Szamlak.FirstOrDefault() != null)
            {
                evm.StartSzlaSzam = evm.Szamlak.FirstOrDefault()?.Bizfej.szamlaszam?.Trim();
            }

            if (string.IsNullOrWhiteSpace(evm.EndSzlaSzam) && evm.Szamlak.LastOrDefault() != null)
            {
                evm.EndSzlaSzam = evm.Szamlak.LastOrDefault()?.Bizfej.szamlaszam?.Trim();
            }

            XmlDocument doc = new XmlDocument();
            XmlNode declarationNode = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(declarationNode);
            XmlNode szamlasNode = doc.CreateElement("szamlak");
            doc.AppendChild(szamlasNode);
            
            // Root paraméterek

            XmlElement export_datuma_node = doc.CreateElement("export_datuma");
            export_datuma_node.InnerText = evm.ExportDateTime.ToXML();
            szamlasNode.AppendChild(export_datuma_node);

            XmlElement export_szla_db_node = doc.CreateElement("export_szla_db");
            export_szla_db_node.InnerText = evm.SzamlaDarabszam.ToString();
            szamlasNode.AppendChild(export_szla_db_node);

            XmlElement kezdo_ido_node = doc.CreateElement("kezdo_ido");
            kezdo_ido_node.InnerText = evm.StartDate.ToXML();
            szamlasNode.AppendChild(kezdo_ido_node);

            XmlElement zaro_ido_node = doc.CreateElement("zaro_ido");
            zaro_ido_node.InnerText = evm.EndDate.ToXML();
            szamlasNode.AppendChild(zaro_ido_node);

            XmlElement kezdo_szla_node = doc.CreateElement("kezdo_szla_szam");
            kezdo_szla_node.InnerText = evm.StartSzlaSzam;
            szamlasNode.AppendChild(kezdo_szla_node);

            XmlElement zaro_szla_node = doc.CreateElement("zaro_szla_szam");
            zaro_szla_node.InnerText = evm.EndSzlaSzam;
            szamlasNode.AppendChild(zaro_szla_node);

            foreach (var szamla in evm.Szamlak)
            {
                szamlasNode.AppendChild(CreateSzamla(doc, szamla, evm));
            }

            // The default namespace is spliced into the serialized root tag by text replacement.
            // Child elements carry no xmlns of their own, so they fall into that namespace when
            // the string is parsed again. Only the root's opening tag can match, because InnerText
            // values are escaped and cannot contain a literal tag. Renaming the root element or
            // giving it an attribute would stop the match and leave the output without a
            // namespace.
            return doc.OuterXml.Replace("<szamlak>", "<szamlak xmlns=\"http://schemas.nav.gov.hu/2013/szamla\">");
        }

        /// <summary>
        /// Builds one szamla element, whose children appear in append order: fejlec,
        /// szamlakibocsato, vevo, each item element, nem_kotelezo, then osszesites. Moving an
        /// AppendChild call changes the element order in the output.
        /// </summary>
        private static XmlNode CreateSzamla(XmlDocument doc, Szamla szamla, ExportViewModel evm)
        {
            XmlElement szamlaNode = doc.CreateElement("szamla");

            XmlElement fejlecNode = doc.CreateElement("fejlec");

            XmlElement szlasorszam = doc.CreateElement("szlasorszam");
            szlasorszam.InnerText = szamla.Bizfej.szamlaszam.Trim();
            fejlecNode.AppendChild(szlasorszam);

            XmlElement szlatipus = doc.CreateElement("szlatipus");
            // This is a fixed value written for every invoice and is not taken from the header.
            szlatipus.InnerText = "1";
            fejlecNode.AppendChild(szlatipus);

            XmlElement szladatum = doc.CreateElement("szladatum");
            szladatum.InnerText = szamla.Bizfej.kelt.ToXML();
            fejlecNode.AppendChild(szladatum);

            XmlElement teljdatum = doc.CreateElement("teljdatum");
            teljdatum.InnerText = szamla.Bizfej.teljdatum.ToXML();
            fejlecNode.AppendChild(teljdatum);
            
            szamlaNode.AppendChild(fejlecNode);
            // The issuer block is rebuilt from the same KibocsatoInfo for each invoice, so every
            // szamla carries an identical copy.
            szamlaNode.AppendChild(CreateKibocsato(doc, evm));
            szamlaNode.AppendChild(CreateVevo(doc, szamla.Bizfej));

            foreach (var node in CreateTetelek(doc, szamla))
            {
                szamlaNode.AppendChild(node);
            }

            szamlaNode.AppendChild(CreateNemKotelezoResz(doc, evm, szamla));
            szamlaNode.AppendChild(CreateOsszesito(doc, szamla));

            return szamlaNode;
        }

        /// <summary>
        /// Writes the buyer from the invoice header. The tax number appears only when it is
        /// non-blank, while the name is always written after trimming.
        /// </summary>
        private static XmlNode CreateVevo(XmlDocument doc, bizonylat_fej bizfej)
        {
            XmlElement vevoNode = doc.CreateElement("vevo");

            if (!string.IsNullOrWhiteSpace(bizfej.adoszam))
            {
                XmlNode adoszam_node = vevoNode.AppendChild(doc.CreateElement("adoszam"));
                adoszam_node.InnerText = bizfej.adoszam?.Trim();
            }

            XmlNode vevo_nev_node = vevoNode.AppendChild(doc.CreateElement("nev"));
            vevo_nev_node.InnerText = bizfej.PartnerNev.Trim();

            
            
            // iranyitoszam, telepules, kozterulet_neve and kozterulet_jellege are always written,
            // and are empty when the header value is null. These are the fields
            // ExportViewModel.CheckAddress tests, so its list names the partners whose address
            // would come out with empty elements here.
            XmlElement cim_Node = doc.CreateElement("cim");
            XmlElement iranyitoszam_node = doc.CreateElement("iranyitoszam");
            iranyitoszam_node.InnerText = bizfej.irsz?.Trim();
            cim_Node.AppendChild(iranyitoszam_node);

            XmlElement telepules_node = doc.CreateElement("telepules");
            telepules_node.InnerText = bizfej.telepules?.Trim();
            cim_Node.AppendChild(telepules_node);

            // From here on, kerulet, hazszam, epulet, lepcsohaz, szint and ajto each get an
            // element only when non-blank, so an address with just a street name shows none of
            // them.
            if (!string.IsNullOrWhiteSpace(bizfej.kerulet))
            {
                XmlElement cim_kerulet_node = doc.CreateElement("kerulet");
                cim_kerulet_node.InnerText = bizfej.kerulet?.Trim();
                cim_Node.AppendChild(cim_kerulet_node);
            }

            XmlElement cim_kozterulet_neve_node = doc.CreateElement("kozterulet_neve");
            cim_kozterulet_neve_node.InnerText = bizfej.kozterulet_nev?.Trim();
            cim_Node.AppendChild(cim_kozterulet_neve_node);

            XmlElement cim_kozterulet_jellege_node = doc.CreateElement("kozterulet_jellege");
            cim_kozterulet_jellege_node.InnerText = bizfej.kozterulet_jellege?.Trim();
            cim_Node.AppendChild(cim_kozterulet_jellege_node);

            if (!string.IsNullOrWhiteSpace(bizfej.hazszam))
            {
                XmlElement cim_hazszam_node = doc.CreateElement("hazszam");
                cim_hazszam_node.InnerText = bizfej.hazszam?.Trim();
                cim_Node.AppendChild(cim_hazszam_node);
            }
            
            if (!string.IsNullOrWhiteSpace(bizfej.epulet))
            {
                XmlElement cim_epulet_node = doc.CreateElement("epulet");
                cim_epulet_node.InnerText = bizfej.epulet?.Trim();
                cim_Node.AppendChild(cim_epulet_node);
            }

            if (!string.IsNullOrWhiteSpace(bizfej.lepcsohaz))
            {
                XmlElement cim_lepcsohaz_node = doc.CreateElement("lepcsohaz");
                cim_lepcsohaz_node.InnerText = bizfej.lepcsohaz?.Trim();
                cim_Node.AppendChild(cim_lepcsohaz_node);
            }

            if (!string.IsNullOrWhiteSpace(bizfej.szint))
            {
                XmlElement cim_szint_node = doc.CreateElement("szint");
                cim_szint_node.InnerText = bizfej.szint?.Trim();
                cim_Node.AppendChild(cim_szint_node);
            }
            
            if (!string.IsNullOrWhiteSpace(bizfej.ajto))
            {
                XmlElement cim_ajto_node = doc.CreateElement("ajto");
                cim_ajto_node.InnerText = bizfej.ajto?.Trim();
                cim_Node.AppendChild(cim_ajto_node);
            }
            
            vevoNode.AppendChild(cim_Node);

            return vevoNode;
        }
        

        /// <summary>
        /// Writes the issuer from KibocsatoInfo. Unlike the buyer block, every address element is
        /// written whether or not it has a value.
        /// </summary>
        private static XmlNode CreateKibocsato(XmlDocument doc, ExportViewModel evm)
        {
            XmlElement kibocsatoNode = doc.CreateElement("szamlakibocsato");

            XmlElement kiboc_adoszam_node = doc.CreateElement("adoszam");
            kiboc_adoszam_node.InnerText = evm.KibocsatoInfo.adoszam;
            kibocsatoNode.AppendChild(kiboc_adoszam_node);

            XmlElement kiboc_nev_node = doc.CreateElement("nev");
            kiboc_nev_node.InnerText = evm.KibocsatoInfo.nev.Trim();
            kibocsatoNode.AppendChild(kiboc_nev_node);

            XmlElement cim_Node = doc.CreateElement("cim");
            XmlElement iranyitoszam_node = doc.CreateElement("iranyitoszam");
            iranyitoszam_node.InnerText = evm.KibocsatoInfo.cim_irsz?.Trim();
            cim_Node.AppendChild(iranyitoszam_node);

            XmlElement telepules_node = doc.CreateElement("telepules");
            telepules_node.InnerText = evm.KibocsatoInfo.cim_telepules?.Trim();
            cim_Node.AppendChild(telepules_node);

            // The ExportViewModel constructor fills only the name, tax number, currency, postcode,
            // city and street name. This element and the later kozterulet_jellege, hazszam,
            // epulet, lepcsohaz, szint and ajto elements therefore hold whatever kibocsato leaves
            // in those fields.
            XmlElement cim_kerulet_node = doc.CreateElement("kerulet");
            cim_kerulet_node.InnerText = evm.KibocsatoInfo.cim_kerulet?.Trim();
            cim_Node.AppendChild(cim_kerulet_node);

            XmlElement cim_kozterulet_neve_node = doc.CreateElement("kozterulet_neve");
            cim_kozterulet_neve_node.InnerText = evm.KibocsatoInfo.cim_kozterulet_neve?.Trim();
            cim_Node.AppendChild(cim_kozterulet_neve_node);

            XmlElement cim_kozterulet_jellege_node = doc.CreateElement("kozterulet_jellege");
            cim_kozterulet_jellege_node.InnerText = evm.KibocsatoInfo.cim_kozterulet_jellege?.Trim();
            cim_Node.AppendChild(cim_kozterulet_jellege_node);

            // From here on, the values are written as stored, without Trim.
            XmlElement cim_hazszam_node = doc.CreateElement("hazszam");
            cim_hazszam_node.InnerText = evm.KibocsatoInfo.cim_hazszam;
            cim_Node.AppendChild(cim_hazszam_node);

            XmlElement cim_epulet_node = doc.CreateElement("epulet");
            cim_epulet_node.InnerText = evm.KibocsatoInfo.cim_epulet;
            cim_Node.AppendChild(cim_epulet_node);

            XmlElement cim_lepcsohaz_node = doc.CreateElement("lepcsohaz");
            cim_lepcsohaz_node.InnerText = evm.KibocsatoInfo.cim_lepcsohaz;
            cim_Node.AppendChild(cim_lepcsohaz_node);

            XmlElement cim_szint_node = doc.CreateElement("szint");
            cim_szint_node.InnerText = evm.KibocsatoInfo.cim_szint;
            cim_Node.AppendChild(cim_szint_node);    

            XmlElement cim_ajto_node = doc.CreateElement("ajto");
            cim_ajto_node.InnerText = evm.KibocsatoInfo.cim_ajto;
            cim_Node.AppendChild(cim_ajto_node);
            
            kibocsatoNode.AppendChild(cim_Node);

            return kibocsatoNode;
        }

        /// <summary>
        /// Builds one termek_szolgaltatas_tetelek element per item whose bizfej_id matches the
        /// header's bizonylat_id. Each element gets termeknev, menny, mertekegys, nettoar,
        /// nettoegysar, adokulcs, adoertek and bruttoar in that order. Numbers are formatted by the
        /// ToXML extension, and the name and unit are trimmed. The caller appends the returned
        /// nodes to the szamla element.
        /// </summary>
        private static List<XmlNode> CreateTetelek(XmlDocument doc, Szamla szla)
        {
            List<XmlNode> TetelList = new();
            foreach (var biztetel in szla.Biztet.Where(x => x.bizfej_id == szla.Bizfej.bizonylat_id))
            {
                //Termek_szolgaltatas_tetelek
                var Termek_szolgaltatas_tetelek_node = doc.CreateElement("termek_szolgaltatas_tetelek");
                var termeknev_node = doc.CreateElement("termeknev");
                termeknev_node.InnerText = biztetel.cikknev.Trim();
                Termek_szolgaltatas_tetelek_node.AppendChild(termeknev_node);
                TetelList.Add(Termek_szolgaltatas_tetelek_node);

                var menny_node = doc.CreateElement("menny");
                menny_node.InnerText = biztetel.mennyiseg.ToXML();
                Termek_szolgaltatas_tetelek_node.AppendChild(menny_node);
                TetelList.Add(Termek_szolgaltatas_tetelek_node);

                var mertekegys_node = doc.CreateElement("mertekegys");
                mertekegys_node.InnerText = biztetel.megyseg?.Trim();
                Termek_szolgaltatas_tetelek_node.AppendChild(mertekegys_node);
                TetelList.Add(Termek_szolgaltatas_tetelek_node);

                var nettoar_node = doc.CreateElement("nettoar");
                nettoar_node.InnerText =  biztetel.nettoertek.ToXML();
                Termek_szolgaltatas_tetelek_node.AppendChild(nettoar_node);
                TetelList.Add(Termek_szolgaltatas_tetelek_node);

                var nettoegysar_node = doc.CreateElement("nettoegysar");
                nettoegysar_node.InnerText = biztetel.egysegar.ToXML();
                Termek_szolgaltatas_tetelek_node.AppendChild(nettoegysar_node);
                TetelList.Add(Termek_szolgaltatas_tetelek_node);

                var adokulcs_node = doc.CreateElement("adokulcs");
                adokulcs_node.InnerText = biztetel.afakulcs.ToXML();
                Termek_szolgaltatas_tetelek_node.AppendChild(adokulcs_node);
                TetelList.Add(Termek_szolgaltatas_tetelek_node);

                var adoertek_node = doc.CreateElement("adoertek");
                adoertek_node.InnerText = biztetel.afaertek.ToXML();
                Termek_szolgaltatas_tetelek_node.AppendChild(adoertek_node);
                TetelList.Add(Termek_szolgaltatas_tetelek_node);

                var bruttoar_node = doc.CreateElement("bruttoar");
                bruttoar_node.InnerText = biztetel.bruttoertek.ToXML();
                Termek_szolgaltatas_tetelek_node.AppendChild(bruttoar_node);
                TetelList.Add(Termek_szolgaltatas_tetelek_node);
            }

            return TetelList;
        }

        /// <summary>
        /// Writes the summary. There is one afarovat per entry of OsszesitoInfo.AfaInfo, holding
        /// net, rate, tax and gross in that order, followed by a vegosszeg block.
        /// </summary>
        private static XmlNode CreateOsszesito(XmlDocument doc, Szamla szla)
        {
            //afaröszvegösszeg és afarovat
            XmlNode osszesites_node = doc.CreateElement("osszesites");

            foreach (var afaro in szla.OsszesitoInfo.AfaInfo)
            {
                XmlElement afarovat_node = doc.CreateElement("afarovat");

                XmlElement nettoar_node = doc.CreateElement("nettoar");
                nettoar_node.InnerText = afaro.nettoar.ToXML();

                XmlElement adokulcs_node = doc.CreateElement("adokulcs");
                adokulcs_node.InnerText = afaro.adokulcs.ToXML();

                XmlElement adoertek_node = doc.CreateElement("adoertek");
                adoertek_node.InnerText = afaro.adoertek.ToXML();

                XmlElement bruttoar_node = doc.CreateElement("bruttoar");
                bruttoar_node.InnerText = afaro.bruttoar.ToXML();

                afarovat_node.AppendChild(nettoar_node);
                afarovat_node.AppendChild(adokulcs_node);
                afarovat_node.AppendChild(adoertek_node);
                afarovat_node.AppendChild(bruttoar_node);
                osszesites_node.AppendChild(afarovat_node);
            }

            //Végösszesítés
            XmlElement vegosszeg_node = doc.CreateElement("vegosszeg");
            
            // The grand totals come from the header's netto_ertek, afa_ertek and brutto_ertek.
            // They are not summed from the afarovat rows or taken from Osszesito's own totals, so
            // they show exactly what the header stores.
            XmlElement vegosszeg_nettoarossz_node = doc.CreateElement("nettoarossz");
            vegosszeg_nettoarossz_node.InnerText = szla.Bizfej.netto_ertek.ToXML();

            XmlElement vegosszeg_afaertekossz_node = doc.CreateElement("afaertekossz");
            vegosszeg_afaertekossz_node.InnerText = szla.Bizfej.afa_ertek.ToXML();

            XmlElement vegosszeg_bruttoarossz_node = doc.CreateElement("bruttoarossz");
            vegosszeg_bruttoarossz_node.InnerText = szla.Bizfej.brutto_ertek.ToXML();

            vegosszeg_node.AppendChild(vegosszeg_nettoarossz_node);
            vegosszeg_node.AppendChild(vegosszeg_afaertekossz_node);
            vegosszeg_node.AppendChild(vegosszeg_bruttoarossz_node);
            osszesites_node.AppendChild(vegosszeg_node);

            return osszesites_node;
        }

        /// <summary>
        /// Writes the nem_kotelezo block: the currency when it is set, the payment deadline always,
        /// and the payment method when it is non-blank.
        /// </summary>
        private static XmlNode CreateNemKotelezoResz(XmlDocument doc, ExportViewModel evm, Szamla szla)
        {
            XmlNode nemKotelezoNode = doc.CreateElement("nem_kotelezo");
            //Penznem 
            XmlElement penznem_node = doc.CreateElement("penznem");
            // ExportViewModel sets penznem to HUF, so this element is written unless KibocsatoInfo
            // is changed later. Length is read directly, so penznem must not be null.
            if (evm.KibocsatoInfo.penznem.Length > 0)
            {
                penznem_node.InnerText = evm.KibocsatoInfo.penznem.Trim();
                nemKotelezoNode.AppendChild(penznem_node); 
            }

            //Fizetési határidő
            XmlElement fiz_hatarido_node = doc.CreateElement("fiz_hatarido");
            fiz_hatarido_node.InnerText = szla.Bizfej.fizhat.ToXML();
            nemKotelezoNode.AppendChild(fiz_hatarido_node);

            //Fizetési mód
            if (!string.IsNullOrWhiteSpace( szla.Bizfej.fizmodtipusnev))
            {
                XmlElement fiz_mod_node = doc.CreateElement("fiz_mod");
                // The payment method is written as stored, without Trim.
                fiz_mod_node.InnerText = szla.Bizfej.fizmodtipusnev;
                nemKotelezoNode.AppendChild(fiz_mod_node);    
            }
            return nemKotelezoNode;
        }
    }
}
