// Stands in for the game server: the start of the loopback server (port and data folder from settings).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        // GameServer [port [data folder]]; else GAME_SERVER_PORT (default 8800) and GAME_SERVER_DATA.
        public static int Main(string[] args)
        {
            string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            int port = string.IsNullOrEmpty(portText) ? 8800 : int.Parse(portText);
            string data = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
            using (Server server = new Server(port, data))
            {
                server.Start();
                Console.WriteLine("GameServer: {0} acts, listening on http://127.0.0.1:{1}/", server.ActCount, server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
