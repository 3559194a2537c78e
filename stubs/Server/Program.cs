// Stand-in for the project backend (stubs/Server): the console program.
//   mono Server.exe --port <p> --data <folder> [--user email:password ...]
// Each --user adds a free account (with its own company and group) unless the data folder already holds it.
using System;
using System.Linq;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = 8085;
            string data = "server-data";
            var users = new System.Collections.Generic.List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--user") users.Add(args[i + 1]);
            }
            var backend = new Backend(port, data);
            foreach (var u in users)
            {
                var parts = u.Split(new[] { ':' }, 2);
                if (!backend.state.users.Values.Any(x => x.mailAddress == parts[0])) backend.addUser(parts[0], parts.Length > 1 ? parts[1] : "");
            }
            Console.WriteLine($"Backend stand-in on {backend.baseUrl}, data in {backend.dataDir}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
