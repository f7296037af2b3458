// Stand-in for the game server that the client connects to: connections, accounts, stats,
// leaderboard, queues and votes. Everything lives in memory and runs on the thread of Run.
using System.Buffers.Binary;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using DorneZa.Shared.Protocol;
using LiteNetLib;
using MessagePack;
using MessagePack.Resolvers;

namespace DorneZa.GameServer;

public sealed class Account
{
    public int Id;
    public string Username = "";
    public string DisplayName = "";
    public byte[] PasswordHash = [];
    public int Kills, Deaths, Hits, Wins, Losses;
}

public sealed class Client(NetPeer peer)
{
    public readonly NetPeer Peer = peer;
    public Account? Account;
    public string? Token;
    public Queue? Queue;
    public Match? Match;
}

/// <summary>
/// Humans waiting for the same mode, team size and fill mode.
/// </summary>
public sealed class Queue
{
    public readonly string Id = Guid.NewGuid().ToString("N");
    public GameMode Mode;
    public TeamSizeMode TeamSize;
    public QueueFillMode FillMode;
    public readonly List<Client> Members = [];
    public double CreatedAt;
    public int LastStatusSecond = -1;
    public int VoteRound;
    public double VoteEndsAt;
    public readonly Dictionary<Client, bool> Votes = [];

    public int Needed => Mode switch
    {
        GameMode.Duel => 2,
        GameMode.Deathmatch => 4,
        GameMode.TeamDeathmatch => 2 * (int)TeamSize,
        _ => (int)TeamSize,
    };
}

public sealed class GameServer
{
    private const string ConnectionKey = "DorneZa";
    private const double VoteAfterSeconds = 5, VoteSeconds = 10;
    private const int MaxVoteRounds = 3;

    private readonly NetManager _manager;
    private readonly Dictionary<NetPeer, Client> _clients = [];
    private readonly List<Account> _accounts = [];
    private readonly Dictionary<string, Account> _tokens = [];
    private readonly List<Queue> _queues = [];
    private readonly List<Match> _matches = [];
    private readonly Stopwatch _clock = Stopwatch.StartNew();

    public int Port => _manager.LocalPort;
    public double Now => _clock.Elapsed.TotalSeconds;

    public GameServer(int port)
    {
        MessagePackSerializer.DefaultOptions = MessagePackSerializerOptions.Standard.WithResolver(
            CompositeResolver.Create(GeneratedMessagePackResolver.Instance, StandardResolver.Instance));
        var listener = new EventBasedNetListener();
        listener.ConnectionRequestEvent += request => request.AcceptIfKey(ConnectionKey);
        listener.PeerConnectedEvent += peer => _clients[peer] = new Client(peer);
        listener.PeerDisconnectedEvent += (peer, _) =>
        {
            if (!_clients.Remove(peer, out var client)) return;
            LeaveQueue(client);
            client.Match?.Remove(client);
        };
        listener.NetworkReceiveEvent += (peer, reader, _, _) =>
        {
            var data = reader.GetRemainingBytes();
            reader.Recycle();
            if (data.Length < 2 || !_clients.TryGetValue(peer, out var client)) return;
            try
            {
                Handle(client, (OpCode)BinaryPrimitives.ReadUInt16LittleEndian(data), data.AsMemory(2));
            }
            catch (MessagePackSerializationException e)
            {
                Console.WriteLine($"Dropped a malformed packet from peer {peer.Id}: {e.Message}");
            }
        };
        _manager = new NetManager(listener);
        if (!_manager.Start(IPAddress.Loopback, IPAddress.IPv6Loopback, port))
            throw new InvalidOperationException($"Cannot listen on 127.0.0.1:{port}");
    }

    /// <summary>
    /// Polls the network and advances queues and matches at 30 Hz until stopped.
    /// </summary>
    public void Run(CancellationToken stop)
    {
        const double step = 1 / 30.0;
        var next = Now;
        while (!stop.IsCancellationRequested)
        {
            _manager.PollEvents();
            if (Now >= next)
            {
                Tick((float)step);
                next += step;
            }
            Thread.Sleep(1);
        }
        _manager.Stop();
    }

    private static T Read<T>(ReadOnlyMemory<byte> payload) => MessagePackSerializer.Deserialize<T>(payload);

    private void Handle(Client client, OpCode op, ReadOnlyMemory<byte> payload)
    {
        switch (op)
        {
            case OpCode.ClientHello:
                Send(client, OpCode.ServerHello, new ServerHello { ServerVersion = DorneZa.Shared.ReleaseInfo.Version });
                break;
            case OpCode.RegisterRequest:
                Register(client, Read<RegisterRequest>(payload));
                break;
            case OpCode.LoginRequest:
                Login(client, Read<LoginRequest>(payload));
                break;
            case OpCode.SessionResume:
                Resume(client, Read<SessionResume>(payload));
                break;
            case OpCode.Logout:
                if (client.Token is not null) _tokens.Remove(client.Token);
                LeaveQueue(client);
                client.Match?.Remove(client);
                client.Account = null;
                client.Token = null;
                break;
            case OpCode.StatsRequest when client.Account is { } account:
                Send(client, OpCode.StatsSnapshot, new StatsSnapshot
                {
                    Kills = account.Kills, Deaths = account.Deaths, Hits = account.Hits,
                    Wins = account.Wins, Losses = account.Losses,
                });
                break;
            case OpCode.LeaderboardRequest when client.Account is not null:
                var limit = Math.Clamp(Read<LeaderboardRequest>(payload).Limit, 1, 100);
                Send(client, OpCode.LeaderboardSnapshot, new LeaderboardSnapshot
                {
                    Rows = _accounts.OrderByDescending(a => a.Kills).ThenBy(a => a.Id).Take(limit)
                        .Select(a => new LeaderboardEntry
                        {
                            Username = a.Username, Kills = a.Kills, Deaths = a.Deaths, Hits = a.Hits,
                            Wins = a.Wins, Losses = a.Losses,
                        }).ToArray(),
                });
                break;
            case OpCode.QueueJoinRequest:
                Join(client, Read<QueueJoinRequest>(payload));
                break;
            case OpCode.QueueLeaveRequest:
                var queued = client.Queue is not null;
                LeaveQueue(client);
                Send(client, OpCode.QueueLeft, new QueueLeft { Ok = queued, Reason = queued ? "" : "NotQueued" });
                break;
            case OpCode.QueueVoteRequest:
                Vote(client, Read<QueueVoteRequest>(payload));
                break;
            case OpCode.ClientInputCommand:
                client.Match?.Input(client, Read<ClientInputCommand>(payload));
                break;
            case OpCode.LeaveMatchRequest:
                var inMatch = client.Match is not null;
                client.Match?.Remove(client);
                Send(client, OpCode.LeaveMatchResult, new LeaveMatchResult { Ok = inMatch, Reason = inMatch ? "" : "NotInMatch" });
                break;
        }
    }

    private static byte[] Hash(string username, string password) =>
        SHA256.HashData(Encoding.UTF8.GetBytes(username.ToLowerInvariant() + "\n" + password));

    private Account? Find(string username) =>
        _accounts.FirstOrDefault(a => a.Username.Equals(username, StringComparison.OrdinalIgnoreCase));

    private void Register(Client client, RegisterRequest request)
    {
        if (Find(request.Username) is not null)
        {
            Send(client, OpCode.RegisterResult, new RegisterResult { Ok = false, Reason = "UsernameTaken" });
            return;
        }
        var account = new Account
        {
            Id = _accounts.Count + 1,
            Username = request.Username,
            DisplayName = request.DisplayName == "" ? request.Username : request.DisplayName,
            PasswordHash = Hash(request.Username, request.Password),
        };
        _accounts.Add(account);
        var token = SignIn(client, account);
        Send(client, OpCode.RegisterResult, new RegisterResult
        {
            Ok = true, UserId = account.Id, Username = account.Username, DisplayName = account.DisplayName, Token = token,
        });
    }

    private void Login(Client client, LoginRequest request)
    {
        var account = Find(request.Username);
        if (account is null || !CryptographicOperations.FixedTimeEquals(account.PasswordHash, Hash(request.Username, request.Password)))
        {
            Send(client, OpCode.LoginResult, new LoginResult { Ok = false, Reason = "InvalidCredentials" });
            return;
        }
        var token = SignIn(client, account);
        Send(client, OpCode.LoginResult, new LoginResult
        {
            Ok = true, UserId = account.Id, Username = account.Username, DisplayName = account.DisplayName, Token = token,
        });
    }

    private void Resume(Client client, SessionResume request)
    {
        if (!_tokens.TryGetValue(request.Token, out var account))
        {
            Send(client, OpCode.SessionResult, new SessionResult { Ok = false, Reason = "InvalidSession" });
            return;
        }
        client.Account = account;
        client.Token = request.Token;
        Send(client, OpCode.SessionResult, new SessionResult
        {
            Ok = true, UserId = account.Id, Username = account.Username, DisplayName = account.DisplayName,
        });
    }

    private string SignIn(Client client, Account account)
    {
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        _tokens[token] = account;
        client.Account = account;
        client.Token = token;
        return token;
    }

    private void Join(Client client, QueueJoinRequest request)
    {
        var reason = client.Account is null ? "NotAuthenticated"
            : client.Queue is not null || client.Match is not null ? "AlreadyQueued" : null;
        if (reason is not null)
        {
            Send(client, OpCode.QueueJoinResult, new QueueJoinResult { Ok = false, Reason = reason });
            return;
        }
        var queue = _queues.FirstOrDefault(q => q.Mode == request.Mode && q.TeamSize == request.TeamSize
            && q.FillMode == request.FillMode && q.Members.Count < q.Needed);
        if (queue is null)
        {
            queue = new Queue { Mode = request.Mode, TeamSize = request.TeamSize, FillMode = request.FillMode, CreatedAt = Now };
            _queues.Add(queue);
        }
        queue.Members.Add(client);
        client.Queue = queue;
        Send(client, OpCode.QueueJoinResult, new QueueJoinResult { Ok = true, QueueId = queue.Id });
        SendStatus(queue);
        if (queue.Members.Count >= queue.Needed || queue.FillMode == QueueFillMode.StartWithBots) Start(queue);
    }

    private void LeaveQueue(Client client)
    {
        if (client.Queue is not { } queue) return;
        client.Queue = null;
        queue.Members.Remove(client);
        queue.Votes.Remove(client);
        if (queue.Members.Count == 0) _queues.Remove(queue);
        else SendStatus(queue);
    }

    private void Vote(Client client, QueueVoteRequest request)
    {
        if (client.Queue is not { } queue || queue.Id != request.QueueId || queue.VoteRound == 0) return;
        queue.Votes[client] = request.StartWithBots;
        var bots = queue.Votes.Values.Count(v => v);
        SendAll(queue.Members, OpCode.QueueVoteUpdate, new QueueVoteUpdate
        {
            QueueId = queue.Id, WaitVotes = queue.Votes.Count - bots, BotVotes = bots,
        });
        if (bots * 2 > queue.Members.Count) Start(queue);
    }

    private void SendStatus(Queue queue)
    {
        var waiting = (int)(Now - queue.CreatedAt);
        queue.LastStatusSecond = waiting;
        SendAll(queue.Members, OpCode.QueueStatus, new QueueStatus
        {
            QueueId = queue.Id, Mode = queue.Mode, FillMode = queue.FillMode, TeamSize = queue.TeamSize,
            PlayerCount = queue.Members.Count, StatusText = $"{queue.Members.Count}/{queue.Needed}",
            MinPlayers = queue.FillMode == QueueFillMode.HumansOnly ? queue.Needed : 1, MaxPlayers = queue.Needed,
            SecondsWaiting = waiting,
            SecondsToVote = queue.FillMode == QueueFillMode.AllowBots && queue.VoteRound == 0
                ? Math.Max(0, (int)VoteAfterSeconds - waiting) : 0,
        });
    }

    private void Start(Queue queue)
    {
        _queues.Remove(queue);
        foreach (var member in queue.Members) member.Queue = null;
        _matches.Add(new Match(this, queue.Mode, queue.TeamSize, queue.Members, queue.Needed));
    }

    private void Tick(float dt)
    {
        foreach (var queue in _queues.ToList())
        {
            if (queue.FillMode == QueueFillMode.AllowBots
                && (queue.VoteRound == 0 ? Now - queue.CreatedAt >= VoteAfterSeconds : Now >= queue.VoteEndsAt))
            {
                if (queue.VoteRound >= MaxVoteRounds)
                {
                    _queues.Remove(queue);
                    SendAll(queue.Members, OpCode.QueueClosed, new QueueClosed { QueueId = queue.Id, Reason = "NoMatch" });
                    foreach (var member in queue.Members) member.Queue = null;
                    continue;
                }
                queue.VoteRound++;
                queue.VoteEndsAt = Now + VoteSeconds;
                queue.Votes.Clear();
                SendAll(queue.Members, OpCode.QueueVotePrompt, new QueueVotePrompt
                {
                    QueueId = queue.Id, VoteRound = queue.VoteRound, SecondsRemaining = (int)VoteSeconds,
                });
            }
            if ((int)(Now - queue.CreatedAt) != queue.LastStatusSecond) SendStatus(queue);
        }
        foreach (var match in _matches.ToList())
        {
            match.Tick(dt);
            if (match.Finished) _matches.Remove(match);
        }
    }

    internal void SendAll<T>(IEnumerable<Client> clients, OpCode op, T message, DeliveryMethod delivery = DeliveryMethod.ReliableOrdered)
    {
        foreach (var client in clients) Send(client, op, message, delivery);
    }

    /// <summary>
    /// The client's packet layout: the OpCode as a little-endian ushort, then MessagePack. An
    /// unreliable packet too large for one datagram goes reliably, since only that is split.
    /// </summary>
    internal static void Send<T>(Client client, OpCode op, T message, DeliveryMethod delivery = DeliveryMethod.ReliableOrdered)
    {
        var body = MessagePackSerializer.Serialize(message);
        var packet = new byte[2 + body.Length];
        BinaryPrimitives.WriteUInt16LittleEndian(packet, (ushort)op);
        body.CopyTo(packet, 2);
        if (delivery == DeliveryMethod.Unreliable && packet.Length > client.Peer.GetMaxSinglePacketSize(delivery))
            delivery = DeliveryMethod.ReliableUnordered;
        client.Peer.Send(packet, delivery);
    }
}
