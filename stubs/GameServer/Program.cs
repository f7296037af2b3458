// Stand-in for the game server that the client connects to, which is not part of this repository.
// It listens on 127.0.0.1 (--port, default 7777) and computes every answer from what the clients
// send: accounts, stats and leaderboard in memory, queues and votes, and matches run at 30 Hz.
namespace DorneZa.GameServer;

public static class Program
{
    public static void Main(string[] args)
    {
        var index = Array.IndexOf(args, "--port");
        var port = index >= 0 && index + 1 < args.Length ? int.Parse(args[index + 1]) : 7777;
        using var stop = new CancellationTokenSource();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
        var server = new GameServer(port);
        Console.WriteLine($"Stand-in game server listening on 127.0.0.1:{server.Port}");
        server.Run(stop.Token);
    }
}
