// Stand-in for the tax authority's online invoice service (NAV, API 3.0): starts the server
// of NavOnlineServer.cs on 127.0.0.1 with the technical user given on the command line.
using NavOnline;

var settings = new Dictionary<string, string>();
for (int i = 0; i + 1 < args.Length; i += 2)
{
    settings[args[i].TrimStart('-')] = args[i + 1];
}
string Get(string name) => settings.TryGetValue(name, out var v) ? v : throw new ArgumentException("missing --" + name);

var user = new NavTechUser(Get("login"), Get("password"), Get("signkey"), Get("exchangekey"), Get("taxnumber"));
using var server = new NavOnlineServer(user, Path.Combine(AppContext.BaseDirectory, "taxpayers.txt"));
server.Start(int.Parse(Get("port")));
Console.WriteLine($"NAV online stand-in listening on {server.BaseAddress}; Enter stops it.");
if (Console.IsInputRedirected)
{
    Thread.Sleep(Timeout.Infinite);
}
Console.ReadLine();
