/*
 * Shared value sets for weapons, game modes, team sizes, match endings, per-player progress and
 * queue filling; they declare numbers only.
 */
namespace DorneZa.Shared.Protocol
{
    /// <summary>
    /// Starts at 1, so default(WeaponKind) is 0, a value with no name; the next three enums do the
    /// same.
    /// </summary>
    public enum WeaponKind
    {
        Pistol = 1,
        Ak47 = 2,
        Smg = 3,
        Shotgun = 4,
        Marksman = 5
    }

    public enum GameMode
    {
        Deathmatch = 1,
        TeamDeathmatch = 2,
        Duel = 3,
        Survival = 4,
    }

    public enum TeamSizeMode
    {
        Solo = 1,
        Duo = 2,
        Trio = 3,
        Squad = 4,
    }

    public enum MatchEndReason
    {
        ScoreLimit = 1,
        TimeLimit = 2,
        Forfeit = 3,
        QueueClosed = 4,
    }

    /// <summary>
    /// Starts at 0, so an unset field reads as Connecting.
    /// </summary>
    public enum PlayerMatchState
    {
        Connecting = 0,
        Handshaking = 1,
        Authenticated = 2,
        InQueue = 3,
        MatchAssigned = 4,
        InMatch = 5,
        PostMatch = 6,
        Disconnected = 7,
    }

    public enum QueueFillMode
    {
        HumansOnly = 0,
        AllowBots = 1,
        StartWithBots = 2,
    }
}
