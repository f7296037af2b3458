using DorneZa.Shared.Protocol;
using MessagePack;

namespace DorneZa.Tests;

public class NetClientTests
{
    [Fact]
    public void Messages_cross_both_ways_and_StatsClient_takes_the_snapshot()
    {
        using var peer = new TestPeer();
        using var client = new TestClient(peer.Port);
        var connected = false;
        var updates = 0;
        client.Net.OnConnected += () => connected = true;
        client.Stats.OnUpdated += () => updates++;
        client.Until(() => connected, alsoPoll: peer.Poll);

        client.Net.SendReliable(OpCode.LeaveMatchRequest, new LeaveMatchRequest { MatchId = "m-7" });
        client.Until(() => peer.Received.Any(r => r.Op == OpCode.LeaveMatchRequest), alsoPoll: peer.Poll);
        var leave = peer.Received.Single(r => r.Op == OpCode.LeaveMatchRequest);
        Assert.Equal("m-7", MessagePackSerializer.Deserialize<LeaveMatchRequest>(leave.Payload).MatchId);

        // StatsClient asks only once logged in, and takes every counter from the answer.
        client.Net.MarkInLobby();
        client.Until(() => peer.Received.Any(r => r.Op == OpCode.StatsRequest), alsoPoll: peer.Poll);
        peer.Send(OpCode.StatsSnapshot, new StatsSnapshot { Kills = 1, Deaths = 2, Hits = 3, Wins = 4, Losses = 5 });
        client.Until(() => updates > 0, alsoPoll: peer.Poll);
        Assert.Equal((1, 2, 3, 4, 5), (client.Stats.Kills, client.Stats.Deaths, client.Stats.Hits, client.Stats.Wins, client.Stats.Losses));
    }

    [Fact]
    public void A_failed_connect_reports_the_reason()
    {
        int port;
        using (var closed = new TestPeer()) port = closed.Port;
        using var client = new TestClient(port);
        string? reason = null;
        client.Net.OnDisconnected += r => reason = r;
        client.Until(() => reason is not null, seconds: 15);
        Assert.False(client.Net.IsConnected);
        Assert.Equal(DorneZa.Client.Core.NetClient.State.Disconnected, client.Net.CurrentState);
    }
}
