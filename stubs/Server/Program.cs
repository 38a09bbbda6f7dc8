// Stand-in for the game's server: `dotnet run --project stubs/Server [-- DATA_DIR]` serves until stopped.
using System;
using System.IO;
using System.Threading;

namespace PaiBloks.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string dataDir = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "data");
            using (var server = new GameServer(dataDir))
            {
                Console.WriteLine("server: listening on " + server.BaseUrl + ", data " + dataDir);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
