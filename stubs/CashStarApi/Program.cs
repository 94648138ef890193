// CashStar API stand-in (the CashStar API is an outside server): an HTTP server on 127.0.0.1 at the port it
// is given, knowing the accounts (API key and password, basic auth) and merchant codes it is started with.
// It issues orders and cards for POST <base>order/ and imports cards for POST <base>merchant/<code>/import/,
// where <base> is one path segment, such as /v2/.
// Usage: CashStarApiStandIn <port> <apikey:password>[,...] <merchant code>[,...]
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

int port = int.Parse(args[0]);
var accounts = args[1].Split(',').Select(a => a.Split(':', 2)).ToDictionary(a => a[0], a => a[1]);
var merchants = new HashSet<string>(args[2].Split(','), StringComparer.OrdinalIgnoreCase);
int orders = 0;

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"CashStar API stand-in listening on 127.0.0.1:{port}");
while (true)
{
    HttpListenerContext context = await listener.GetContextAsync();
    int status;
    XElement answer;
    try
    {
        (status, answer) = Handle(context.Request);
    }
    catch (Exception e) when (e is System.Xml.XmlException or FormatException or InvalidOperationException)
    {
        (status, answer) = Error(4000, "The request body could not be read: " + e.Message);
    }
    byte[] body = Encoding.UTF8.GetBytes(answer.ToString(SaveOptions.DisableFormatting));
    context.Response.StatusCode = status;
    context.Response.ContentType = "application/xml; charset=utf-8";
    context.Response.ContentLength64 = body.Length;
    context.Response.OutputStream.Write(body);
    context.Response.Close();
}

(int, XElement) Handle(HttpListenerRequest request)
{
    string[] credentials = Encoding.UTF8.GetString(Convert.FromBase64String((request.Headers["Authorization"] ?? "Basic ").Substring(6))).Split(':', 2);
    if (credentials.Length != 2 || !accounts.TryGetValue(credentials[0], out string password) || password != credentials[1])
    {
        return Error(4001, "Authorization failed: unknown API key or wrong password.");
    }
    string path = request.Url.AbsolutePath;
    if (request.HttpMethod != "POST") return Error(4004, "Not found.");
    XElement body = XDocument.Load(request.InputStream).Root;
    string[] parts = path.Trim('/').Split('/');
    if (parts.Length == 2 && parts[1] == "order" && body.Name == "order")
    {
        var cards = body.Elements("egc").ToList();
        if (cards.Count == 0) return Error(4000, "An order needs at least one egc.");
        foreach (XElement card in cards)
        {
            if (!merchants.Contains((string)card.Attribute("merchant_code") ?? "")) return Error(4003, $"Unknown merchant code '{(string)card.Attribute("merchant_code")}'.");
            if (!(Balance(card) > 0)) return Error(4000, "initial_balance must be above zero.");
        }
        var order = new XElement("order", new XAttribute("order_number", "CS" + Interlocked.Increment(ref orders).ToString("D8")));
        if (body.Attribute("audit_number") != null) order.Add(new XAttribute("audit_number", (string)body.Attribute("audit_number")));
        foreach (XElement card in cards) order.Add(Card(card, Digits(16)));
        return (201, order);
    }
    if (parts.Length == 4 && parts[3] == "import" && parts[1] == "merchant" && body.Name == "egc")
    {
        if (!merchants.Contains(parts[^2])) return Error(4003, $"Unknown merchant code '{parts[^2]}'.");
        if (!(Balance(body) > 0)) return Error(4000, "initial_balance must be above zero.");
        string number = (string)body.Attribute("egc_number");
        if (string.IsNullOrEmpty(number)) return Error(4000, "egc_number is required for an import.");
        return (201, Card(body, number));
    }
    return Error(4004, "Not found.");
}

decimal? Balance(XElement card) =>
    decimal.TryParse((string)card.Attribute("initial_balance"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal balance) ? balance : null;

XElement Card(XElement requested, string number)
{
    string code = Digits(8);
    var card = new XElement("egc",
        new XAttribute("egc_number", number),
        new XAttribute("egc_code", code),
        new XAttribute("url", $"http://127.0.0.1:{port}/egc/{code}"),
        new XAttribute("status", "active"));
    foreach (string name in new[] { "merchant_code", "initial_balance", "currency" })
    {
        if (requested.Attribute(name) != null) card.Add(new XAttribute(name, (string)requested.Attribute(name)));
    }
    return card;
}

string Digits(int count) => string.Concat(Enumerable.Range(0, count).Select(_ => (char)('0' + RandomNumberGenerator.GetInt32(10))));

(int, XElement) Error(int code, string message)
{
    int http = code == 4001 ? 401 : code == 4003 ? 403 : code == 4004 ? 404 : 400;
    return (http, new XElement("error", new XAttribute("error_code", code), new XAttribute("message", message), new XAttribute("http_code", http)));
}
