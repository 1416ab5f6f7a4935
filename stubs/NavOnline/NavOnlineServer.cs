// Stand-in for the tax authority's online invoice service (NAV, API 3.0), written from the
// program's client (005 NavMainManager, ResultProcessor): it serves the five paths the client
// posts to on 127.0.0.1, checks the technical user and signature of every request, hands out
// encrypted exchange tokens, keeps the invoices sent and answers their status.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace NavOnline;

public record NavTechUser(string Login, string Password, string SignKey, string ExchangeKey, string TaxNumber);

public class NavOnlineServer : IDisposable
{
    static readonly XNamespace Api = "http://schemas.nav.gov.hu/OSA/3.0/api";
    static readonly XNamespace Common = "http://schemas.nav.gov.hu/NTCA/1.0/common";

    private readonly NavTechUser _user;
    private readonly string _registryFile;
    private readonly HttpListener _listener = new HttpListener();
    private readonly ConcurrentDictionary<string, bool> _tokens = new();
    private readonly ConcurrentDictionary<string, (string Operation, string InvoiceXml)> _transactions = new();

    public string BaseAddress { get; private set; }

    public NavOnlineServer(NavTechUser user, string registryFile)
    {
        _user = user;
        _registryFile = registryFile;
    }

    public void Start(int port)
    {
        BaseAddress = $"http://127.0.0.1:{port}";
        _listener.Prefixes.Add(BaseAddress + "/");
        _listener.Start();
        Task.Run(Listen);
    }

    private async Task Listen()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception) when (!_listener.IsListening)
            {
                return;
            }
            try
            {
                string body = await new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEndAsync();
                var (status, answer) = Handle(context.Request.Url.AbsolutePath, body);
                byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString());
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/xml";
                context.Response.ContentLength64 = bytes.Length;
                await context.Response.OutputStream.WriteAsync(bytes);
            }
            finally
            {
                context.Response.Close();
            }
        }
    }

    private (int Status, XDocument Answer) Handle(string path, string body)
    {
        XDocument request;
        try
        {
            request = XDocument.Parse(body);
        }
        catch (Exception)
        {
            return Error(400, "INVALID_REQUEST", "A kérés nem értelmezhető XML");
        }
        string operation = path.Substring(path.LastIndexOf('/') + 1);
        string signatureTail = "";
        if (operation == "manageInvoice")
        {
            var op = request.Descendants().FirstOrDefault(e => e.Name.LocalName == "invoiceOperation" && !e.HasElements)?.Value;
            signatureTail = Sha3(op + Value(request, "invoiceData"));
        }
        var failure = CheckUser(request, signatureTail);
        if (failure != null)
        {
            return failure.Value;
        }
        switch (operation)
        {
            case "tokenExchange": return TokenExchange();
            case "manageInvoice": return ManageInvoice(request);
            case "queryTransactionStatus": return QueryTransactionStatus(request);
            case "queryInvoiceData": return QueryInvoiceData(request);
            case "queryTaxpayer": return QueryTaxpayer(request);
            default: return Error(404, "INVALID_REQUEST", "Ismeretlen művelet: " + operation);
        }
    }

    private (int, XDocument)? CheckUser(XDocument request, string signatureTail)
    {
        string requestId = Value(request, "requestId");
        string timestamp = new string(Value(request, "timestamp").Where(char.IsDigit).ToArray());
        if (requestId == "" || timestamp.Length < 14)
        {
            return Error(400, "INVALID_REQUEST", "Hiányzó fejléc");
        }
        string passwordHash = Convert.ToHexString(SHA512.HashData(Encoding.UTF8.GetBytes(_user.Password)));
        var user = request.Descendants().FirstOrDefault(e => e.Name.LocalName == "user");
        string UserValue(string name) => user?.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
        if (UserValue("login") != _user.Login || UserValue("passwordHash") != passwordHash || UserValue("taxNumber") != _user.TaxNumber)
        {
            return Error(401, "INVALID_SECURITY_USER", "Helytelen authentikációs adatok");
        }
        // The signature is checked with the first invoiceOperation and invoiceData only; the NAV
        // service expects one hash per operation in a batch of up to 100, so a batch signed that
        // way fails here.
        if (UserValue("requestSignature") != Sha3(requestId + timestamp.Substring(0, 14) + _user.SignKey + signatureTail))
        {
            return Error(401, "INVALID_REQUEST_SIGNATURE", "Helytelen kérés aláírás");
        }
        return null;
    }

    private (int, XDocument) TokenExchange()
    {
        string token = Guid.NewGuid().ToString("N");
        _tokens[token] = false;
        using var aes = Aes.Create();
        aes.Key = Encoding.ASCII.GetBytes(_user.ExchangeKey);
        byte[] encoded = aes.EncryptEcb(Encoding.ASCII.GetBytes(token), PaddingMode.PKCS7);
        return Ok("TokenExchangeResponse",
            new XElement(Api + "encodedExchangeToken", Convert.ToBase64String(encoded)),
            new XElement(Api + "tokenValidityFrom", DateTime.UtcNow.ToString("o")),
            new XElement(Api + "tokenValidityTo", DateTime.UtcNow.AddMinutes(5).ToString("o")));
    }

    private (int, XDocument) ManageInvoice(XDocument request)
    {
        string token = Value(request, "exchangeToken");
        // Single use is enforced, but the five-minute validity stated in the token answer is not;
        // the NAV service refuses an expired token.
        if (!_tokens.TryUpdate(token, true, false))
        {
            return Error(400, "INVALID_EXCHANGE_TOKEN", "Érvénytelen vagy már felhasznált token");
        }
        string operation = request.Descendants().First(e => e.Name.LocalName == "invoiceOperation" && !e.HasElements).Value;
        string invoiceXml;
        try
        {
            invoiceXml = Encoding.UTF8.GetString(Convert.FromBase64String(Value(request, "invoiceData")));
        }
        catch (FormatException)
        {
            return Error(400, "INVALID_REQUEST", "Az invoiceData nem base64");
        }
        string transactionId = Convert.ToHexString(RandomNumberGenerator.GetBytes(10));
        // Only one invoice is kept per request; the NAV service accepts several per call and
        // reports each by its index, while here the status always carries index 1.
        _transactions[transactionId] = (operation, invoiceXml);
        return Ok("ManageInvoiceResponse", new XElement(Api + "transactionId", transactionId));
    }

    /// <summary>
    /// The operation (CREATE, STORNO, ...) an invoice was sent with, by its transaction id.
    /// </summary>
    public string OperationOf(string transactionId) => _transactions.TryGetValue(transactionId, out var t) ? t.Operation : null;

    private (int, XDocument) QueryTransactionStatus(XDocument request)
    {
        string transactionId = Value(request, "transactionId");
        if (!_transactions.TryGetValue(transactionId, out var transaction))
        {
            return Error(400, "INVALID_REQUEST", "Ismeretlen tranzakció: " + transactionId);
        }
        string problem = null;
        // Only a missing invoice number, or a supplier tax number other than the user's, aborts
        // the invoice here; the NAV service also validates against its schemas and business rules
        // and may add warnings to a DONE result.
        try
        {
            var invoice = XDocument.Parse(transaction.InvoiceXml);
            if (Value(invoice, "invoiceNumber") == "")
            {
                problem = "Hiányzó számlaszám";
            }
            else if (invoice.Descendants().FirstOrDefault(e => e.Name.LocalName == "supplierTaxNumber")?
                         .Elements().FirstOrDefault(e => e.Name.LocalName == "taxpayerId")?.Value != _user.TaxNumber)
            {
                problem = "Az eladó adószáma nem a technikai felhasználóé";
            }
        }
        catch (Exception)
        {
            problem = "A számla adat nem értelmezhető XML";
        }
        var result = new XElement(Api + "processingResult",
            new XElement(Api + "index", 1),
            new XElement(Api + "invoiceStatus", problem == null ? "DONE" : "ABORTED"));
        if (problem != null)
        {
            result.Add(new XElement(Api + "technicalValidationMessages",
                new XElement(Api + "validationResultCode", "ERROR"),
                new XElement(Api + "validationErrorCode", "SCHEMA_VIOLATION"),
                new XElement(Api + "message", problem)));
        }
        return Ok("QueryTransactionStatusResponse", new XElement(Api + "processingResults", result));
    }

    private (int, XDocument) QueryInvoiceData(XDocument request)
    {
        string number = Value(request, "invoiceNumber");
        var found = _transactions.FirstOrDefault(t => InvoiceNumberOf(t.Value.InvoiceXml) == number);
        if (found.Key == null || Value(request, "invoiceDirection") != "OUTBOUND")
        {
            return Ok("QueryInvoiceDataResponse");
        }
        return Ok("QueryInvoiceDataResponse",
            new XElement(Api + "invoiceDataResult",
                new XElement(Api + "invoiceData", Convert.ToBase64String(Encoding.UTF8.GetBytes(found.Value.InvoiceXml))),
                new XElement(Api + "auditData",
                    new XElement(Api + "transactionId", found.Key))));
    }

    private (int, XDocument) QueryTaxpayer(XDocument request)
    {
        // The user block holds a taxNumber too; the one asked for stands directly under the root.
        string taxNumber = request.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "taxNumber")?.Value;
        // The answer comes from the registry file, not the NAV register: lines starting with # are
        // skipped, and only a row of exactly seven ';' fields whose first field is the requested
        // number matches.
        var row = File.ReadLines(_registryFile)
            .Where(l => !l.StartsWith('#'))
            .Select(l => l.Split(';'))
            .FirstOrDefault(f => f.Length == 7 && f[0] == taxNumber);
        if (row == null)
        {
            return Ok("QueryTaxpayerResponse", new XElement(Api + "taxpayerValidity", false));
        }
        XNamespace data = "http://schemas.nav.gov.hu/OSA/3.0/data";
        XNamespace bas = "http://schemas.nav.gov.hu/OSA/3.0/base";
        return Ok("QueryTaxpayerResponse",
            new XElement(Api + "taxpayerValidity", true),
            new XElement(Api + "taxpayerData",
                new XElement(data + "taxpayerName", row[1]),
                new XElement(data + "taxpayerAddressList",
                    new XElement(data + "taxpayerAddressItem",
                        new XElement(data + "taxpayerAddressType", "HQ"),
                        new XElement(data + "taxpayerAddress",
                            new XElement(bas + "countryCode", "HU"),
                            new XElement(bas + "postalCode", row[2]),
                            new XElement(bas + "city", row[3]),
                            new XElement(bas + "streetName", row[4]),
                            new XElement(bas + "publicPlaceCategory", row[5]),
                            new XElement(bas + "number", row[6]))))));
    }

    private static string InvoiceNumberOf(string invoiceXml)
    {
        try
        {
            return Value(XDocument.Parse(invoiceXml), "invoiceNumber");
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static string Value(XDocument doc, string localName) =>
        doc.Descendants().FirstOrDefault(e => e.Name.LocalName == localName)?.Value ?? "";

    private static string Sha3(string text) => Convert.ToHexString(SHA3_512.HashData(Encoding.UTF8.GetBytes(text)));

    private static XElement Header() => new XElement(Common + "header",
        new XElement(Common + "requestId", Guid.NewGuid().ToString("N").Substring(0, 20)),
        new XElement(Common + "timestamp", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")),
        new XElement(Common + "requestVersion", "3.0"),
        new XElement(Common + "headerVersion", "1.0"));

    private static (int, XDocument) Ok(string root, params XElement[] content) =>
        (200, new XDocument(new XElement(Api + root,
            new XAttribute(XNamespace.Xmlns + "common", Common),
            Header(),
            new XElement(Common + "result", new XElement(Common + "funcCode", "OK")),
            content)));

    private static (int, XDocument) Error(int status, string errorCode, string message) =>
        (status, new XDocument(new XElement(Common + "GeneralErrorResponse",
            new XAttribute(XNamespace.Xmlns + "common", Common),
            Header(),
            new XElement(Common + "result",
                new XElement(Common + "funcCode", "ERROR"),
                new XElement(Common + "errorCode", errorCode),
                new XElement(Common + "message", message)))));

    public void Dispose()
    {
        if (_listener.IsListening)
        {
            _listener.Stop();
        }
        _listener.Close();
    }
}
