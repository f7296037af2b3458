/*
 * Runs the main menu: each frame it lays out, draws and hit-tests the mode tiles, account buttons,
 * queue controls, leaderboard and the queue vote overlay. The constructor subscribes to
 * connection, auth and network message events, and those handlers write the same fields (_status,
 * _queuePending, _voteQueue and the vote counts) that UpdateAndDraw reads on the next frame. The
 * usual path is connect, then log in or register, then JoinQueue sends a join request, and
 * OnMessage follows the queue's replies until a match starts or the queue ends. A manual playtest
 * config can drive login, registration and queue joining without any clicks.
 */
using DorneZa.Client.Assets;
using DorneZa.Client.Auth;
using DorneZa.Client.Core;
using DorneZa.Client.Rendering;
using DorneZa.Shared;
using DorneZa.Shared.Protocol;
using MessagePack;
using System.Numerics;
using Raylib_CsLo;
using OpCode = DorneZa.Shared.Protocol.OpCode;

namespace DorneZa.Client.Scenes;

public sealed class MenuScene
{
    /// <summary>
    /// Background is also the dark text colour that Button uses when darkText is set.
    /// </summary>
    internal static readonly Color Background = new(19, 21, 24, 255);
    internal static readonly Color Surface = new(29, 32, 35, 255);
    internal static readonly Color Accent = new(92, 230, 173, 255);
    private readonly GameApp _app;
    /// <summary>
    /// Tile index order matches modeValues, titles and subtitles in UpdateAndDraw: 0 Duel, 1
    /// Deathmatch, 2 TeamDeathmatch, 3 Survival.
    /// </summary>
    private readonly Rectangle[] _modes = new Rectangle[4];
    /// <summary>
    /// These rectangles are rebuilt from the screen width at the start of every UpdateAndDraw, so
    /// hit tests always use the layout just drawn.
    /// </summary>
    private Rectangle _login, _register, _queue, _cancel, _fill, _team;
    private GameMode _mode = GameMode.Deathmatch;
    private TeamSizeMode _teamSize = TeamSizeMode.Solo;
    private QueueFillMode _fillMode = QueueFillMode.HumansOnly;
    private string _status = "آماده نبرد";
    /// <summary>
    /// Set when a join request is sent and cleared by a failed join result, a match start, a queue
    /// leave, a queue close or a disconnect; while it is set, the mode, fill and team buttons
    /// ignore clicks.
    /// </summary>
    private bool _queuePending;
    /// <summary>
    /// _manualFallback limits the register-then-login retry to once per connection, _manualJoined
    /// stops the playtest auto-join from repeating on a later auth, and _registerAfterConnect
    /// remembers a Register click made while offline.
    /// </summary>
    private bool _manualFallback, _manualJoined, _registerAfterConnect;
    /// <summary>
    /// A non-null value means a vote is open; it is the queue id sent back with each vote and it
    /// makes the overlay draw and capture clicks.
    /// </summary>
    private string? _voteQueue;
    private int _voteRound, _waitVotes, _botVotes;
    /// <summary>
    /// Absolute deadline on the Raylib clock, so the countdown is recomputed each frame.
    /// </summary>
    private double _voteDeadline;
    private Rectangle _voteWait, _voteBots;

    public MenuScene(GameApp app)
    {
        _app = app;
        // The per-connection flags are reset so the manual fallback and auto-join can run again
        // after a reconnect.
        _app.Net.OnConnected += () =>
        {
            _manualFallback = false;
            _manualJoined = false;
            var manual = _app.Cfg.ManualPlaytest;
            if (manual?.Enabled == true)
            {
                if (manual.Register) _app.Auth.Register(manual.Username, manual.DisplayName, manual.Password);
                else _app.Auth.Login(manual.Username, manual.Password);
            }
            else if (_registerAfterConnect)
            {
                _app.LoginUI.OpenRegister();
                _registerAfterConnect = false;
            }
            else
            {
                _app.LoginUI.Open();
            }
            _status = "اتصال برقرار شد";
        };
        // A disconnect drops any pending queue and open vote, because the server side of both is
        // gone.
        _app.Net.OnDisconnected += _ =>
        {
            _queuePending = false;
            _voteQueue = null;
            _status = "ارتباط قطع شد";
            _app.GoToMenu();
        };
        _app.Auth.OnAuthed += username =>
        {
            _status = $"خوش آمدید {username}";
            var manual = _app.Cfg.ManualPlaytest;
            // Auto-join takes mode, team size and fill mode from the config and runs only for the
            // first successful auth.
            if (manual?.Enabled == true && manual.AutoJoinQueue && !_manualJoined)
            {
                _mode = manual.Mode;
                _teamSize = manual.TeamSize;
                _fillMode = manual.FillMode;
                _manualJoined = true;
                JoinQueue();
            }
        };
        _app.Auth.OnAuthFailed += reason =>
        {
            var manual = _app.Cfg.ManualPlaytest;
            // In playtest register mode, a UsernameTaken failure means the account already exists,
            // so it logs in with the same credentials instead, once.
            if (manual?.Enabled == true && manual.Register && !_manualFallback && reason == "UsernameTaken")
            {
                _manualFallback = true;
                _app.Auth.Login(manual.Username, manual.Password);
            }
            else
            {
                _status = Translate(reason);
                _app.LoginUI.Open();
            }
        };
        _app.Net.OnMessage += OnMessage;
    }

    public void TryConnect()
    {
        _status = "در حال اتصال...";
        _app.Auth.Connect(_app.Cfg.ServerHost, _app.Cfg.ServerPort);
    }

    public void UpdateAndDraw()
    {
        int w = Raylib.GetScreenWidth();
        // Left column is capped at 620 px or 59% of the width; for w = 800 it is 472, giving
        // buttonWidth = (472 - 52) / 2 = 210.
        float leftWidth = MathF.Min(620, w * 0.59f);
        float buttonWidth = (leftWidth - 52) / 2f, buttonTop = 128, buttonHeight = 136;
        // 2x2 grid: index % 2 picks the column and index / 2 the row; index 3 lands at x = 32 +
        // 222, y = 128 + 148 = 276 when buttonWidth is 210.
        for (int index = 0; index < 4; index++)
            _modes[index] = new Rectangle(32 + (index % 2) * (buttonWidth + 12), buttonTop + (index / 2) * (buttonHeight + 12), buttonWidth, buttonHeight);
        _login = new Rectangle(w - 266, 28, 108, 38);
        _register = new Rectangle(w - 146, 28, 114, 38);
        _fill = new Rectangle(32, 432, buttonWidth, 40);
        _team = new Rectangle(44 + buttonWidth, 432, buttonWidth, 40);
        _queue = new Rectangle(32, 488, leftWidth - 40, 48);
        _cancel = new Rectangle(32, 548, 136, 34);
        Raylib.DrawRectangle(0, 0, w, Raylib.GetScreenHeight(), Background);
        Raylib.DrawRectangle(0, 0, w, 90, new Color(24, 27, 29, 255));
        TextRenderer.Draw("ATLAS GUNFIGHT", 32, 26, 30, Raylib.RAYWHITE);
        TextRenderer.Draw(ReleaseInfo.Version, 34, 64, 14, Accent);
        if (_app.Auth.State == AuthClient.AuthState.Authenticated)
        {
            Button(_login, "خروج", new Color(170, 66, 75, 255));
            TextRenderer.Draw(Fit(_app.Auth.Username ?? "", 24, 200), w - 480, 35, 24, Raylib.RAYWHITE);
            TextRenderer.Draw($"W {_app.Stats.Wins}  /  K {_app.Stats.Kills}", w - 480, 65, 14, Raylib.GRAY);
        }
        else Button(_login, _app.Net.IsConnected ? "ورود" : "اتصال", Surface);
        Button(_register, "ثبت نام", Accent, true);
        TextRenderer.Draw("انتخاب میدان", 32, 99, 20, Raylib.LIGHTGRAY);

        var modeValues = new[] { GameMode.Duel, GameMode.Deathmatch, GameMode.TeamDeathmatch, GameMode.Survival };
        var titles = new[] { "DUEL", "ARENA", "TEAMS", "SURVIVAL" };
        var subtitles = new[] { "دوئل / PvP", "نبرد آزاد / PvP", "نبرد تیمی / PvP", "موج های دشمن / PvE" };
        for (int index = 0; index < 4; index++)
        {
            var rect = _modes[index];
            bool selected = _mode == modeValues[index];
            Raylib.DrawRectangleRec(rect, selected ? new Color(34, 47, 42, 255) : Surface);
            Raylib.DrawRectangleLinesEx(rect, selected ? 2 : 1, selected ? Accent : new Color(58, 63, 67, 255));
            // The Survival tile uses the rock icon and the PvP tiles use the hangar icon.
            _app.Assets.DrawCentered(index == 3 ? AssetKey.Rock : AssetKey.Hangar, new(rect.x + rect.width - 40, rect.y + 42), 42, 0, selected ? Accent : Raylib.LIGHTGRAY);
            TextRenderer.Draw(titles[index], (int)rect.x + 18, (int)rect.y + 21, 24, selected ? Accent : Raylib.WHITE);
            TextRenderer.Draw(subtitles[index], (int)rect.x + 18, (int)rect.y + 66, 18, Raylib.LIGHTGRAY);
            TextRenderer.Draw(index == 3 ? "5 WAVES" : index == 0 ? "10 ROUNDS" : "10 KILLS", (int)rect.x + 18, (int)rect.y + 106, 13, Raylib.GRAY);
        }
        Button(_fill, FillLabel(), Surface);
        // Team size is shown only in TeamDeathmatch, matching JoinQueue, which sends Solo for
        // every other mode.
        Button(_team, _mode == GameMode.TeamDeathmatch ? $"تیم: {(int)_teamSize}" : "تکی / Solo", Surface);
        Button(_queue, _queuePending ? "جستجوی بازیکن..." : _mode == GameMode.Survival ? "شروع ماموریت" : "ورود به میدان", Accent, true);
        if (_queuePending) Button(_cancel, "لغو", new Color(83, 43, 49, 255));
        // The status line moves down when the cancel button is visible so the two do not overlap.
        TextRenderer.Draw(Fit(_status, 18, leftWidth - 50), 32, _queuePending ? 592 : 557, 18, Raylib.LIGHTGRAY);
        // The right panel is drawn only when more than 200 px remain; for w = 800, leftLimit is
        // 512 and rightWidth is 256.
        int leftLimit = (int)leftWidth + 40, rightWidth = w - leftLimit - 32;
        if (rightWidth > 200)
        {
            TextRenderer.Draw(_mode == GameMode.Survival ? "SENTINEL OUTPOST" : "THE OUTPOST", leftLimit, 122, 22, Raylib.RAYWHITE);
            TextRenderer.Draw("play.game.example", leftLimit, 155, 16, Accent);
            var hero = new Vector2(leftLimit + rightWidth * 0.5f, 310);
            Raylib.DrawLine(leftLimit, 405, w - 32, 405, new Color(70, 76, 78, 255));
            _app.Assets.DrawCentered(AssetKey.Hangar, hero + new Vector2(0, -25), 154, 0, Raylib.WHITE);
            _app.Assets.DrawCentered(AssetKey.Rock, hero + new Vector2(-120, 65), 38, 0, Raylib.WHITE);
            _app.Assets.DrawCentered(AssetKey.PlayerSprite, hero + new Vector2(-70, 60), 52, -12, Raylib.WHITE);
            _app.Assets.DrawCentered(AssetKey.BotSprite, hero + new Vector2(76, 70), 52, 18, Raylib.WHITE);
            TextRenderer.Draw("LEADERBOARD", leftLimit, 432, 17, Raylib.GRAY);
            // At most four leaderboard rows are shown, fewer if the stats hold fewer entries.
            for (int index = 0; index < Math.Min(4, _app.Stats.Leaderboard.Length); index++)
            {
                var entry = _app.Stats.Leaderboard[index];
                TextRenderer.Draw(Fit($"{index + 1}. {entry.Username}", 17, rightWidth - 65), leftLimit, 467 + index * 30, 17, Raylib.LIGHTGRAY);
                TextRenderer.Draw(entry.Kills.ToString(), w - 70, 467 + index * 30, 17, Accent);
            }
        }
        DrawVote();
        // Input is handled only on the frame the left button goes down, and never while the login
        // UI is open.
        if (_app.LoginUI.Visible || !Raylib.IsMouseButtonPressed(MouseButton.MOUSE_BUTTON_LEFT)) return;
        var mouse = Raylib.GetMousePosition();
        // While a vote is open it takes every click, and the early return keeps the menu buttons
        // under the overlay from reacting.
        if (_voteQueue != null)
        {
            if (Raylib.CheckCollisionPointRec(mouse, _voteWait)) Vote(false);
            if (Raylib.CheckCollisionPointRec(mouse, _voteBots)) Vote(true);
            return;
        }
        for (int index = 0; index < 4; index++)
            if (!_queuePending && Raylib.CheckCollisionPointRec(mouse, _modes[index]))
            {
                _mode = modeValues[index];
                // Choosing Survival forces the fill mode to StartWithBots.
                if (_mode == GameMode.Survival) _fillMode = QueueFillMode.StartWithBots;
                _app.Audio.Play(AssetKey.ClickSound);
            }
        if (Raylib.CheckCollisionPointRec(mouse, _login))
        {
            if (_app.Auth.State == AuthClient.AuthState.Authenticated) { _app.Auth.Logout(); _status = "از حساب خارج شدید"; }
            else if (!_app.Net.IsConnected) TryConnect();
            else _app.LoginUI.Open();
        }
        if (Raylib.CheckCollisionPointRec(mouse, _register))
        {
            if (!_app.Net.IsConnected) { _registerAfterConnect = true; TryConnect(); }
            else _app.LoginUI.OpenRegister();
        }
        if (!_queuePending && Raylib.CheckCollisionPointRec(mouse, _fill))
            _fillMode = (QueueFillMode)(((int)_fillMode + 1) % 3);
        if (!_queuePending && Raylib.CheckCollisionPointRec(mouse, _team))
            _teamSize = (TeamSizeMode)(((int)_teamSize % 4) + 1);
        if (Raylib.CheckCollisionPointRec(mouse, _queue) && !_queuePending) JoinQueue();
        // Cancel only sends the request; _queuePending stays set until the server answers with
        // QueueLeft or QueueClosed.
        if (_queuePending && Raylib.CheckCollisionPointRec(mouse, _cancel))
            _app.Net.SendReliable(OpCode.QueueLeaveRequest, new QueueLeaveRequest());
        if (_voteQueue != null && Raylib.CheckCollisionPointRec(mouse, _voteWait)) Vote(false);
        if (_voteQueue != null && Raylib.CheckCollisionPointRec(mouse, _voteBots)) Vote(true);
    }

    private void JoinQueue()
    {
        // Without auth, no request is sent; it connects first or opens the login form if already
        // connected.
        if (_app.Auth.State != AuthClient.AuthState.Authenticated)
        {
            if (!_app.Net.IsConnected) TryConnect();
            else _app.LoginUI.Open();
            _status = "ابتدا وارد حساب شوید";
            return;
        }
        // Setting pending before the server replies blocks a second click from sending a duplicate
        // join.
        _queuePending = true;
        // Each join carries a new GUID in "N" format (32 hex digits without dashes) as its client
        // queue id.
        _app.Net.SendReliable(OpCode.QueueJoinRequest, new QueueJoinRequest
        {
            Mode = _mode, TeamSize = _mode == GameMode.TeamDeathmatch ? _teamSize : TeamSizeMode.Solo,
            FillMode = _fillMode, ClientQueueId = Guid.NewGuid().ToString("N")
        });
    }

    private void OnMessage(OpCode op, ReadOnlyMemory<byte> payload)
    {
        if (op == OpCode.QueueJoinResult)
        {
            var result = MessagePackSerializer.Deserialize<QueueJoinResult>(payload);
            // A failed result clears pending, so the queue button and mode selection become usable
            // again.
            _queuePending = result.Ok;
            _status = result.Ok ? "در صف انتظار" : Translate(result.Reason);
        }
        else if (op == OpCode.QueueStatus)
        {
            var status = MessagePackSerializer.Deserialize<QueueStatus>(payload);
            _status = $"بازیکن: {status.PlayerCount}/{status.MaxPlayers}";
        }
        else if (op == OpCode.QueueVotePrompt)
        {
            var vote = MessagePackSerializer.Deserialize<QueueVotePrompt>(payload);
            _voteQueue = vote.QueueId; _voteRound = vote.VoteRound;
            // A new prompt resets both tallies; the server's QueueVoteUpdate messages fill them
            // in.
            _voteDeadline = Raylib.GetTime() + vote.SecondsRemaining; _waitVotes = 0; _botVotes = 0;
        }
        else if (op == OpCode.QueueVoteUpdate)
        {
            var vote = MessagePackSerializer.Deserialize<QueueVoteUpdate>(payload);
            // Updates for a different or already-closed queue are ignored.
            if (vote.QueueId == _voteQueue) { _waitVotes = vote.WaitVotes; _botVotes = vote.BotVotes; }
        }
        else if (op is OpCode.MatchStarted or OpCode.QueueLeft or OpCode.QueueClosed)
        {
            // Any of these ends both the queue wait and the vote overlay.
            _queuePending = false;
            _voteQueue = null;
            _status = op == OpCode.QueueClosed ? "صف بسته شد" : "آماده نبرد";
        }
    }

    private void Vote(bool bots)
    {
        // Only called from the overlay click path, which checks that _voteQueue is non-null first.
        _app.Net.SendReliable(OpCode.QueueVoteRequest, new QueueVoteRequest { QueueId = _voteQueue!, StartWithBots = bots });
    }

    private void DrawVote()
    {
        if (_voteQueue == null) return;
        // The panel is 520 x 160, centred horizontally, with its top 70 px above the vertical
        // centre.
        float left = Raylib.GetScreenWidth() / 2f - 260, top = Raylib.GetScreenHeight() / 2f - 70;
        // Dims everything below the 90 px header, so the account buttons stay visible.
        Raylib.DrawRectangle(0, 90, Raylib.GetScreenWidth(), Raylib.GetScreenHeight() - 90, new Color(0, 0, 0, 180));
        Raylib.DrawRectangle((int)left, (int)top, 520, 160, Surface);
        // Remaining seconds are truncated and clamped at zero once the deadline passes.
        TextRenderer.Draw($"رای گیری {_voteRound} / {Math.Max(0, (int)(_voteDeadline - Raylib.GetTime()))}s", (int)left + 24, (int)top + 22, 23, Raylib.WHITE);
        // Vote buttons are laid out here, so they hold their last positions until the overlay is
        // drawn again.
        _voteWait = new Rectangle(left + 24, top + 88, 226, 42);
        _voteBots = new Rectangle(left + 270, top + 88, 226, 42);
        Button(_voteWait, $"انتظار ({_waitVotes})", Surface);
        Button(_voteBots, $"شروع با بات ({_botVotes})", Accent, true);
    }

    /// <summary>
    /// The default arm labels StartWithBots and any other value.
    /// </summary>
    private string FillLabel() => _fillMode switch
    {
        QueueFillMode.HumansOnly => "بازیکنان / PvP",
        QueueFillMode.AllowBots => "انتظار + بات",
        _ => "فوری با بات"
    };

    /// <summary>
    /// Drops trailing characters until the text measures within width; it returns an empty string
    /// if not even one character fits, and it measures once per removed character.
    /// </summary>
    private static string Fit(string value, int size, float width)
    {
        while (value.Length > 0 && TextRenderer.Measure(value, size) > width) value = value[..^1];
        return value;
    }

    internal static void Button(Rectangle rect, string text, Color color, bool darkText = false)
    {
        // Hover brightens each colour channel by 12, capped at 255, and keeps alpha unchanged.
        if (Raylib.CheckCollisionPointRec(Raylib.GetMousePosition(), rect))
            color = new Color((byte)Math.Min(color.r + 12, 255), (byte)Math.Min(color.g + 12, 255), (byte)Math.Min(color.b + 12, 255), color.a);
        Raylib.DrawRectangleRec(rect, color);
        string fitted = Fit(text, 18, rect.width - 24);
        // Text is centred horizontally on its fitted width and placed 10 px below the top edge.
        TextRenderer.Draw(fitted, (int)(rect.x + (rect.width - TextRenderer.Measure(fitted, 18)) * 0.5f), (int)rect.y + 10, 18, darkText ? Background : Raylib.RAYWHITE);
    }

    /// <summary>
    /// Maps known server reason codes to messages; an unknown reason is shown as it is, and null
    /// becomes a generic connection error.
    /// </summary>
    private static string Translate(string? reason) => reason switch
    {
        "UsernameTaken" => "این نام کاربری قبلا ثبت شده",
        "InvalidCredentials" => "نام کاربری یا رمز اشتباه است",
        "AccountServiceUnavailable" => "سرویس حساب در دسترس نیست",
        _ => reason ?? "خطای اتصال"
    };
}
