/*
 * Turns a navSzamla into an invoice XML tree and wraps it in an invoiceOperations element.
 * createInvoiceXML is the entry point: createInvoiceElement assembles the document from the
 * supplier, customer, detail, line and summary builders. createInvoiceXML then moves unnamespaced
 * elements into NavMainManager.nsData, saves a copy, Base64-encodes the text and hashes it
 * together with the operation type. Builders that return null, such as createPreviousMarker and
 * XMLUtil.createAdoszam, simply leave their element out, because LINQ to XML ignores null content.
 * Line amounts are rounded per line, while the summary rounds once per VAT-rate group.
 */
using Zenrira.Nav.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Zenrira.Nav.Core;


namespace Zenrira.Nav.Managers
{
    public class XMLInvoiceUtil
    {
        /// <summary>
        /// The country code is fixed to "HU". XMLUtil.createAdoszam takes its non-customer branch
        /// here, and a blank Elado.Adoszam makes it return null, so supplierTaxNumber is then
        /// omitted.
        /// </summary>
        public static XElement createSupplierInfo(navSzamla szamla)
        {
            var btId = new XElement("supplierInfo",
                XMLUtil.createAdoszam("supplier", szamla.Elado.Adoszam, null),
                new XElement(NavMainManager.nsData + "supplierName", szamla.Elado.Nev),
                new XElement("supplierAddress",
                    new XElement(NavMainManager.nsBase + "simpleAddress",
                    new XElement(NavMainManager.nsBase + "countryCode", "HU"),
                    new XElement(NavMainManager.nsBase + "postalCode", szamla.Elado.Iranyitoszam),
                    new XElement(NavMainManager.nsBase + "city", szamla.Elado.Varos),
                    new XElement(NavMainManager.nsBase + "additionalAddressDetail", szamla.Elado.Utca)
                )),
                new XElement("supplierBankAccountNumber", szamla.Elado.Bankszamlaszam));
            return btId;
        }

        public static XElement createCustomerInfo(navSzamla szamla)
        {
            // A private person gets only the status element, with no tax number, name or address.
            if (szamla.Vevo.CustomerVatStatus == CustomerVatStatusEnum.PrivatePerson)
            {
                var btId = new XElement("customerInfo",
                        new XElement("customerVatStatus", "PRIVATE_PERSON"));
                return btId;
            }
            else
            {
                // Nev, Varos and Utca are trimmed, so a null in any of them throws
                // NullReferenceException; the postal code is written as stored.
                var btId = new XElement("customerInfo",
                new XElement("customerVatStatus", (szamla.Vevo.CustomerVatStatus == CustomerVatStatusEnum.Domestic ? "DOMESTIC" : "OTHER")),
                XMLUtil.createAdoszam("customer", szamla.Vevo.Adoszam, szamla.Vevo.CustomerVatStatus),
                new XElement(NavMainManager.nsData + "customerName", szamla.Vevo.Nev.Trim()),
                new XElement("customerAddress",
                    new XElement(NavMainManager.nsBase + "simpleAddress",
                    new XElement(NavMainManager.nsBase + "countryCode", "HU"),
                    new XElement(NavMainManager.nsBase + "postalCode", szamla.Vevo.Iranyitoszam),
                    new XElement(NavMainManager.nsBase + "city", szamla.Vevo.Varos.Trim()),
                    new XElement(NavMainManager.nsBase + "additionalAddressDetail", szamla.Vevo.Utca.Trim())
                )));
                return btId;
            }
        }

        public static XElement createInvoiceSummary(navSzamla szamla)
        {
            List<XElement> summaries = new List<XElement>();

            // Lines with a negative Afa still appear in invoiceLines but take no part in any
            // summary group or total.
            var lineVatRates = from p in szamla.Tetelek where p.Afa >= 0 select p.Afa;
            IEnumerable<int> vatRates = lineVatRates.Distinct();
            decimal invoice_net_amount = 0;
            decimal invoice_vat_amount = 0;

            foreach (int vat in vatRates)
            {
                decimal tmp_net_amount = 0;
                decimal tmp_vat_amount = 0;
                decimal tmp_vat_amount_total = 0;
                foreach (navTetel tetel in szamla.Tetelek)
                {
                    if (tetel.Afa == vat)
                    {
                        tmp_net_amount += tetel.Egysegar * tetel.Mennyiseg;
                        // VAT is accumulated unrounded and rounded once per group. For example,
                        // 3×33.33 at 27 gives net 99.99 and VAT 26.9973, which is written as
                        // 27.00.
                        tmp_vat_amount_total += (tetel.Egysegar * tetel.Mennyiseg) * tetel.Afa / 100;
                    }
                }
                tmp_net_amount = Math.Round(tmp_net_amount, 2, MidpointRounding.AwayFromZero);
                tmp_vat_amount = Math.Round(tmp_vat_amount_total, 2, MidpointRounding.AwayFromZero);

                // A positive rate becomes vatPercentage (27 becomes 0.27). Rate 0 uses the
                // invoice-wide exemption reason, which throws if that reason is missing or
                // unknown.
                XElement summaryByVatRate = new XElement("summaryByVatRate",
                    vat > 0 ? new XElement("vatRate", new XElement("vatPercentage", (double) vat / 100)) : new XElement("vatRate", getVatExemption(szamla.NullasAfaIndoklas)),
                    new XElement("vatRateNetData",
                        new XElement("vatRateNetAmount", tmp_net_amount),
                        new XElement("vatRateNetAmountHUF", Math.Round((tmp_net_amount * szamla.Arfolyam), 2, MidpointRounding.AwayFromZero))
                    ),
                    new XElement("vatRateVatData",
                        new XElement("vatRateVatAmount", tmp_vat_amount),
                        new XElement("vatRateVatAmountHUF", Math.Round((tmp_vat_amount * szamla.Arfolyam), 2, MidpointRounding.AwayFromZero))
                    )
                );
                summaries.Add(summaryByVatRate);
                // Invoice totals add the already rounded group values.
                invoice_vat_amount += tmp_vat_amount;
                invoice_net_amount += tmp_net_amount;
            }

            // HUF totals are computed from the rounded totals times Arfolyam, not by summing the
            // group HUF values.
            summaries.Add(new XElement("invoiceNetAmount", invoice_net_amount));
            summaries.Add(new XElement("invoiceNetAmountHUF", Math.Round((invoice_net_amount * szamla.Arfolyam), 2, MidpointRounding.AwayFromZero)));
            summaries.Add(new XElement("invoiceVatAmount", invoice_vat_amount));
            summaries.Add(new XElement("invoiceVatAmountHUF", Math.Round((invoice_vat_amount * szamla.Arfolyam), 2, MidpointRounding.AwayFromZero)));

            XElement invoiceSummary = new XElement("invoiceSummary",
                 new XElement("summaryNormal", summaries.ToArray()),
                 new XElement("summaryGrossData",
                 new XElement("invoiceGrossAmount", (invoice_net_amount + invoice_vat_amount)),
                 new XElement("invoiceGrossAmountHUF", Math.Round(((invoice_net_amount + invoice_vat_amount) * szamla.Arfolyam), 2, MidpointRounding.AwayFromZero)))
                );

            return invoiceSummary;

        }

        /// <summary>
        /// Category NORMAL and appearance PAPER are fixed for every invoice, including storno and
        /// modifying ones.
        /// </summary>
        public static XElement createInvoiceData(navSzamla szamla)
        {
            var btId = new XElement("invoiceDetail");
            btId.Add(new XElement("invoiceCategory", "NORMAL"));
            btId.Add(new XElement("invoiceDeliveryDate", szamla.Teljesites.ToString("yyyy-MM-dd")));
            btId.Add(new XElement("currencyCode", szamla.Devizanem));
            btId.Add(new XElement("exchangeRate", szamla.Arfolyam));
            btId.Add(new XElement("invoiceAppearance", "PAPER"));
            return btId;
        }

        /// <summary>
        /// Line numbers start at 1 and follow the order of Tetelek.
        /// </summary>
        public static XElement createInvoiceLines(navSzamla szamla)
        {
            List<XElement> daraboltHead = new List<XElement>();
            int sorszam = 1;
            foreach (var tetel in szamla.Tetelek)
            {
                XElement lineModificationReference = null;
                // For storno, references continue after the invoice's own line count, so 3 lines
                // reference 4, 5 and 6.
                if (szamla.Storno)
                {
                    lineModificationReference = new XElement("lineModificationReference",
                            new XElement("lineNumberReference", szamla.Tetelek.Count + sorszam),
                            new XElement("lineOperation", "CREATE"));
                }
                // Checked after Storno, so when both flags are set this reference replaces the
                // storno one.
                if (szamla.Modosito)
                {
                    lineModificationReference = new XElement("lineModificationReference",
                            new XElement("lineNumberReference", szamla.EredetiTetelSzam + sorszam),
                            new XElement("lineOperation", "CREATE"));
                }

                decimal invoiceNetAmount = Math.Round(tetel.Egysegar * tetel.Mennyiseg, 2, MidpointRounding.AwayFromZero);
                decimal invoiceVatAmount = Math.Round(tetel.Egysegar * tetel.Mennyiseg * tetel.Afa / 100, 2, MidpointRounding.AwayFromZero);
                // Gross goes through a double factor (27 gives 1.27) and is rounded on its own,
                // separately from the net and VAT values above.
                decimal lineGrossAmountNormal = Math.Round(tetel.Egysegar * tetel.Mennyiseg * (decimal)(1d + (tetel.Afa / 100d)), 2, MidpointRounding.AwayFromZero);

                // lineModificationReference stays null for a normal invoice, and LINQ to XML drops
                // it from the line.
                var xetb = new XElement("line",
                    new XElement("lineNumber", sorszam),
                    lineModificationReference,
                    new XElement("lineExpressionIndicator", "true"),                    
                    new XElement("lineDescription", tetel.Cikknev),
                    new XElement("quantity", tetel.Mennyiseg),
                    new XElement("unitOfMeasure", getUnitOfMeasure(tetel.MEgyseg)),
                    new XElement("unitOfMeasureOwn", tetel.MEgyseg.Trim()),
                    new XElement("unitPrice", tetel.Egysegar),
                    new XElement("lineAmountsNormal",
                        new XElement("lineNetAmountData",
                            new XElement("lineNetAmount",invoiceNetAmount),
                            new XElement("lineNetAmountHUF", Math.Round((invoiceNetAmount * szamla.Arfolyam), 2, MidpointRounding.AwayFromZero))
                        ),
                        createLineVatRate(tetel, szamla.NullasAfaIndoklas),
                        new XElement("lineVatData",
                            new XElement("lineVatAmount",invoiceVatAmount),
                            new XElement("lineVatAmountHUF", Math.Round(invoiceVatAmount*szamla.Arfolyam, 2, MidpointRounding.AwayFromZero))
                        ),
                        new XElement("lineGrossAmountData",
                            new XElement("lineGrossAmountNormal", lineGrossAmountNormal),
                            new XElement("lineGrossAmountNormalHUF",Math.Round(lineGrossAmountNormal*szamla.Arfolyam, 2, MidpointRounding.AwayFromZero))
                        )
                    )
                    );
                // The extra data block is added only for a non-blank data-deletion code.
                if (!string.IsNullOrWhiteSpace(tetel.atorlokod))
                {
                    xetb.Add(new XElement("additionalLineData",
                        new XElement("dataName", "A10000_VEGLEGES_ADATTORLO_KOD"),
                        new XElement("dataDescription", "Adattörlő kód"),
                        new XElement("dataValue", tetel.atorlokod)
                        ));
                }
                daraboltHead.Add(xetb);
                sorszam++;
            }


            XElement invoiceLines = new XElement("invoiceLines",
                new XElement("mergedItemIndicator", false),
                daraboltHead.ToArray()
            );


            return invoiceLines;
        }

        /// <summary>
        /// Only Afa exactly 0 takes the exemption path. Any other value, negative included, becomes
        /// a fraction, for example 5 gives 0.05.
        /// </summary>
        public static XElement createLineVatRate(navTetel navTetel, string nullasafaindoklas)
        {
            if (navTetel.Afa == 0)
            {
                return new XElement("lineVatRate",
                    getVatExemption(nullasafaindoklas)
                );
            }
            else
                return new XElement("lineVatRate",
                    new XElement("vatPercentage", (double)navTetel.Afa / 100)
                );
        }

        /// <summary>
        /// The reason is trimmed and then matched exactly and case-sensitively. FORD yields a
        /// reverse-charge flag, and the other four codes yield a case with a reason. Any other
        /// string throws ArgumentException, and null throws NullReferenceException at Trim.
        /// </summary>
        private static XElement getVatExemption(string nullasafaindoklas)
        {
            nullasafaindoklas = nullasafaindoklas.Trim();

            switch (nullasafaindoklas)
            {
                case "FORD":
                    return new XElement("vatDomesticReverseCharge", true);
                case "AAM":
                    return new XElement("vatExemption",
                        new XElement("case", "AAM"),
                            new XElement("reason", "XIII. fejezet")
                        );
                case "TAM":
                    return new XElement("vatExemption",
                        new XElement("case", "TAM"),
                        new XElement("reason", "85. 86. paragrafus")
                        );
                case "KBAET":
                    return new XElement("vatExemption",
                        new XElement("case", "KBAET"),
                        new XElement("reason", "89. paragrafus")
                        );
                case "EAM":
                    return new XElement("vatExemption",
                        new XElement("case", "EAM"),
                        new XElement("reason", "98-109. paragrafus")
                        );
                default:
                    throw new ArgumentException("Hiányzó nullás áfa indoklás");
            }
        }

        /// <summary>
        /// invoiceOperations xml-t adja vissza, a tipus + base64 SHA3-512 hash-ét az invoiceHash-be
        /// </summary>
        /// <param name="szamla"></param>
        /// <param name="invoiceHash"></param>
        /// <returns></returns>
        public static XElement createInvoiceXML(navSzamla szamla, out string invoiceHash)
        {
            var xdoc = createInvoiceElement(szamla);

            // The rename runs before saving, encoding and hashing, so all three see the namespaced
            // document. The root and nsBase elements already have a namespace and keep it.
            foreach (var child in xdoc.Root.DescendantsAndSelf())
            {
                if (child.Name.Namespace == "")
                {
                    child.Name = NavMainManager.nsData + child.Name.LocalName;
                }
            }

            // The file name is the timestamp from HttpUtil.GetTimeStamp plus "_invoice.xml",
            // placed under Utils.xmlpath.
            xdoc.Save(Utils.xmlpath + Core.Http.HttpUtil.GetTimeStamp("yyyy_MM_dd_HH_mm_ss_ffff") + "_invoice.xml");

            var xmlBase64 = Utils.Base64Encode(xdoc.ToString());

            // Modosito is checked last, so it wins over Storno.
            var tipus = "CREATE";
            if (szamla.Storno)
            {
                tipus = "STORNO";
            }
            if (szamla.Modosito)
            {
                tipus = "MODIFY";
            }

            // The hash input is the operation word directly followed by the Base64 text, for
            // example "CREATE" plus the encoded XML.
            invoiceHash = SHA3Util.calcsha3_512(tipus+xmlBase64);

            // Always one uncompressed operation with index 1.
            var invoiceOperations = new XElement("invoiceOperations",
                new XElement("compressedContent", "false"),
                new XElement("invoiceOperation",
                    new XElement("index", "1"),
                    new XElement("invoiceOperation", tipus),
                    new XElement("invoiceData",xmlBase64)
                )
            );

            return invoiceOperations;

        }

        /// <summary>
        /// Child order inside invoice is fixed: the optional reference, then the head (supplier,
        /// customer, detail), then the lines, then the summary.
        /// </summary>
        public static XDocument createInvoiceElement(navSzamla szamla)
        {
            XDocument xdoc = new XDocument(
                new XElement(NavMainManager.nsData + "InvoiceData",
                    new XAttribute(XNamespace.Xmlns + "base", NavMainManager.nsBase),
                    new XElement("invoiceNumber", szamla.Szamlaszam.Trim()),
                    new XElement("invoiceIssueDate", szamla.Kelt.ToString("yyyy-MM-dd")),
                    new XElement("completenessIndicator", false),
                    new XElement("invoiceMain",
                        new XElement("invoice",
                            createPreviousMarker(szamla),
                            new XElement("invoiceHead",
                                 createSupplierInfo(szamla),
                                 createCustomerInfo(szamla),
                            createInvoiceData(szamla)
                            ),
                            createInvoiceLines(szamla),
                            createInvoiceSummary(szamla)
                            )))
                );

            return xdoc;
        }

        /// <summary>
        /// Only storno or modifying invoices get a reference; the original number is trimmed and
        /// modificationIndex is always "1".
        /// </summary>
        private static XElement createPreviousMarker(navSzamla szamla)
        {
            if (szamla.Storno || szamla.Modosito)
            {
                var xelement = new XElement("invoiceReference",
                    new XElement("originalInvoiceNumber", szamla.EredetiSzamlaszam.Trim()),
                    new XElement("modifyWithoutMaster", "false"),
                    new XElement("modificationIndex", "1"));
                return xelement;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The two arrays are parallel, so a match at index i maps to enums[i]. For example, "kg"
        /// gives KILOGRAM and " óra " gives HOUR after trimming. Matching is case-sensitive, so
        /// "KG" falls back to OWN, and a null unit throws at Trim.
        /// </summary>
        private static string getUnitOfMeasure(string megyseg)
        {
            string[] enums = { "PIECE", "KILOGRAM", "TON", "KWH", "DAY", "HOUR", "MINUTE", "MONTH", "LITER", "KILOMETER", "CUBIC_METER", "METER", "LINEAR_METER", "CARTON", "PACK", "OWN" };
            string[] mertekegysegek = { "db", "kg", "t", "KWH", "nap", "óra", "perc", "hónap", "l", "KILOMETER", "CUBIC_METER", "m", "LINEAR_METER", "doboz", "csomag", "OWN" };

            var result = "OWN";
            int index = Array.IndexOf(mertekegysegek, megyseg.Trim());
            if (index >= 0)
            {
                result = enums[index];
            }
            return result;
        }
    }
}
