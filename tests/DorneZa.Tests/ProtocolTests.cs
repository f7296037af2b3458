/*
 * Checks that a fully populated ServerStateSnapshot survives a MessagePack round trip using the
 * generated resolver.
 */
using DorneZa.Shared.Protocol;
using MessagePack;
using MessagePack.Resolvers;

namespace DorneZa.Tests;

public class ProtocolTests
{
    [Fact]
    public void ServerStateSnapshot_round_trips_through_the_generated_resolver()
    {
        // The generated resolver is asked first, and StandardResolver serves any type it does not
        // cover.
        var options = MessagePackSerializerOptions.Standard.WithResolver(
            CompositeResolver.Create(GeneratedMessagePackResolver.Instance, StandardResolver.Instance));
        var sent = new ServerStateSnapshot
        {
            MatchId = "m1", Tick = 42, Mode = GameMode.Survival, SecondsRemaining = 95, RoundNumber = 2,
            MaxRounds = 10, WaveNumber = 3, MaxWaves = 5,
            Players =
            [
                new PlayerSnapshot
                {
                    // A Persian display name and fractional, negative floats test that strings and
                    // floats come back exactly.
                    PlayerId = "p1", DisplayName = "نبرد", TeamId = 1, X = 10.5f, Y = 20.25f, AimX = 0.6f, AimY = -0.8f,
                    Hp = 70, MaxHp = 100, Weapon = WeaponKind.Marksman, Ammo = 4, ReloadSeconds = 1.5f,
                    DashCooldown = 0.75f, Alive = true, IsBot = false, Kills = 3, Deaths = 1, DamageDone = 250, DamageTaken = 30,
                },
                new PlayerSnapshot { PlayerId = "b1", DisplayName = "Bot 1", TeamId = 2, Weapon = WeaponKind.Smg, IsBot = true },
            ],
            Scores = [new TeamScoreSnapshot { TeamId = 1, Kills = 3, RoundWins = 2 }, new TeamScoreSnapshot { TeamId = 2, Kills = 1 }],
        };

        var back = MessagePackSerializer.Deserialize<ServerStateSnapshot>(MessagePackSerializer.Serialize(sent, options), options);

        // With strict set, every member is compared, and members present only on one side also
        // fail, so a field the resolver drops shows up here.
        Assert.Equivalent(sent, back, strict: true);
        Assert.Equal(WeaponKind.Marksman, back.Players[0].Weapon);
        Assert.Equal(GameMode.Survival, back.Mode);
    }
}
