// Stand-in game server: the console program. Ports come from GAMESERVER_HTTP_PORT / GAMESERVER_HALL_PORT /
// GAMESERVER_GAME_PORT or the arguments "http hall game"; it prints them and runs until it is stopped.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int[] ports = { 18080, 18081, 18082 };
            string[] names = { "GAMESERVER_HTTP_PORT", "GAMESERVER_HALL_PORT", "GAMESERVER_GAME_PORT" };
            for (int i = 0; i < 3; i++)
            {
                string v = i < args.Length ? args[i] : Environment.GetEnvironmentVariable(names[i]);
                if (!string.IsNullOrEmpty(v)) ports[i] = int.Parse(v);
            }
            var server = new Server(ports[0], ports[1], ports[2]) { Log = Console.Out };
            server.Start();
            Console.WriteLine("GameServer on 127.0.0.1: http {0}, hall {1}, game {2}", server.HttpPort, server.HallPort, server.GamePort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
