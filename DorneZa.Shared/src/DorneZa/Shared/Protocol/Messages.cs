/*
 * Data-only message classes for the client-server protocol: account requests and results, queue
 * joining and bot votes, match and round lifecycle, combat events, per-tick state snapshots,
 * pings, stats and the leaderboard. Every string defaults to empty and every array to zero length,
 * so a new instance holds no nulls except the two nullable Kdf members. The client sends each one
 * together with an OpCode through NetClient.SendReliable, and AuthClient reads only a few fields
 * of each auth result.
 */
namespace DorneZa.Shared.Protocol
{
    /// <summary>
    /// Holds only a username, like LoginBegin here and HelloMsg in DorneZa.Shared.
    /// </summary>
    public sealed class AuthBegin
    {
        public string Username { get; set; } = "";
    }

    /// <summary>
    /// Unlike LoginResult, it carries a Roles array and has no user id or username.
    /// </summary>
    public sealed class AuthResult
    {
        public bool Ok { get; set; }
        public string Token { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string[] Roles { get; set; } = [];
        public string Reason { get; set; } = "";
    }

    /// <summary>
    /// AuthClient sends this on every connect, before any SessionResume, with the version string it
    /// was constructed with.
    /// </summary>
    public sealed class ClientHello
    {
        public string ClientVersion { get; set; } = "";
    }

    /// <summary>
    /// One input frame: movement and aim as separate float axes, three button flags and the
    /// selected weapon. No range is set here for Sequence or the axes.
    /// </summary>
    public sealed class ClientInputCommand
    {
        public string PlayerId { get; set; } = "";
        public int Sequence { get; set; }
        public float MoveX { get; set; }
        public float MoveY { get; set; }
        public float AimX { get; set; }
        public float AimY { get; set; }
        public bool FireHeld { get; set; }
        public bool Reload { get; set; }
        public bool Dash { get; set; }
        public WeaponKind Weapon { get; set; }
    }

    /// <summary>
    /// Has the same three fields as LoginProof, with nonce and proof as Base64 text rather than the
    /// raw bytes of ProofMsg.
    /// </summary>
    public sealed class ClientProof
    {
        public string Username { get; set; } = "";
        public string NonceB64 { get; set; } = "";
        public string ProofB64 { get; set; } = "";
    }

    /// <summary>
    /// Has the same fields as HitEvent, plus VictimHp.
    /// </summary>
    public sealed class DamageEvent
    {
        public string MatchId { get; set; } = "";
        public string AttackerPlayerId { get; set; } = "";
        public string VictimPlayerId { get; set; } = "";
        public int Damage { get; set; }
        public int VictimHp { get; set; }
    }

    public sealed class DeathEvent
    {
        public string MatchId { get; set; } = "";
        public string VictimPlayerId { get; set; } = "";
    }

    /// <summary>
    /// Has no members, so only the message type carries meaning. StatsRequest is the same.
    /// </summary>
    public sealed class EnterGame
    {
    }

    public sealed class EnterGameAck
    {
        public bool Ok { get; set; }
    }

    public sealed class HitEvent
    {
        public string MatchId { get; set; } = "";
        public string AttackerPlayerId { get; set; } = "";
        public string VictimPlayerId { get; set; } = "";
        public int Damage { get; set; }
    }

    public sealed class HitReport
    {
        public string Target { get; set; } = "";
    }

    /// <summary>
    /// Key-derivation parameters as text and numbers: algorithm name, iteration count and a Base64
    /// salt. It is the type of the nullable Kdf in LoginChallenge and ServerChallenge.
    /// </summary>
    public sealed class KdfHint
    {
        public string Alg { get; set; } = "";
        public int Iter { get; set; }
        public string SaltB64 { get; set; } = "";
    }

    public sealed class KillEvent
    {
        public string MatchId { get; set; } = "";
        public string KillerPlayerId { get; set; } = "";
        public string VictimPlayerId { get; set; } = "";
    }

    public sealed class KillReport
    {
        public string Target { get; set; } = "";
        public bool WasWin { get; set; }
    }

    /// <summary>
    /// Has the same five counters as StatsSnapshot, plus Username so that rows for different
    /// players can be told apart.
    /// </summary>
    public sealed class LeaderboardEntry
    {
        public string Username { get; set; } = "";
        public int Kills { get; set; }
        public int Deaths { get; set; }
        public int Hits { get; set; }
        public int Wins { get; set; }
        public int Losses { get; set; }
    }

    public sealed class LeaderboardRequest
    {
        public int Limit { get; set; }
    }

    public sealed class LeaderboardSnapshot
    {
        public LeaderboardEntry[] Rows { get; set; } = [];
    }

    public sealed class LeaveMatchRequest
    {
        public string MatchId { get; set; } = "";
    }

    public sealed class LeaveMatchResult
    {
        public bool Ok { get; set; }
        public string Reason { get; set; } = "";
    }

    public sealed class LoginBegin
    {
        public string Username { get; set; } = "";
    }

    /// <summary>
    /// Ok and Reason let this one message also report a refusal. Kdf may be null, so a reader has
    /// to check it before use.
    /// </summary>
    public sealed class LoginChallenge
    {
        public bool Ok { get; set; }
        public string Username { get; set; } = "";
        public KdfHint? Kdf { get; set; }
        public string NonceB64 { get; set; } = "";
        public string Reason { get; set; } = "";
    }

    public sealed class LoginProof
    {
        public string Username { get; set; } = "";
        public string NonceB64 { get; set; } = "";
        public string ProofB64 { get; set; } = "";
    }

    /// <summary>
    /// LoginOverlay fills Username trimmed and Password exactly as typed.
    /// </summary>
    public sealed class LoginRequest
    {
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
    }

    /// <summary>
    /// AuthClient reads Ok, Username, Token and Reason. On success it saves Token with the service
    /// URL for a later SessionResume; on failure it passes Reason to OnAuthFailed.
    /// </summary>
    public sealed class LoginResult
    {
        public bool Ok { get; set; }
        public int UserId { get; set; }
        public string Username { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string Token { get; set; } = "";
        public string Reason { get; set; } = "";
    }

    public sealed class MatchAssigned
    {
        public string PlayerId { get; set; } = "";
        public string MatchId { get; set; } = "";
        public GameMode Mode { get; set; }
        public TeamSizeMode TeamSize { get; set; }
        public int TeamId { get; set; }
    }

    public sealed class MatchEnded
    {
        public string MatchId { get; set; } = "";
        public MatchEndReason Reason { get; set; }
        public int WinnerTeam { get; set; }
    }

    /// <summary>
    /// Reuses TeamScoreSnapshot and PlayerSnapshot, so the final result has the same per-team and
    /// per-player fields as the live snapshots.
    /// </summary>
    public sealed class MatchResult
    {
        public string MatchId { get; set; } = "";
        public int WinnerTeam { get; set; }
        public TeamScoreSnapshot[] Scores { get; set; } = [];
        public PlayerSnapshot[] Players { get; set; } = [];
    }

    public sealed class MatchStarted
    {
        public string MatchId { get; set; } = "";
        public GameMode Mode { get; set; }
        public int CountdownSeconds { get; set; }
    }

    /// <summary>
    /// MsgPong has both a server time and an echoed client time, both in milliseconds. Ping and
    /// Pong instead carry a single Ticks value each.
    /// </summary>
    public sealed class MsgPing
    {
        public long ClientTimeMs { get; set; }
        public string Text { get; set; } = "";
    }

    public sealed class MsgPong
    {
        public long ServerTimeMs { get; set; }
        public long EchoClientTimeMs { get; set; }
    }

    public sealed class Ping
    {
        public long Ticks { get; set; }
    }

    /// <summary>
    /// Everything about one player in a single row: position, aim, health, weapon and ammo, reload
    /// and dash timers as float seconds, bot and alive flags, and the running kill, death and
    /// damage counters.
    /// </summary>
    public sealed class PlayerSnapshot
    {
        public float ReloadSeconds { get; set; }
        public float DashCooldown { get; set; }
        public string PlayerId { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public int TeamId { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float AimX { get; set; }
        public float AimY { get; set; }
        public int Hp { get; set; }
        public int MaxHp { get; set; }
        public WeaponKind Weapon { get; set; }
        public int Ammo { get; set; }
        public bool IsBot { get; set; }
        public bool Alive { get; set; }
        public int Kills { get; set; }
        public int Deaths { get; set; }
        public int DamageDone { get; set; }
        public int DamageTaken { get; set; }
    }

    public sealed class Pong
    {
        public long Ticks { get; set; }
    }

    /// <summary>
    /// Position and velocity are floats. Projectiles are named by an int id, while players are
    /// named by string ids.
    /// </summary>
    public sealed class ProjectileSnapshot
    {
        public int ProjectileId { get; set; }
        public string OwnerPlayerId { get; set; } = "";
        public float X { get; set; }
        public float Y { get; set; }
        public float VX { get; set; }
        public float VY { get; set; }
    }

    public sealed class QueueClosed
    {
        public string QueueId { get; set; } = "";
        public string Reason { get; set; } = "";
    }

    /// <summary>
    /// Mode, team size and fill mode select the queue. ClientQueueId is the client's own string,
    /// separate from the QueueId that QueueJoinResult returns.
    /// </summary>
    public sealed class QueueJoinRequest
    {
        public GameMode Mode { get; set; }
        public TeamSizeMode TeamSize { get; set; }
        public QueueFillMode FillMode { get; set; }
        public string ClientQueueId { get; set; } = "";
    }

    public sealed class QueueJoinResult
    {
        public bool Ok { get; set; }
        public string QueueId { get; set; } = "";
        public string Reason { get; set; } = "";
    }

    public sealed class QueueLeaveRequest
    {
        public string QueueId { get; set; } = "";
    }

    public sealed class QueueLeft
    {
        public bool Ok { get; set; }
        public string Reason { get; set; } = "";
    }

    /// <summary>
    /// Gives PlayerCount against MinPlayers and MaxPlayers, seconds already waited and seconds left
    /// before a vote, with StatusText ready to display.
    /// </summary>
    public sealed class QueueStatus
    {
        public string QueueId { get; set; } = "";
        public GameMode Mode { get; set; }
        public TeamSizeMode TeamSize { get; set; }
        public QueueFillMode FillMode { get; set; }
        public int PlayerCount { get; set; }
        public int MinPlayers { get; set; }
        public int MaxPlayers { get; set; }
        public int SecondsWaiting { get; set; }
        public int SecondsToVote { get; set; }
        public string StatusText { get; set; } = "";
    }

    public sealed class QueueVotePrompt
    {
        public string QueueId { get; set; } = "";
        public int VoteRound { get; set; }
        public int SecondsRemaining { get; set; }
    }

    /// <summary>
    /// StartWithBots is the single choice. QueueVoteUpdate reports the tally as WaitVotes and
    /// BotVotes.
    /// </summary>
    public sealed class QueueVoteRequest
    {
        public string QueueId { get; set; } = "";
        public bool StartWithBots { get; set; }
    }

    public sealed class QueueVoteUpdate
    {
        public string QueueId { get; set; } = "";
        public int WaitVotes { get; set; }
        public int BotVotes { get; set; }
    }

    public sealed class RegisterRequest
    {
        public string Username { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string Password { get; set; } = "";
    }

    /// <summary>
    /// Has the same shape as LoginResult, which lets AuthClient route both through its one Answer
    /// method.
    /// </summary>
    public sealed class RegisterResult
    {
        public bool Ok { get; set; }
        public int UserId { get; set; }
        public string Username { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string Token { get; set; } = "";
        public string Reason { get; set; } = "";
    }

    /// <summary>
    /// Carries a salt, an iteration count and two derived keys as Base64 text, and has no password
    /// field, unlike RegisterRequest.
    /// </summary>
    public sealed class RegisterVerifier
    {
        public string Username { get; set; } = "";
        public string DisplayName { get; set; } = "";
        public string SaltB64 { get; set; } = "";
        public int Iterations { get; set; }
        public string StoredKeyB64 { get; set; } = "";
        public string ServerKeyB64 { get; set; } = "";
    }

    public sealed class RespawnEvent
    {
        public string MatchId { get; set; } = "";
        public string PlayerId { get; set; } = "";
    }

    public sealed class ReturnToLobby
    {
        public string Reason { get; set; } = "";
    }

    public sealed class RoundEnded
    {
        public string MatchId { get; set; } = "";
        public int RoundNumber { get; set; }
        public int WinnerTeam { get; set; }
    }

    public sealed class RoundStarted
    {
        public string MatchId { get; set; } = "";
        public int RoundNumber { get; set; }
    }

    public sealed class ScoreboardSnapshot
    {
        public string MatchId { get; set; } = "";
        public TeamScoreSnapshot[] Scores { get; set; } = [];
    }

    public sealed class ServerChallenge
    {
        public string Nonce { get; set; } = "";
        public KdfHint? Kdf { get; set; }
    }

    public sealed class ServerHello
    {
        public string ServerVersion { get; set; } = "";
    }

    /// <summary>
    /// One tick of a whole match: wave and round counters side by side, the seconds remaining, and
    /// every player, projectile and team score.
    /// </summary>
    public sealed class ServerStateSnapshot
    {
        public int WaveNumber { get; set; }
        public int MaxWaves { get; set; }
        public string MatchId { get; set; } = "";
        public int Tick { get; set; }
        public GameMode Mode { get; set; }
        public int RoundNumber { get; set; }
        public int MaxRounds { get; set; }
        public int SecondsRemaining { get; set; }
        public PlayerSnapshot[] Players { get; set; } = [];
        public ProjectileSnapshot[] Projectiles { get; set; } = [];
        public TeamScoreSnapshot[] Scores { get; set; } = [];
    }

    /// <summary>
    /// Has no Token, so AuthClient keeps using the token in its saved file and reads only Ok and
    /// Username. When Ok is false it deletes that file.
    /// </summary>
    public sealed class SessionResult
    {
        public bool Ok { get; set; }
        public string DisplayName { get; set; } = "";
        public string Reason { get; set; } = "";
        public string Username { get; set; } = "";
        public int UserId { get; set; }
    }

    /// <summary>
    /// AuthClient sends this only when the saved service URL equals its own and the saved token is
    /// not empty.
    /// </summary>
    public sealed class SessionResume
    {
        public string Token { get; set; } = "";
    }

    /// <summary>
    /// Describes a shot by its start and end points, not by a direction.
    /// </summary>
    public sealed class ShotEvent
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float EndX { get; set; }
        public float EndY { get; set; }
        public string MatchId { get; set; } = "";
        public string ShooterPlayerId { get; set; } = "";
        public WeaponKind Weapon { get; set; }
    }

    public sealed class StatsRequest
    {
    }

    public sealed class StatsSnapshot
    {
        public int Kills { get; set; }
        public int Deaths { get; set; }
        public int Hits { get; set; }
        public int Wins { get; set; }
        public int Losses { get; set; }
    }

    /// <summary>
    /// Appears in ScoreboardSnapshot, MatchResult and ServerStateSnapshot. RoundWins sits beside
    /// the team's Kills.
    /// </summary>
    public sealed class TeamScoreSnapshot
    {
        public int TeamId { get; set; }
        public int Kills { get; set; }
        public int RoundWins { get; set; }
    }
}
