/*
 * Tests of NetClient against a TestPeer: messages in both directions and StatsClient taking a
 * snapshot, a failed connect, and PlayScene ignoring late messages of a match it has left.
 * TestPeer handles events only when polled, so every wait polls both sides.
 */
using DorneZa.Client.Core;
using DorneZa.Client.Scenes;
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

        // Client to peer: the peer strips the two-byte opcode and the rest is the MessagePack body
        // of the request.
        client.Net.SendReliable(OpCode.LeaveMatchRequest, new LeaveMatchRequest { MatchId = "m-7" });
        client.Until(() => peer.Received.Any(r => r.Op == OpCode.LeaveMatchRequest), alsoPoll: peer.Poll);
        var leave = peer.Received.Single(r => r.Op == OpCode.LeaveMatchRequest);
        Assert.Equal("m-7", MessagePackSerializer.Deserialize<LeaveMatchRequest>(leave.Payload).MatchId);

        // StatsClient asks only once logged in, and takes every counter from the answer.
        client.Net.MarkInLobby();
        client.Until(() => peer.Received.Any(r => r.Op == OpCode.StatsRequest), alsoPoll: peer.Poll);
        // Peer to client: the snapshot must reach StatsClient and raise OnUpdated.
        peer.Send(OpCode.StatsSnapshot, new StatsSnapshot { Kills = 1, Deaths = 2, Hits = 3, Wins = 4, Losses = 5 });
        client.Until(() => updates > 0, alsoPoll: peer.Poll);
        Assert.Equal((1, 2, 3, 4, 5), (client.Stats.Kills, client.Stats.Deaths, client.Stats.Hits, client.Stats.Wins, client.Stats.Losses));
    }

    [Fact]
    public void A_failed_connect_reports_the_reason()
    {
        int port;
        // The port of a TestPeer that has already been stopped, so nothing listens there and the
        // connect must fail.
        using (var closed = new TestPeer()) port = closed.Port;
        using var client = new TestClient(port);
        string? reason = null;
        client.Net.OnDisconnected += r => reason = r;
        // The wait is longer than Until's default 10 seconds, to leave time for the failed connect
        // to be reported.
        client.Until(() => reason is not null, seconds: 15);
        Assert.False(client.Net.IsConnected);
        Assert.Equal(DorneZa.Client.Core.NetClient.State.Disconnected, client.Net.CurrentState);
    }

    [Fact]
    public void Late_messages_of_a_left_match_do_not_reopen_the_play_scene_but_a_new_match_does()
    {
        using var peer = new TestPeer();
        // A GameApp with a temporary session file; the using disposes its NetClient, and PlayScene
        // reacts to the messages it receives.
        var app = new GameApp(TestClient.TempPath());
        using var net = app.Net;
        var play = new PlayScene(app);
        var received = new List<OpCode>();
        net.OnMessage += (op, _) => received.Add(op);
        void Until(Func<bool> done) => TestClient.Until(done, () => { net.Poll(); peer.Poll(); });
        net.Connect("127.0.0.1", peer.Port);
        Until(() => net.IsConnected);

        peer.Send(OpCode.MatchAssigned, new MatchAssigned { MatchId = "m-1", PlayerId = "p-1" });
        peer.Send(OpCode.MatchStarted, new MatchStarted { MatchId = "m-1" });
        Until(() => play.IsActive);
        // From here on, messages of m-1 must leave the scene inactive.
        play.Deactivate();

        peer.Send(OpCode.ServerStateSnapshot, new ServerStateSnapshot { MatchId = "m-1", Tick = 9 });
        peer.Send(OpCode.MatchResult, new MatchResult { MatchId = "m-1" });
        // Waiting for MatchResult, which the peer sent after the snapshot over a ReliableOrdered
        // channel, means both late m-1 messages have been handled.
        Until(() => received.Contains(OpCode.MatchResult));
        Assert.False(play.IsActive);

        // A snapshot for another match id reopens the scene, and it must carry no result over from
        // m-1.
        peer.Send(OpCode.ServerStateSnapshot, new ServerStateSnapshot { MatchId = "m-2", Tick = 1 });
        Until(() => play.IsActive);
        Assert.False(play.HasResult);
    }
}
