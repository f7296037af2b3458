/*
 * Keeps the local player's stat counters and a leaderboard in step with the server by polling over
 * NetClient. Replies arrive through NetClient.OnMessage, are deserialized with MessagePack and
 * raise OnUpdated or OnLeaderboardUpdated. Requests go out from Tick, which the caller must call
 * repeatedly, or from RequestLeaderboard. Nothing is sent unless the connection is Authenticated
 * or InGame.
 */
using System;
using MessagePack;
using DorneZa.Client.Core;
using DorneZa.Shared.Protocol;

namespace DorneZa.Client.Services;

public sealed class StatsClient {
  private readonly NetClient _net;
  private readonly int _pullIntervalMs;

  public int Kills { get; private set; }
  public int Deaths { get; private set; }
  public int Hits { get; private set; }
  public int Wins { get; private set; }
  public int Losses { get; private set; }

  public event Action? OnUpdated;
  public event Action? OnLeaderboardUpdated;

  /// <summary>
  /// MinValue makes the first eligible Tick send both requests at once.
  /// </summary>
  private DateTime _lastStatsPull = DateTime.MinValue;
  private DateTime _lastLeaderboardPull = DateTime.MinValue;
  private int _leaderboardLimit = 10;

  public LeaderboardEntry[] Leaderboard { get; private set; } = Array.Empty<LeaderboardEntry>();

  public StatsClient(NetClient net, int pullIntervalMs) {
    _net = net;
    // The interval has a 500 ms floor, so a value of 100 becomes 500.
    _pullIntervalMs = Math.Max(500, pullIntervalMs);

    _net.OnMessage += (op, payload) => {
      if (op == OpCode.StatsSnapshot) {
        var s = MessagePackSerializer.Deserialize<StatsSnapshot>(payload);
        Kills = s.Kills;
        Deaths = s.Deaths;
        Hits = s.Hits;
        Wins = s.Wins;
        Losses = s.Losses;
        OnUpdated?.Invoke();
        return;
      }

      if (op == OpCode.LeaderboardSnapshot) {
        var lb = MessagePackSerializer.Deserialize<LeaderboardSnapshot>(payload);
        // A null row array becomes an empty one, so readers never see null.
        Leaderboard = lb.Rows ?? Array.Empty<LeaderboardEntry>();
        OnLeaderboardUpdated?.Invoke();
      }
    };
  }

  public void Tick() {
    if (!CanRequestStats()) return;

    var now = DateTime.UtcNow;
    if ((now - _lastStatsPull).TotalMilliseconds >= _pullIntervalMs) {
      _net.SendReliable(OpCode.StatsRequest, new StatsRequest());
      _lastStatsPull = now;
    }

    // Keep the open leaderboard live so newly registered users and victory updates
    // do not require a manual log-out / log-in refresh.
    var leaderboardPullMs = Math.Max(_pullIntervalMs * 2, 2500);
    // The leaderboard polls at twice the stats interval, but never more often than every 2500 ms:
    // 1000 gives 2500, and 2000 gives 4000.
    if ((now - _lastLeaderboardPull).TotalMilliseconds >= leaderboardPullMs) {
      _net.SendReliable(OpCode.LeaderboardRequest, new LeaderboardRequest { Limit = _leaderboardLimit });
      _lastLeaderboardPull = now;
    }
  }

  public void RequestLeaderboard(int limit = 10, bool force = false) {
    if (!CanRequestStats()) return;

    // The clamped limit is stored even when the call is throttled below, so later Tick polls use
    // it.
    _leaderboardLimit = Math.Clamp(limit, 1, 25);

    var now = DateTime.UtcNow;
    // Without force, a call within 500 ms of the last leaderboard request from either path is
    // dropped.
    if (!force && (now - _lastLeaderboardPull).TotalMilliseconds < 500) return;

    _net.SendReliable(OpCode.LeaderboardRequest, new LeaderboardRequest { Limit = _leaderboardLimit });
    _lastLeaderboardPull = now;
  }

  private bool CanRequestStats() {
    return _net.CurrentState == NetClient.State.Authenticated
      || _net.CurrentState == NetClient.State.InGame;
  }
}
