/*
 * Builds shared XML fragments: a tax-number block for supplier or customer, a fixed software
 * descriptor, and a request header in NavMainManager.nsCommon.
 */
using System;
using System.Xml.Linq;
using Zenrira.Nav.Core;
using Zenrira.Nav.DTO;

namespace Zenrira.Nav.Managers
{
    public class XMLUtil
    {
        /// <summary>
        /// Returns null for a null or whitespace-only number, so the caller's element is silently
        /// omitted. The Substring calls read the untrimmed value, so leading spaces shift the
        /// slices, and a value under 13 characters throws ArgumentOutOfRangeException.
        /// </summary>
        public static XElement createAdoszam(string tipus, string adoszam, CustomerVatStatusEnum? customerVatStatusEnum)
        {
            if (string.IsNullOrEmpty(adoszam) || string.IsNullOrEmpty(adoszam.Trim()))
            {
                return null;
            }
            else
            {
                // The first else pairs with the inner if and the second with the outer one. A
                // customer of status Other gets the trimmed number as communityVatNumber. Any
                // other customer status, null included, gets customerTaxNumber inside
                // customerVatData. Any other tipus gets "<tipus>TaxNumber" directly, for example
                // supplierTaxNumber.
                if (tipus == "customer")
                    if (customerVatStatusEnum != null && customerVatStatusEnum == CustomerVatStatusEnum.Other)
                        return new XElement("customerVatData", new XElement("communityVatNumber",
                            (adoszam.Trim())
                            ));
                    else
                        return new XElement("customerVatData", new XElement(tipus + "TaxNumber",
                            new XElement(NavMainManager.nsBase + "taxpayerId", adoszam.Substring(0, 8)),
                            new XElement(NavMainManager.nsBase + "vatCode", adoszam.Substring(9, 1)),
                            new XElement(NavMainManager.nsBase + "countyCode", adoszam.Substring(11, 2))
                        ));
                else
                    return new XElement(tipus + "TaxNumber",
                        new XElement(NavMainManager.nsBase + "taxpayerId", adoszam.Substring(0, 8)),
                        new XElement(NavMainManager.nsBase + "vatCode", adoszam.Substring(9, 1)),
                        new XElement(NavMainManager.nsBase + "countyCode", adoszam.Substring(11, 2))
                    );
            }
        }
        /// <summary>
        /// Every value in this element is a constant written in the method.
        /// </summary>
        public static XElement createsoftware()
        {
            string softwareId = "SOFTWARE_ID_PLACEHOLDER";
            return new XElement("software",
                        new XElement("softwareId", softwareId),
                        new XElement("softwareName", "Szamlamester"),
                        new XElement("softwareOperation", "LOCAL_SOFTWARE"),
                        new XElement("softwareMainVersion", "7.1"),
                        new XElement("softwareDevName", "Example Fejleszto"),
                        new XElement("softwareDevContact", "fejleszto@vendor.example")
                    );
        }

        /// <summary>
        /// The trailing Z is literal format text, and most is not converted to another time zone.
        /// requestVersion and headerVersion are fixed strings.
        /// </summary>
        public static XElement createheader(DateTime most, string reqID)
        {
            var head = new XElement(NavMainManager.nsCommon + "header",
                new XElement(NavMainManager.nsCommon + "requestId", reqID),
                new XElement(NavMainManager.nsCommon + "timestamp", most.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")),
                new XElement(NavMainManager.nsCommon + "requestVersion", "3.0"),
                new XElement(NavMainManager.nsCommon + "headerVersion", "1.0")
                );

            return head;
        }
    }
}
