/*
 * Each test uses a freshly registered player from LoggedIn, sends queue messages through
 * NetClient, and reads the server's replies from the recorded messages.
 */
using DorneZa.Shared.Protocol;

namespace DorneZa.Tests;

/// <summary>
/// Queues, votes and matches of the stand-in server, seen through the client's own parts.
/// </summary>
public class ServerFlowTests(StandInServer server) : IClassFixture<StandInServer>
{
    /// <summary>
    /// Returns a connected, logged-in client with a unique "q" name; the caller disposes it.
    /// </summary>
    private TestClient LoggedIn()
    {
        var client = new TestClient(server.Port);
        client.Register("q" + Guid.NewGuid().ToString("N")[..10]);
        return client;
    }

    [Fact]
    public void Joining_a_queue_needs_a_login_and_then_is_confirmed_with_its_status()
    {
        // The guest is connected but not logged in, and its join is answered with Ok false.
        using var guest = new TestClient(server.Port);
        guest.Until(() => guest.Net.IsConnected);
        var request = new QueueJoinRequest { Mode = GameMode.Deathmatch, TeamSize = TeamSizeMode.Solo, FillMode = QueueFillMode.HumansOnly };
        guest.Net.SendReliable(OpCode.QueueJoinRequest, request);
        guest.Until(() => guest.Got(OpCode.QueueJoinResult));
        Assert.False(guest.Last<QueueJoinResult>(OpCode.QueueJoinResult).Ok);

        using var player = LoggedIn();
        player.Net.SendReliable(OpCode.QueueJoinRequest, request);
        // Waiting only for QueueStatus, the test expects the QueueJoinResult to be there by then.
        player.Until(() => player.Got(OpCode.QueueStatus));
        var joined = player.Last<QueueJoinResult>(OpCode.QueueJoinResult);
        Assert.True(joined.Ok);
        var status = player.Last<QueueStatus>(OpCode.QueueStatus);
        // A solo Deathmatch queue reports 4 places, and with one human and HumansOnly no match
        // starts.
        Assert.Equal((joined.QueueId, 4), (status.QueueId, status.MaxPlayers));
        Assert.False(player.Got(OpCode.MatchStarted));

        player.Net.SendReliable(OpCode.QueueLeaveRequest, new QueueLeaveRequest { QueueId = joined.QueueId });
        player.Until(() => player.Got(OpCode.QueueLeft));
        Assert.True(player.Last<QueueLeft>(OpCode.QueueLeft).Ok);
    }

    [Fact]
    public void A_StartWithBots_queue_starts_a_match_that_moves_the_player_by_its_input()
    {
        using var player = LoggedIn();
        // StartWithBots starts the Duel at once, with bots filling the places.
        player.Net.SendReliable(OpCode.QueueJoinRequest, new QueueJoinRequest { Mode = GameMode.Duel, TeamSize = TeamSizeMode.Solo, FillMode = QueueFillMode.StartWithBots });
        player.Until(() => player.Got(OpCode.MatchStarted) && player.Got(OpCode.ServerStateSnapshot));
        var assigned = player.Last<MatchAssigned>(OpCode.MatchAssigned);
        Assert.Equal(GameMode.Duel, assigned.Mode);
        var start = player.Last<ServerStateSnapshot>(OpCode.ServerStateSnapshot).Players.Single(p => p.PlayerId == assigned.PlayerId);
        Assert.Contains(player.Last<ServerStateSnapshot>(OpCode.ServerStateSnapshot).Players, p => p.IsBot);

        // For about a second, each poll sends an input moving right, with a rising sequence
        // number.
        var sequence = 0;
        var clock = System.Diagnostics.Stopwatch.StartNew();
        player.Until(() =>
        {
            player.Net.SendUnreliable(OpCode.ClientInputCommand, new ClientInputCommand { Sequence = ++sequence, MoveX = 1, AimX = 1, Weapon = WeaponKind.Pistol });
            return clock.Elapsed.TotalSeconds > 1;
        });
        var moved = player.Last<ServerStateSnapshot>(OpCode.ServerStateSnapshot).Players.Single(p => p.PlayerId == assigned.PlayerId);
        // X must grow by more than 100 in that second, while Y must match to one decimal place,
        // since only MoveX was set.
        Assert.True(moved.X > start.X + 100, $"moved from {start.X} to {moved.X}");
        Assert.Equal(start.Y, moved.Y, 1);
    }

    [Fact]
    public void An_AllowBots_queue_prompts_a_vote_and_starts_on_a_bots_majority()
    {
        using var player = LoggedIn();
        // With AllowBots and only one human, the server asks for a vote instead of starting.
        player.Net.SendReliable(OpCode.QueueJoinRequest, new QueueJoinRequest { Mode = GameMode.TeamDeathmatch, TeamSize = TeamSizeMode.Squad, FillMode = QueueFillMode.AllowBots });
        player.Until(() => player.Got(OpCode.QueueVotePrompt));
        Assert.False(player.Got(OpCode.MatchStarted));
        var prompt = player.Last<QueueVotePrompt>(OpCode.QueueVotePrompt);
        Assert.Equal(1, prompt.VoteRound);

        // As the only voter, one vote for bots is a majority, so the match starts and the update
        // counts 1 bot vote.
        player.Net.SendReliable(OpCode.QueueVoteRequest, new QueueVoteRequest { QueueId = prompt.QueueId, StartWithBots = true });
        player.Until(() => player.Got(OpCode.MatchStarted));
        Assert.Equal(1, player.Last<QueueVoteUpdate>(OpCode.QueueVoteUpdate).BotVotes);
    }
}
