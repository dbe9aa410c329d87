// Stand-in for the identity hub server: runs HubServer until the process is stopped (Ctrl+C).
// Options: --port <port> (default 443, the app's hub port), --address <loopback address> (default 127.0.0.1), --user <e-mail>:<password> (repeatable: users who can sign in),
// --account <e-mail>:<broker>:<currency>:<balance>:<leverage>:demo|live[:<access rights>] (repeatable, after its user: a trader account of the user),
// --symbol <name>:<price>:<digits>:Forex|Metals|Indices|Crypto (repeatable: the market's symbols; a default list without it),
// --feed <file> (news, calendar events, chart patterns and sentiments: format in HubServer.Blotter.cs; stubs/CIdHub/feed.txt is one).
using System;
using System.Linq;

namespace CIdHub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = int.Parse(args.SkipWhile(a => a != "--port").Skip(1).FirstOrDefault() ?? "443");
            var address = args.SkipWhile(a => a != "--address").Skip(1).FirstOrDefault();
            using var server = new HubServer(port, address == null ? null : System.Net.IPAddress.Parse(address));
            for (var i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--user" && args[i + 1].Split(':', 2) is { Length: 2 } user)
                    Console.WriteLine($"user {user[0]}: id {server.AddUser(user[0], user[1])}");
                if (args[i] == "--account" && server.AddAccount(args[i + 1]) is var account)
                    Console.WriteLine($"account {account.Owner.Email}: id {account.Id}, login {account.Login}, {account.BrokerName}, {account.Currency}, {(account.Live ? "live" : "demo")}");
                if (args[i] == "--symbol" && args[i + 1].Split(':') is { Length: 4 } symbol)
                    Console.WriteLine($"symbol {symbol[0]}: id {server.AddSymbol(symbol[0], double.Parse(symbol[1], System.Globalization.CultureInfo.InvariantCulture), int.Parse(symbol[2]), symbol[3])}");
                if (args[i] == "--feed")
                    Console.WriteLine($"feed {args[i + 1]}: {server.LoadFeed(args[i + 1])} items");
            }

            Console.WriteLine($"identity hub stand-in on {address ?? "127.0.0.1"}:{server.Port}");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
