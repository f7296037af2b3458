/*
 * Tests of client rules that need no network: ClientConfig loading, Persian text made ready for
 * display, and MapDefinition and ArenaNavigation checks on obstacles and waypoints.
 */
using System.Numerics;
using DorneZa.Client.Core;
using DorneZa.Client.Rendering;
using DorneZa.Shared.Game;
using DorneZa.Shared.Protocol;

namespace DorneZa.Tests;

public class ClientRulesTests
{
    [Fact]
    public void ClientConfig_reads_comments_enum_names_and_a_relative_session_path()
    {
        var folder = Directory.CreateTempSubdirectory("dorneza-cfg-").FullName;
        var path = Path.Combine(folder, "client.json");
        // The file contains a comment, trailing commas, enums written by name and a relative
        // session path, and Load must accept all of these.
        File.WriteAllText(path, """
            {
              // the stand-in server
              "server_host": "127.0.0.1",
              "window": { "width": 1280, "height": 720 },
              "session_path": "data/s.json",
              "manual_playtest": { "enabled": true, "mode": "Survival", "team_size": "Trio", "fill_mode": "AllowBots", },
            }
            """);

        var cfg = ClientConfig.Load(path);

        Assert.Equal(("127.0.0.1", 1280, 720), (cfg.ServerHost, cfg.WindowWidth, cfg.WindowHeight));
        // The relative session_path is resolved against the config file's folder, and Load creates
        // the missing data folder.
        Assert.Equal(Path.Combine(folder, "data", "s.json"), cfg.SessionPath);
        Assert.True(Directory.Exists(Path.Combine(folder, "data")));
        Assert.Equal((GameMode.Survival, TeamSizeMode.Trio, QueueFillMode.AllowBots),
            (cfg.ManualPlaytest.Mode, cfg.ManualPlaytest.TeamSize, cfg.ManualPlaytest.FillMode));
    }

    [Fact]
    public void ClientConfig_falls_back_to_the_defaults_for_a_malformed_file()
    {
        var path = Path.Combine(Directory.CreateTempSubdirectory("dorneza-cfg-").FullName, "client.json");
        // Truncated JSON: Load returns the defaults instead of throwing.
        File.WriteAllText(path, "{ \"server_port\": ");

        var cfg = ClientConfig.Load(path);

        Assert.Equal(("play.example", 7777, 960, 540), (cfg.ServerHost, cfg.ServerPort, cfg.WindowWidth, cfg.WindowHeight));
    }

    [Theory]
    // سلام: initial seen, medial lam, final alef, and an isolated meem after the non-joining alef.
    [InlineData("سلام world", "world \uFEE1\uFE8E\uFEE0\uFEB3")]
    [InlineData("a b سلام", "\uFEE1\uFE8E\uFEE0\uFEB3 a b")]
    [InlineData("plain text", "plain text")]
    // A year in Persian digits keeps its left-to-right order beside a reversed word.
    [InlineData("سال ۱۴۰۳", "۱۴۰۳ \uFEDD\uFE8E\uFEB3")]
    public void PersianText_shapes_letters_and_puts_words_in_display_order(string text, string display)
    {
        // The Persian word comes back as contextual letter forms in reversed letter order, and the
        // order of runs is reversed, while a run of left-to-right words such as "a b" keeps its
        // inner order.
        Assert.Equal(display, PersianText.ToDisplayText(text));
    }

    [Fact]
    public void Line_of_sight_is_blocked_only_by_an_obstacle_in_the_way()
    {
        // Both segments run from 50 left to 50 right of obstacle 0: the first runs 10 below its
        // top edge and crosses it, and the second runs 10 above that edge and misses it.
        var o = MapDefinition.Obstacles[0];
        Assert.True(MapDefinition.SegmentIntersectsObstacle(o.Left - 50, o.Top + 10, o.Right + 50, o.Top + 10));
        Assert.False(MapDefinition.SegmentIntersectsObstacle(o.Left - 50, o.Top - 10, o.Right + 50, o.Top - 10));
    }

    [Fact]
    public void NextWaypoint_goes_straight_when_clear_and_around_an_obstacle_otherwise()
    {
        // Start sits 60 above the centre of obstacle 2 and the goal sits 60 below it, so the
        // straight path crosses the obstacle; the point 200 to the right has a clear line and
        // comes back unchanged.
        var o = MapDefinition.Obstacles[2];
        var centre = new Vector2(o.X + o.Width / 2, o.Y + o.Height / 2);
        var start = centre with { Y = o.Top - 60 };
        var to = centre with { Y = o.Bottom + 60 };
        var beside = start with { X = start.X + 200 };
        Assert.Equal(beside, ArenaNavigation.NextWaypoint(start, beside));

        var position = start;
        // At most 6 waypoints are allowed; every leg must avoid all obstacles and the walk must
        // end exactly at the goal.
        for (var step = 0; step < 6 && position != to; step++)
        {
            var next = ArenaNavigation.NextWaypoint(position, to);
            Assert.False(MapDefinition.SegmentIntersectsObstacle(position.X, position.Y, next.X, next.Y));
            position = next;
        }
        Assert.Equal(to, position);
    }
}
