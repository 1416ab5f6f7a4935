/*
 * Builds the NAV online invoice XML from a navSzamla and checks the result at three levels: the
 * invoice itself, the base64 invoiceData carried in the operation element, and the checksum
 * returned beside it. Build runs createInvoiceXML, decodes invoiceData back into an XDocument, and
 * returns all three parts. One test covers a normal invoice sent as CREATE, the other a storno
 * sent as STORNO that refers to the original invoice.
 */
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Zenrira.Nav.Core;
using Zenrira.Nav.DTO;
using Zenrira.Nav.Managers;

namespace Zenrira.Tests;

public class NavInvoiceXmlTests
{
    static readonly XNamespace Data = "http://schemas.nav.gov.hu/OSA/3.0/data";

    /// <summary>
    /// Two lines: 3 x 33.335 at 27% in pieces and 2 x 1000 at 5% in packs. The invoice number has
    /// padding spaces, and EredetiSzamlaszam is set even when storno is false.
    /// </summary>
    static navSzamla Invoice(bool storno)
    {
        var szamla = new navSzamla
        {
            Szamlaszam = " SZ42 ",
            Kelt = new DateTime(2026, 3, 2),
            Teljesites = new DateTime(2026, 3, 1),
            Devizanem = "HUF",
            Arfolyam = 1,
            Storno = storno,
            EredetiSzamlaszam = "SZ41",
        };
        szamla.Elado.Nev = "Elado Kft";
        szamla.Elado.Adoszam = "11111111-2-13";
        szamla.Vevo.Nev = "Vevo Bt";
        szamla.Vevo.Adoszam = "22222222-2-42";
        szamla.Vevo.Varos = "Budapest";
        szamla.Vevo.Utca = "Fo utca 1";
        szamla.Tetelek.Add(new navTetel { Cikknev = "Csavar", Mennyiseg = 3, Egysegar = 33.335m, MEgyseg = "db", Afa = 27 });
        szamla.Tetelek.Add(new navTetel { Cikknev = "Konyv", Mennyiseg = 2, Egysegar = 1000m, MEgyseg = "csomag", Afa = 5 });
        return szamla;
    }

    static (XElement ops, XDocument invoice, string crc) Build(navSzamla szamla)
    {
        // Utils.xmlpath is static and is set before every build.
        Utils.xmlpath = Path.GetTempPath();
        var ops = XMLInvoiceUtil.createInvoiceXML(szamla, out var crc);
        // invoiceData holds the invoice XML as base64 text of its UTF-8 bytes.
        var data = ops.Descendants().Single(e => e.Name.LocalName == "invoiceData").Value;
        return (ops, XDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(data))), crc);
    }

    /// <summary>
    /// SHA3-512 of the UTF-8 text, as uppercase hex from Convert.ToHexString.
    /// </summary>
    static string Sha3(string s) => Convert.ToHexString(SHA3_512.HashData(Encoding.UTF8.GetBytes(s)));

    [Fact]
    public void Invoice_xml_carries_number_lines_vat_summary_and_signed_operation()
    {
        var (ops, inv, crc) = Build(Invoice(false));

        // The padding around the number is trimmed.
        Assert.Equal("SZ42", inv.Root.Element(Data + "invoiceNumber").Value);
        var lines = inv.Descendants(Data + "line").ToList();
        Assert.Equal(2, lines.Count);
        // 3 x 33.335 = 100.005 becomes a net 100.01, and its 27% VAT of 27.0027 becomes 27.00.
        Assert.Equal("100.01", lines[0].Descendants(Data + "lineNetAmount").Single().Value);
        Assert.Equal("27.00", lines[0].Descendants(Data + "lineVatAmount").Single().Value);
        Assert.Equal(new[] { "PIECE", "PACK" }, lines.Select(l => l.Element(Data + "unitOfMeasure").Value));

        var rates = inv.Descendants(Data + "summaryByVatRate").ToList();
        // Rates are written as fractions, in the order the lines first use them.
        Assert.Equal(new[] { "0.27", "0.05" }, rates.Select(r => r.Descendants(Data + "vatPercentage").Single().Value));
        Assert.Equal("100", rates[1].Descendants(Data + "vatRateVatAmount").Single().Value);
        Assert.Equal("2100.01", inv.Descendants(Data + "invoiceNetAmount").Single().Value);
        // 2100.01 net plus 27.00 and 100.00 VAT gives the gross 2227.01.
        Assert.Equal("2227.01", inv.Descendants(Data + "invoiceGrossAmount").Single().Value);
        // A non-storno invoice has no reference, even though EredetiSzamlaszam is set.
        Assert.Empty(inv.Descendants(Data + "invoiceReference"));

        // The childless invoiceOperation element is the one holding the operation name; another
        // element of the same name has children.
        var op = ops.Descendants().Single(e => e.Name.LocalName == "invoiceOperation" && !e.HasElements).Value;
        var data = ops.Descendants().Single(e => e.Name.LocalName == "invoiceData").Value;
        Assert.Equal("CREATE", op);
        // The checksum covers the operation name followed by the base64 data.
        Assert.Equal(Sha3("CREATE" + data), crc);
    }

    [Fact]
    public void Storno_references_the_original_and_numbers_lines_after_its_own()
    {
        var (ops, inv, crc) = Build(Invoice(true));

        Assert.Equal("SZ41", inv.Descendants(Data + "originalInvoiceNumber").Single().Value);
        // The two storno lines refer to numbers 3 and 4, counting on from the original's two
        // lines.
        Assert.Equal(new[] { "3", "4" }, inv.Descendants(Data + "lineNumberReference").Select(e => e.Value));
        var data = ops.Descendants().Single(e => e.Name.LocalName == "invoiceData").Value;
        Assert.Equal("STORNO", ops.Descendants().Single(e => e.Name.LocalName == "invoiceOperation" && !e.HasElements).Value);
        Assert.Equal(Sha3("STORNO" + data), crc);
    }
}
