/*
 * Test helpers that join the real client parts to a real or scripted peer. StandInServer runs
 * GameServer on a background thread; TestClient wires NetClient, SessionStore, AuthClient and
 * StatsClient together and records every message and login outcome; TestPeer is a bare LiteNetLib
 * listener. Packets on both sides are a little-endian ushort opcode followed by a MessagePack
 * body. Nothing progresses unless polled, so the recording lists fill only inside Until, on the
 * test thread.
 */
using System.Buffers.Binary;
using System.Diagnostics;
using System.Net;
using DorneZa.Client.Auth;
using DorneZa.Client.Core;
using DorneZa.Client.Services;
using DorneZa.Shared.Protocol;
using LiteNetLib;
using MessagePack;

namespace DorneZa.Tests;

/// <summary>
/// The stand-in game server on a free loopback port, run on its own thread.
/// </summary>
public sealed class StandInServer : IDisposable
{
    private readonly CancellationTokenSource _stop = new();
    private readonly Thread _thread;

    public int Port { get; }

    public StandInServer()
    {
        // Port 0 lets the system choose a free port, which is read back from the server.
        var server = new GameServer.GameServer(0);
        Port = server.Port;
        // Run ends when the token is cancelled, and as a background thread it cannot keep the test
        // process alive.
        _thread = new Thread(() => server.Run(_stop.Token)) { IsBackground = true };
        _thread.Start();
    }

    public void Dispose()
    {
        // Cancel before Join, so Join returns once the server loop has stopped.
        _stop.Cancel();
        _thread.Join();
    }
}

/// <summary>
/// The client's network parts joined as GameApp joins them, recording every message received.
/// </summary>
public sealed class TestClient : IDisposable
{
    public readonly NetClient Net = new();
    public readonly SessionStore Sessions;
    public readonly AuthClient Auth;
    public readonly StatsClient Stats;
    public readonly List<(OpCode Op, byte[] Payload)> Received = [];
    public readonly List<string> Authed = [], Failed = [];

    public TestClient(int port, string? sessionPath = null, string serviceUrl = "https://play.example/")
    {
        // Without a path each client gets its own temporary file, so no session carries over
        // between clients.
        Sessions = new SessionStore(sessionPath ?? TempPath());
        Auth = new AuthClient(Net, Sessions, DorneZa.Shared.ReleaseInfo.Version, serviceUrl);
        Stats = new StatsClient(Net, 500);
        Net.OnMessage += (op, payload) => Received.Add((op, payload.ToArray()));
        Auth.OnAuthed += Authed.Add;
        Auth.OnAuthFailed += Failed.Add;
        // The connection starts here; callers wait for it with Until.
        Auth.Connect("127.0.0.1", port);
    }

    public static string TempPath() => Path.Combine(Path.GetTempPath(), $"dorneza-test-{Guid.NewGuid():N}.json");

    public bool Got(OpCode op) => Received.Any(r => r.Op == op);

    /// <summary>
    /// Deserializes the latest message with that opcode; Last throws if none has arrived, so
    /// callers wait with Got first.
    /// </summary>
    public T Last<T>(OpCode op) => MessagePackSerializer.Deserialize<T>(Received.Last(r => r.Op == op).Payload);

    /// <summary>
    /// Polls as GameApp's frame does until the condition holds, failing after the timeout.
    /// </summary>
    public void Until(Func<bool> done, double seconds = 10, Action? alsoPoll = null) =>
        Until(done, () =>
        {
            // The extra poll runs first, so a TestPeer's events are handled in the same pass.
            alsoPoll?.Invoke();
            Net.Poll();
            Auth.Tick();
            Stats.Tick();
        }, seconds);

    /// <summary>
    /// Calls poll until the condition holds, failing after the timeout.
    /// </summary>
    public static void Until(Func<bool> done, Action poll, double seconds = 10)
    {
        var clock = Stopwatch.StartNew();
        // The condition is checked before each poll, with 5 ms between passes.
        while (!done() && clock.Elapsed.TotalSeconds < seconds)
        {
            poll();
            Thread.Sleep(5);
        }
        // The condition is checked once more, so a condition that was met just as time ran out
        // still passes.
        Assert.True(done(), "timed out");
    }

    public void Register(string name, string password = "secret")
    {
        Until(() => Net.IsConnected);
        // The display name is the user name plus " Display".
        Auth.Register(name, name + " Display", password);
        Until(() => Authed.Contains(name));
    }

    public void Dispose() => Net.Dispose();
}

/// <summary>
/// A test's own LiteNetLib listener that speaks the client's packet layout and answers only what
/// the test sends.
/// </summary>
public sealed class TestPeer : IDisposable
{
    private readonly NetManager _manager;
    private NetPeer? _peer;
    public readonly List<(OpCode Op, byte[] Payload)> Received = [];

    public int Port => _manager.LocalPort;

    public TestPeer()
    {
        var listener = new EventBasedNetListener();
        // Only connections that present the client's ConnectionKey are accepted.
        listener.ConnectionRequestEvent += request => request.AcceptIfKey(NetClient.ConnectionKey);
        // Holds the most recent connection; Send needs a client to have connected first.
        listener.PeerConnectedEvent += peer => _peer = peer;
        listener.NetworkReceiveEvent += (_, reader, _, _) =>
        {
            var data = reader.GetRemainingBytes();
            // The first two bytes are the little-endian opcode and the rest is the MessagePack
            // body.
            Received.Add(((OpCode)BinaryPrimitives.ReadUInt16LittleEndian(data), data[2..]));
        };
        _manager = new NetManager(listener);
        // Listens on both IPv4 and IPv6 loopback, on a free port chosen by the system.
        _manager.Start(IPAddress.Loopback, IPAddress.IPv6Loopback, 0);
    }

    public void Poll() => _manager.PollEvents();

    public void Send<T>(OpCode op, T message)
    {
        var body = MessagePackSerializer.Serialize(message);
        var packet = new byte[2 + body.Length];
        BinaryPrimitives.WriteUInt16LittleEndian(packet, (ushort)op);
        body.CopyTo(packet, 2);
        // ReliableOrdered, so messages arrive in the order the test sends them.
        _peer!.Send(packet, DeliveryMethod.ReliableOrdered);
    }

    public void Dispose() => _manager.Stop();
}
