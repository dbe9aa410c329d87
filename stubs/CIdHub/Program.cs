// Stand-in for the identity hub server: runs HubServer until the process is stopped (Ctrl+C).
// Options: --port <port> (default 443, the app's hub port), --address <loopback address> (default 127.0.0.1), --user <e-mail>:<password> (repeatable: users who can sign in),
// --account <e-mail>:<broker>:<currency>:<balance>:<leverage>:demo|live[:<access rights>[:<bonus>]] (repeatable, after its user: a trader account
// of the user), --usd-rate <currency>=<USD for one unit> (repeatable, before the accounts: their balance in USD), --margin-call / --stop-out <percent>
// (the groups' levels, default 100 and 50).
// --symbol <name>:<price>:<digits>:Forex|Metals|Indices|Crypto (repeatable: the market's symbols; else those of symbols.txt beside the program).
// --closed <symbol name> (repeatable: that symbol's market is closed now; its one session opens an hour from now, for an hour).
// --provider <name>:<currency>:<balance>:<min investment>:demo|live:<day results, comma-separated> (repeatable: a strategy to copy).
// --provider-trade <provider name>:<symbol>:buy|sell:<volume>:<entry price>:<days ago opened>[:<close price>:<days ago closed>[:<channel>]] (after its provider).
// --manager <e-mail>:<password> (repeatable: the broker's managers, who write to users in the chat).
// --partners <file> (after the users: the partner program's partners and referrals, see HubServer.Partner.cs).
// --eula-pending <e-mail> (repeatable, after the users: a user who has not acknowledged the updated licence agreement, see HubServer.Agreements.cs).
// The console takes the broker desk's chat lines: "say <e-mail> <text>" and "send <e-mail> <file path> [<text>]", and
// "price <symbol> <bid>" (the symbol's bid moves there and its walk goes on from it: a run that needs a price reached), and "account <what --account
// takes>" (a trader account added to a user; a signed-in owner's hub connections are told of it).
// --feed <file> (news, calendar events, chart patterns and sentiments: format in HubServer.Blotter.cs; stubs/CIdHub/feed.txt is one).
// --tokens <file> (after the users: the sign-in tokens are kept in the file, so that the hub started again takes those it gave).
// --maintenance-until <UTC time, as 2025-06-01T12:00:00Z> and --maintenance-message <text>: the platform is in maintenance from the
// start until then (new connections refused), and GET /maintenance.json over plain HTTP on the hub's address and port tells it.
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
            using var server = new HubServer(port, address == null ? null : System.Net.IPAddress.Parse(address), false);
            for (var i = 0; i < args.Length - 1; i++)
            {
                if (args[i] == "--user" && args[i + 1].Split(':', 2) is { Length: 2 } user)
                    Console.WriteLine($"user {user[0]}: id {server.AddUser(user[0], user[1])}");
                if (args[i] == "--usd-rate" && args[i + 1].Split('=', 2) is { Length: 2 } rate)
                    server.UsdRates[rate[0]] = decimal.Parse(rate[1], System.Globalization.CultureInfo.InvariantCulture);
                if (args[i] == "--margin-call")
                    server.MarginCall = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                if (args[i] == "--stop-out")
                    server.MarginStopout = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                if (args[i] == "--manager" && args[i + 1].Split(':', 2) is { Length: 2 } manager)
                    Console.WriteLine($"manager {manager[0]}: id {server.AddManager(manager[0], manager[1])}");
                if (args[i] == "--account")
                    PrintAccount(server.AddAccount(args[i + 1]));
                if (args[i] == "--symbol" && args[i + 1].Split(':') is { Length: 4 } symbol)
                    Console.WriteLine($"symbol {symbol[0]}: id {server.AddSymbol(symbol[0], double.Parse(symbol[1], System.Globalization.CultureInfo.InvariantCulture), int.Parse(symbol[2]), symbol[3])}");
                if (args[i] == "--closed")
                    server.ClosedMarkets.Add(args[i + 1]);
                if (args[i] == "--provider" && server.AddProvider(args[i + 1]) is var provider)
                    Console.WriteLine($"strategy {provider.Name}: id {provider.Id}, all-time ROI {provider.Roi(provider.Created):P2}");
                if (args[i] == "--provider-trade" && server.AddProviderTrade(args[i + 1]) is var trade)
                    Console.WriteLine($"strategy trade {trade.Id}: {trade.Symbol} {(trade.Closed == null ? "open" : "closed")}");
                if (args[i] == "--feed")
                    Console.WriteLine($"feed {args[i + 1]}: {server.LoadFeed(args[i + 1])} items");
                if (args[i] == "--partners")
                    server.LoadPartners(args[i + 1]);
                if (args[i] == "--eula-pending")
                    server.SetEulaPending(args[i + 1]);
                if (args[i] == "--tokens")
                    server.LoadTokens(args[i + 1]);
                if (args[i] == "--maintenance-until")
                    server.MaintenanceUntil = DateTime.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
                if (args[i] == "--maintenance-message")
                    server.MaintenanceMessage = args[i + 1];
            }

            server.Listen();
            Console.WriteLine($"identity hub stand-in on {address ?? "127.0.0.1"}:{server.Port}");
            if (server.MaintenanceUntil != null)
                Console.WriteLine($"in maintenance until {server.MaintenanceUntil:u}: {server.MaintenanceMessage}");
            for (string line; (line = Console.ReadLine()) != null;)
            {
                var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (words.Length == 3 && words[0] == "say")
                        Console.WriteLine($"chat message {server.SendBrokerMessage(words[1], words[2])} to {words[1]}");
                    else if (words.Length == 3 && words[0] == "send" && words[2].Split(' ', 2) is var file)
                        Console.WriteLine($"chat message {server.SendBrokerMessage(words[1], file.Length > 1 ? file[1] : "", System.IO.Path.GetFileName(file[0]), System.IO.File.ReadAllBytes(file[0]))} to {words[1]}");
                    else if (words.Length == 2 && words[0] == "account")
                        PrintAccount(server.AddAccount(words[1]));
                    else if (words.Length == 3 && words[0] == "price" && server.SymbolIdByName(words[1]) is long symbolId
                        && double.TryParse(words[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var bid))
                    {
                        server.MovePrice(symbolId, bid);
                        Console.WriteLine($"price {words[1]}: bid {server.Quote(symbolId).Bid.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
                    }
                }
                catch (Exception exception) when (exception is ArgumentException || exception is FormatException || exception is System.IO.IOException)
                {
                    Console.WriteLine(exception.Message);
                }
            }

            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        private static void PrintAccount(HubServer.TraderAccount account) =>
            Console.WriteLine($"account {account.Owner.Email}: id {account.Id}, login {account.Login}, {account.BrokerName}, {account.Currency}, {(account.Live ? "live" : "demo")}");
    }
}
