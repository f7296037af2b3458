/*
 * Numbers each protocol message kind as a 16-bit value, grouped by purpose into blocks that start
 * on multiples of ten. Requests and their answers mostly take adjacent values, as with a request
 * followed by its result or snapshot. The enum holds no logic; the numbers, not the names, are
 * what a cast to ushort yields.
 */
using System.Collections.Generic;

namespace DorneZa.Shared.Protocol
{
    /// <summary>
    /// Backed by ushort rather than the legacy byte enum, so values above 255 are available, and
    /// the ten-wide blocks leave spare numbers in most groups.
    /// </summary>
    public enum OpCode:ushort
    {
        // =========================================================
        // Transport / System
        // =========================================================
        Ping = 1,
        Pong = 2,

        // =========================================================
        // Handshake / Auth
        // =========================================================
        ClientHello = 10,
        ServerHello = 11,

        AuthBegin = 20,
        ServerChallenge = 21,
        ClientProof = 22,
        AuthResult = 23,

        SessionResume = 30,
        SessionResult = 31,
        Logout = 32,

        // =========================================================
        // Registration / Login
        // =========================================================
        RegisterRequest = 33,
        RegisterResult = 34,
        LoginRequest = 35,
        LoginResult = 36,
        RegisterVerifier = 37,
        LoginBegin = 38,
        LoginChallenge = 39,
        /// <summary>
        /// Placed at 44 because 40 through 43 belong to the stats block; C# accepts duplicate enum
        /// values silently, so any new code must be checked against every existing number.
        /// </summary>
        LoginProof = 44,

        // =========================================================
        // Stats / Leaderboard
        // =========================================================
        StatsRequest = 40,
        StatsSnapshot = 41,
        LeaderboardRequest = 42,
        LeaderboardSnapshot = 43,

        // =========================================================
        // Lobby / Queue / Server Entry
        // =========================================================
        EnterGame = 50,
        EnterGameAck = 51,

        QueueJoinRequest = 52,
        QueueJoinResult = 53,
        QueueStatus = 54,
        QueueLeaveRequest = 55,
        QueueLeft = 56,
        QueueVotePrompt = 57,
        QueueVoteRequest = 58,
        QueueVoteUpdate = 59,

        // =========================================================
        // Gameplay / Combat Requests
        // =========================================================
        HitReport = 60,
        KillReport = 61,

        // =========================================================
        // Match Lifecycle
        // =========================================================
        QueueClosed = 70,
        MatchAssigned = 71,
        MatchStarted = 72,
        MatchEnded = 73,
        ReturnToLobby = 74,
        LeaveMatchRequest = 75,
        LeaveMatchResult = 76,

        /// <summary>
        /// Opens the 80s range that the state snapshot and combat events continue contiguously up
        /// to 91, with no gaps left for later additions.
        /// </summary>
        ClientInputCommand = 80,

        // =========================================================
        // Server → Client State Events
        // =========================================================
        ServerStateSnapshot = 81,

        // =========================================================
        // Combat Events
        // =========================================================
        ShotEvent = 82,
        HitEvent = 83,
        DamageEvent = 84,

        KillEvent = 85,
        DeathEvent = 86,

        RespawnEvent = 87,

        // =========================================================
        // Round / Match Results
        // =========================================================
        RoundStarted = 88,
        RoundEnded = 89,
        ScoreboardSnapshot = 90,
        MatchResult = 91,
    }
}
