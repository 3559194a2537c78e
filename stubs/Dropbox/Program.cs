// Stand-in for the Dropbox service (not Dropbox's code): a console program serving the files and folders under
// one folder as one account, for the app's Dropbox client (BoxitClient).
// Usage: mono Dropbox.exe --port <p> --root <folder> [--email <account e-mail>] [--token-lifetime <seconds>]
using System;
using System.Threading;

namespace DropboxStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            string root = null, email = "dropbox-user@localhost";
            var lifetime = TimeSpan.FromHours(4);
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--root": root = args[i + 1]; break;
                    case "--email": email = args[i + 1]; break;
                    case "--token-lifetime": lifetime = TimeSpan.FromSeconds(double.Parse(args[i + 1])); break;
                }
            }
            if (port <= 0 || root == null)
            {
                Console.Error.WriteLine("usage: Dropbox.exe --port <p> --root <folder> [--email <account e-mail>] [--token-lifetime <seconds>]");
                return 2;
            }
            var server = new DropboxServer(root, email, lifetime, Console.Out);
            server.start(port);
            Console.Out.WriteLine("Dropbox stand-in on port " + port + ", serving " + server.root + " as " + email);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
