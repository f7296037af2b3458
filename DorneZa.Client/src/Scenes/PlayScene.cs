/*
 * Runs the in-match screen. A message handler on the shared connection keeps the latest server
 * snapshot, match assignment, result and short-lived effect timers. UpdateAndDraw reads that state
 * to send input and to draw the arena, players, shot traces, HUD, kill feed, crosshair, map
 * overlay or result panel. Activate and Deactivate bracket a match, and Deactivate records the
 * closed match id so that late packets for it are ignored. Input is checked on every call but sent
 * as an unreliable command at most thirty times a second, and one-shot keys are held until the
 * next send.
 */
using System.Numerics;
using System.Runtime.InteropServices;
using DorneZa.Client.Assets;
using DorneZa.Client.Core;
using DorneZa.Client.Rendering;
using DorneZa.Shared.Game;
using DorneZa.Shared.Protocol;
using MessagePack;
using Raylib_CsLo;

namespace DorneZa.Client.Scenes;

public sealed class PlayScene
{
    private readonly GameApp _app;
    /// <summary>
    /// Latest accepted snapshot. It is replaced only by a higher tick of the same match or by any
    /// snapshot of another match, and it is null before the first snapshot and after Deactivate.
    /// </summary>
    private ServerStateSnapshot? _snapshot;
    /// <summary>
    /// Supplies the local PlayerId and TeamId used to find self, colour teammates and filter hit
    /// and damage events. It can still be null when snapshots arrive first.
    /// </summary>
    private MatchAssigned? _assignment;
    /// <summary>
    /// While this is non-null, UpdateAndDraw stops sending input and shows the result panel instead
    /// of the live HUD.
    /// </summary>
    private MatchResult? _result;
    private string? _closedMatchId;
    /// <summary>
    /// Pre-incremented on each send, so the first command carries 1. Deactivate does not reset it,
    /// so numbering continues across matches.
    /// </summary>
    private int _sequence;
    /// <summary>
    /// Seconds since the last sent command. It is reset to zero rather than reduced, so any
    /// overshoot is discarded.
    /// </summary>
    private float _inputAccumulator;
    /// <summary>
    /// Countdowns in seconds set by HitEvent (0.22) and DamageEvent (0.35). UpdateAndDraw lowers
    /// them by frame time and stops them at zero.
    /// </summary>
    private float _hitMarker;
    private float _damageFlash;
    private string _status = "در حال ورود به مسابقه";
    public bool IsActive { get; private set; }
    public bool HasResult => _result is not null;
    /// <summary>
    /// Newest entries sit at index 0. Entries older than five seconds are removed only inside
    /// DrawKillFeed.
    /// </summary>
    private readonly List<KillFeedItem> _killFeed = [];
    /// <summary>
    /// Each shot is paired with its local arrival time, and DrawTraces expires it 0.12 seconds
    /// later.
    /// </summary>
    private readonly List<(ShotEvent Shot, double Time)> _traces = [];
    private WeaponKind _selectedWeapon = WeaponKind.Pistol;
    private sealed record KillFeedItem(string Text, double CreatedAt);

    private bool _mapOpen;
    /// <summary>
    /// Read once, at construction. When set, SendInput replaces the player's movement, aim and
    /// weapon with automatic targeting whenever a target exists.
    /// </summary>
    private readonly bool _testAutoplay;
    /// <summary>
    /// Reload and dash presses are held here between sends. A press in a frame that sends nothing
    /// therefore still reaches the next command.
    /// </summary>
    private bool _reloadPending;
    private bool _dashPending;
    public bool MapVisible => _mapOpen;
    /// <summary>
    /// The handler is attached in the constructor, not in Activate, so messages arrive even while
    /// the scene is inactive. This is what lets MatchStarted, a snapshot or a result turn the scene
    /// on.
    /// </summary>
    public PlayScene(GameApp app)
    {
        _app = app;
        _testAutoplay = Environment.GetEnvironmentVariable("AGF_TEST_AUTOPLAY") == "1";
        _app.Net.OnMessage += OnMessage;
    }

    public void Activate()
    {
        IsActive = true;
        _status = "مسابقه شروع شد";
    }

    /// <summary>
    /// Clears per-match state but keeps the selected weapon, sequence counter, status text and
    /// effect timers.
    /// </summary>
    public void Deactivate()
    {
        IsActive = false;
        // Late snapshots and results of the match closed here are dropped by OnMessage.
        _closedMatchId = _assignment?.MatchId ?? _snapshot?.MatchId ?? _result?.MatchId ?? _closedMatchId;
        // Clearing comes after the closed id is captured, because that id is read from these same
        // fields.
        _snapshot = null;
        _assignment = null;
        _result = null;
        _killFeed.Clear();
        _traces.Clear();
        _mapOpen = false;
    }

    /// <summary>
    /// Order matters here. Timers tick first; a held result draws only the arena and panel and
    /// returns before any input is sent. Otherwise input goes out, layers draw back to front, and
    /// the damage border is drawn last so it sits above everything.
    /// </summary>
    public void UpdateAndDraw()
    {
        if (!IsActive)
        {
            TextRenderer.Draw("از منوی اصلی وارد صف شوید.", 60, 60, 20, Raylib.LIGHTGRAY);
            return;
        }

        // Frame time is capped at 0.05 s, so after a stall the timers and the input accumulator
        // advance by at most 50 ms in one call.
        var dt = MathF.Min(Raylib.GetFrameTime(), 0.05f);
        // Test hook: with AGF_TEST_MAP set to 1, the map is forced open only between 4 and 6
        // seconds of window time. This overrides the G toggle on every call.
        if (Environment.GetEnvironmentVariable("AGF_TEST_MAP") == "1") { var t = Raylib.GetTime(); _mapOpen = t > 4 && t < 6; }
        _hitMarker = MathF.Max(0, _hitMarker - dt);
        _damageFlash = MathF.Max(0, _damageFlash - dt);
        // In this branch ESC or Enter goes to the menu without sending LeaveMatchRequest, unlike
        // the ESC handler further down.
        if (_result is not null)
        {
            DrawArena();
            DrawResult(_result);
            if (Raylib.IsKeyPressed(KeyboardKey.KEY_ESCAPE) || Raylib.IsKeyPressed(KeyboardKey.KEY_ENTER))
            {
                _app.GoToMenu();
            }
            return;
        }
        // Input is sent before drawing and uses the snapshot held from earlier messages, not one
        // received this frame.
        SendInput(dt);
        DrawArena();
        if (_snapshot is not null)
        {
            DrawPlayers(_snapshot);
            DrawTraces();
            DrawHud(_snapshot);
            DrawKillFeed();
            DrawCrosshair();

            // The G toggle is read only while a snapshot exists, and Deactivate closes the map.
            if (Raylib.IsKeyPressed(KeyboardKey.KEY_G)) _mapOpen = !_mapOpen;
            if (_mapOpen) DrawMapOverlay(_snapshot);
        }
        else
        {
            TextRenderer.Draw(_status, 60, 80, 24, Raylib.RAYWHITE);
        }

        TextRenderer.Draw(_app.Cfg.ServerHost, 24, Raylib.GetScreenHeight() - 30, 18, new Color(170, 190, 210, 255));
        if (_snapshot is not null)
        {
            TextRenderer.Draw($"{_snapshot.Players.Count(p => !p.IsBot)} PLAYERS / {_snapshot.Players.Count(p => p.IsBot)} BOTS", Raylib.GetScreenWidth() - 220, Raylib.GetScreenHeight() - 30, 16, Raylib.LIGHTGRAY);
        }
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_ESCAPE))
        {
            // The match id comes from the assignment, then the snapshot, and is an empty string
            // when neither is known.
            _app.Net.SendReliable(OpCode.LeaveMatchRequest, new LeaveMatchRequest { MatchId = _assignment?.MatchId ?? _snapshot?.MatchId ?? "" });
            _app.GoToMenu();
        }
        if (_damageFlash > 0)
        {
            // Alpha is the timer times 400. A fresh hit gives 0.35 × 400 = 140, which fades to 0
            // as the timer runs out.
            Raylib.DrawRectangleLinesEx(new Rectangle(2, 2, Raylib.GetScreenWidth() - 4, Raylib.GetScreenHeight() - 4), 8, new Color(255, 80, 90, (int)(_damageFlash * 400)));
        }
    }

    /// <summary>
    /// Deserialization errors from any case are caught here. The fields keep their previous values
    /// and only the status text changes.
    /// </summary>
    private void OnMessage(OpCode op, ReadOnlyMemory<byte> payload)
    {
        try
        {
            switch (op)
            {
                case OpCode.MatchAssigned:
                    {
                    // The assignment is stored without activating the scene.
                    _assignment = MessagePackSerializer.Deserialize<MatchAssigned>(payload);
                    break;
                }
                case OpCode.MatchStarted:
                    _app.Net.MarkInMatch();
                    _app.Audio.Play(AssetKey.MatchFoundSound);
                    Activate();
                    break;
                case OpCode.ServerStateSnapshot:
                    var next = MessagePackSerializer.Deserialize<ServerStateSnapshot>(payload);
                    // Snapshots of the match that was just closed are dropped before they can
                    // reactivate the scene.
                    if (next.MatchId == _closedMatchId) break;
                    // A snapshot is accepted when none is held, when it belongs to another match
                    // at any tick, or when its tick is higher. For the same match, tick 40
                    // arriving after tick 41 is discarded, and so is a repeat of 41.
                    if (_snapshot is null || next.MatchId != _snapshot.MatchId || next.Tick > _snapshot.Tick) { _snapshot = next; }
                    // A snapshot or result can arrive before MatchStarted, so either one of a
                    // match not just closed activates the scene by itself.
                    if (!IsActive) Activate();
                    break;
                case OpCode.ReturnToLobby:
                // Both opcodes end the match on the client: the state is cleared and the closed id
                // recorded.
                case OpCode.MatchEnded:
                    _app.Net.MarkInLobby();
                    Deactivate();
                    break;
                case OpCode.LeaveMatchResult:
                    // Only the lobby mark and status change here; the match state stays until
                    // Deactivate runs.
                    _app.Net.MarkInLobby();
                    _status = "مسابقه تمام شد";
                    break;
                case OpCode.MatchResult:
                    var result = MessagePackSerializer.Deserialize<MatchResult>(payload);
                    if (result.MatchId == _closedMatchId) break;
                    // A later result replaces an earlier one and activates the scene if needed.
                    _result = result;
                    if (!IsActive) Activate();
                    break;
                case OpCode.ShotEvent:
                    // The shot sound plays for every shot, including other players' shots.
                    _traces.Add((MessagePackSerializer.Deserialize<ShotEvent>(payload), Raylib.GetTime()));
                    _app.Audio.Play(AssetKey.ShootSound);
                    break;
                case OpCode.HitEvent:
                    var hit = MessagePackSerializer.Deserialize<HitEvent>(payload);
                    // The hit marker shows only for hits whose attacker is the assigned player,
                    // but the hit sound plays for every hit.
                    if (hit.AttackerPlayerId == _assignment?.PlayerId) _hitMarker = 0.22f;
                    _app.Audio.Play(AssetKey.HitSound);
                    break;
                case OpCode.DamageEvent:
                    var damage = MessagePackSerializer.Deserialize<DamageEvent>(payload);
                    // The red border flashes only when the assigned player is the victim.
                    if (damage.VictimPlayerId == _assignment?.PlayerId) _damageFlash = 0.35f;
                    break;
                case OpCode.KillEvent:
                    var kill = MessagePackSerializer.Deserialize<KillEvent>(payload);
                    _app.Audio.Play(AssetKey.KillSound);
                    AddKillFeed(kill);
                    break;
                case OpCode.RoundStarted:
                    var rs = MessagePackSerializer.Deserialize<RoundStarted>(payload);
                    _status = $"راند {rs.RoundNumber} شروع شد";
                    break;
                case OpCode.RoundEnded:
                    var re = MessagePackSerializer.Deserialize<RoundEnded>(payload);
                    _status = $"راند {re.RoundNumber} برای تیم {re.WinnerTeam}";
                    // Round outcomes are pushed into the kill feed as well, so they show for five
                    // seconds like kills.
                    _killFeed.Insert(0, new KillFeedItem(_status, Raylib.GetTime()));
                    break;
            }
        }
        catch
        {
            _status = "خطا در دریافت وضعیت مسابقه";
        }
    }

    /// <summary>
    /// Weapon keys, R and Space are read on every call so short presses are not lost, but movement,
    /// aim and fire are sampled only when a send is due. At 144 fps (dt ≈ 0.00694), five calls
    /// reach 0.0347 ≥ 1/30, one command goes out, and the accumulator resets, giving about 28.8
    /// commands a second.
    /// </summary>
    private void SendInput(float dt)
    {
        var selectedWeapon = SelectedWeapon();
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_R)) _reloadPending = true;
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_SPACE)) _dashPending = true;
        _inputAccumulator += dt;
        if (_inputAccumulator < 1f / 30f) return;
        _inputAccumulator = 0;
        var move = Vector2.Zero;
        if (Raylib.IsKeyDown(KeyboardKey.KEY_W)) move.Y -= 1;
        if (Raylib.IsKeyDown(KeyboardKey.KEY_S)) move.Y += 1;
        if (Raylib.IsKeyDown(KeyboardKey.KEY_A)) move.X -= 1;
        if (Raylib.IsKeyDown(KeyboardKey.KEY_D)) move.X += 1;
        // Normalizing keeps diagonals at length 1, so W+D gives about (0.707, -0.707) rather than
        // (1, -1). Opposite keys cancel to zero and skip the normalize.
        if (move != Vector2.Zero) move = Vector2.Normalize(move);
        var self = FindSelf();
        // Aim is measured from the player's screen position, or from the window centre before self
        // is known.
        var center = self is null ? new Vector2(Raylib.GetScreenWidth() * .5f, Raylib.GetScreenHeight() * .5f) : WorldToScreen(self.X, self.Y);
        var mouse = Raylib.GetMousePosition();
        var aim = new Vector2(mouse.X - center.X, mouse.Y - center.Y);
        // With the mouse exactly on the player the vector is zero, so aim defaults to +X instead
        // of normalizing zero.
        if (aim != Vector2.Zero) aim = Vector2.Normalize(aim);
        else aim = new Vector2(1, 0);
        var command = new ClientInputCommand { Sequence = ++_sequence, MoveX = move.X, MoveY = move.Y, AimX = aim.X, AimY = aim.Y, FireHeld = Raylib.IsMouseButtonDown(MouseButton.MOUSE_BUTTON_LEFT), Reload = _reloadPending, Dash = _dashPending, Weapon = selectedWeapon };
        // The latches are cleared only after being copied, so each press is carried by one
        // command.
        _reloadPending = _dashPending = false;
        if (_testAutoplay && self is not null && _snapshot is not null)
        {
            // Picks the nearest living opponent by squared distance. In Deathmatch that is every
            // other player; in other modes only players on other teams.
            var target = _snapshot.Players.Where(p => p.Alive && p.PlayerId != self.PlayerId && (_snapshot.Mode == GameMode.Deathmatch || p.TeamId != self.TeamId)).OrderBy(p => Vector2.DistanceSquared(new Vector2(p.X, p.Y), new Vector2(self.X, self.Y))).FirstOrDefault();
            if (target is not null)
            {
                var tv = new Vector2(target.X - self.X, target.Y - self.Y);
                // Below one unit of squared distance, aim defaults to +X.
                var ta = tv.LengthSquared() > 1 ? Vector2.Normalize(tv) : Vector2.UnitX;
                // Movement heads for the next navigation waypoint rather than straight at the
                // target, so obstacles are routed around.
                var wp = ArenaNavigation.NextWaypoint(new Vector2(self.X, self.Y), new Vector2(target.X, target.Y)) - new Vector2(self.X, self.Y);
                var wd = wp.LengthSquared() > 1 ? Vector2.Normalize(wp) : Vector2.Zero;
                // The bot moves only when the target is over 500 units away or an obstacle blocks
                // the line between them. Otherwise it stands still and keeps firing.
                var approach = tv.Length() > 500 || MapDefinition.SegmentIntersectsObstacle(self.X, self.Y, target.X, target.Y);
                command.MoveX = approach ? wd.X : 0;
                command.MoveY = approach ? wd.Y : 0;
                command.AimX = ta.X; command.AimY = ta.Y; command.FireHeld = true;
                command.Reload = self.Ammo == 0; command.Weapon = WeaponKind.Marksman;
            }
        }
        _app.Net.SendUnreliable(OpCode.ClientInputCommand, command);
    }

/// <summary>
/// Matches the assigned PlayerId when an assignment exists, and otherwise takes the first non-bot.
/// If no assigned id is found, it also falls back to the first non-bot. It returns null only
/// without a snapshot or when the snapshot has no non-bot player.
/// </summary>
private PlayerSnapshot? FindSelf() => _snapshot is null ? null : (_assignment is null ? _snapshot.Players.FirstOrDefault(p => !p.IsBot) : _snapshot.Players.FirstOrDefault(p => p.PlayerId == _assignment.PlayerId)) ?? _snapshot.Players.FirstOrDefault(p => !p.IsBot);
    /// <summary>
    /// Keys are checked in order, so pressing 2 and 5 in the same frame selects Marksman. The
    /// choice persists because Deactivate leaves it alone.
    /// </summary>
    private WeaponKind SelectedWeapon()
    {
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_ONE)) _selectedWeapon = WeaponKind.Pistol;
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_TWO)) _selectedWeapon = WeaponKind.Ak47;
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_THREE)) _selectedWeapon = WeaponKind.Smg;
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_FOUR)) _selectedWeapon = WeaponKind.Shotgun;
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_FIVE)) _selectedWeapon = WeaponKind.Marksman;
        return _selectedWeapon;
    }

    private void DrawArena()
    {
        Raylib.DrawRectangle(0, 0, Raylib.GetScreenWidth(), Raylib.GetScreenHeight(), new Color(21, 24, 25, 255));
        // The map rectangle's screen corners come from WorldToScreen of (0,0) and the map size.
        var topLeft = WorldToScreen(0, 0); var bottomRight = WorldToScreen(MapDefinition.Width, MapDefinition.Height);
        Raylib.DrawRectangleRec(new Rectangle(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y), new Color(29, 34, 35, 255));
        // Grid lines are placed every 120 world units from the origin up to and including the map
        // edge when the size is a multiple of 120.
        for (var x = 0; x <= MapDefinition.Width; x += 120) Raylib.DrawLineEx(WorldToScreen(x, 0), WorldToScreen(x, MapDefinition.Height), 1, new Color(50, 58, 59, 100));
        for (var y = 0; y <= MapDefinition.Height; y += 120) Raylib.DrawLineEx(WorldToScreen(0, y), WorldToScreen(MapDefinition.Width, y), 1, new Color(50, 58, 59, 100));
        Raylib.DrawRectangleLinesEx(new Rectangle(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y), 2, new Color(85, 105, 99, 255));
        foreach (var obstacle in MapDefinition.Obstacles)
        {
            var a = WorldToScreen(obstacle.X, obstacle.Y);
            var b = WorldToScreen(obstacle.X + obstacle.Width, obstacle.Y + obstacle.Height);
            var r = new Rectangle(a.X, a.Y, b.X - a.X, b.Y - a.Y);
            Raylib.DrawRectangleRec(r, new Color(52, 64, 62, 255));
            Raylib.DrawRectangleLinesEx(r, 1, new Color(104, 139, 125, 255));
            // The station sprite is centred on each obstacle and sized to 85% of its shorter
            // screen side.
            _app.Assets.DrawCentered(AssetKey.Station, new Vector2(r.x + r.width / 2, r.y + r.height / 2), MathF.Min(r.width, r.height) * 0.85f, 0, Raylib.WHITE);
        }
    }

    private void DrawPlayers(ServerStateSnapshot snapshot)
    {
        foreach (var p in snapshot.Players)
        {
            var pos = WorldToScreen(p.X, p.Y);
            // Bots are always orange-red, and humans on the assigned team are cyan. Without an
            // assignment, no human matches the team and all of them draw yellow.
            var color = p.IsBot ? new Color(255, 116, 87, 255) : p.TeamId == _assignment?.TeamId ? new Color(95, 220, 255, 255) : new Color(255, 225, 90, 255);
            // A dead player's grey overrides every team colour.
            if (!p.Alive) color = new Color(90, 90, 100, 190);
            var asset = p.IsBot ? AssetKey.BotSprite : AssetKey.PlayerSprite;
            if (_app.Assets.TryGetTexture(asset, out _))
            {
                // The sprite rotation is the aim angle in degrees plus 90, so aim (1,0) gives 90.
                // The weapon sprite sits 18 px ahead along the aim and is rotated by the raw aim
                // angle.
                var angle = MathF.Atan2(p.AimY, p.AimX) * 180 / MathF.PI + 90;
                _app.Assets.DrawCentered(asset, pos, 42, angle, color);
                _app.Assets.DrawCentered(WeaponAsset(p.Weapon), pos + new Vector2(p.AimX, p.AimY) * 18, 21, angle - 90, Raylib.WHITE);
            }
            else
            {
                // When the sprite texture is missing, layered circles are drawn instead.
                Raylib.DrawCircle((int)pos.X, (int)pos.Y, 15, new Color(color.r, color.g, color.b, (byte)60));
                Raylib.DrawCircle((int)pos.X, (int)pos.Y, 11, color);
                Raylib.DrawCircleLines((int)pos.X, (int)pos.Y, 12, Raylib.WHITE);
            }
            var aim = pos + new Vector2(p.AimX, p.AimY) * 24;
            Raylib.DrawLineEx(pos, aim, 3, Raylib.WHITE);
            TextRenderer.Draw(p.DisplayName.Length > 14 ? p.DisplayName[..14] : p.DisplayName, (int)pos.X - 34, (int)pos.Y - 34, 16, Raylib.LIGHTGRAY);
            // MaxHp of zero or less gives an empty bar. For example, 30/100 = 0.3 draws a 14 px
            // bar in red because it is below 0.35.
            var hpRatio = p.MaxHp <= 0 ? 0 : Math.Clamp(p.Hp / (float)p.MaxHp, 0, 1);
            Raylib.DrawRectangle((int)pos.X - 24, (int)pos.Y + 21, 48, 5, new Color(20, 20, 26, 220));
            Raylib.DrawRectangle((int)pos.X - 24, (int)pos.Y + 21, (int)(48 * hpRatio), 5, hpRatio < .35f ? Raylib.RED : Raylib.LIME);
        }
    }

    private void DrawHud(ServerStateSnapshot snapshot)
    {
        var self = FindSelf();
        Raylib.DrawRectangle(0, 0, Raylib.GetScreenWidth(), 92, new Color(23, 27, 29, 255));
        TextRenderer.Draw("ATLAS GUNFIGHT", 24, 16, 22, Raylib.RAYWHITE);
        TextRenderer.Draw(ModeFa(snapshot.Mode), 24, 50, 18, new Color(92, 230, 173, 255));
        TextRenderer.Draw($"{snapshot.SecondsRemaining / 60:00}:{snapshot.SecondsRemaining % 60:00}", 240, 18, 23, Raylib.LIGHTGRAY);
        if (snapshot.Mode == GameMode.Duel) TextRenderer.Draw($"راند: {snapshot.RoundNumber}/{snapshot.MaxRounds}", 240, 52, 18, new Color(255, 220, 120, 255));
        if (snapshot.Mode == GameMode.Survival) TextRenderer.Draw($"موج: {snapshot.WaveNumber}/{snapshot.MaxWaves}", 240, 52, 18, new Color(100, 235, 170, 255));
        if (self is not null)
        {
            TextRenderer.Draw($"HP {self.Hp}/{self.MaxHp}", 400, 18, 21, Raylib.RAYWHITE);
            _app.Assets.DrawCentered(WeaponAsset(self.Weapon), new Vector2(572, 31), 32, 90, Raylib.WHITE);
            TextRenderer.Draw($"{WeaponFa(self.Weapon)} / {self.Ammo}", 602, 20, 19, Raylib.RAYWHITE);
            // Status priority is respawn notice, then reload countdown, then dash cooldown, then
            // dash ready.
            TextRenderer.Draw(!self.Alive ? "RESPAWNING" : self.ReloadSeconds > 0 ? $"Reload {self.ReloadSeconds:0.0}s" : self.DashCooldown > 0 ? $"Dash {self.DashCooldown:0.0}s" : "Dash READY", 400, 52, 17, self.Alive ? Raylib.LIGHTGRAY : Raylib.GOLD);
        }
        var x = Raylib.GetScreenWidth() - 196;
        // Shows up to eight team scores in two columns. Entry i goes to column i % 2 and row i /
        // 2, so i = 5 lands at x + 88, y = 13 + 2 × 19 = 51. Duel shows round wins and other modes
        // show kills.
        for (var i = 0; i < Math.Min(8, snapshot.Scores.Length); i++)
        {
            var score = snapshot.Scores[i];
            var text = $"T{score.TeamId}  {(snapshot.Mode == GameMode.Duel ? score.RoundWins : score.Kills)}";
            TextRenderer.Draw(text, x + (i % 2) * 88, 13 + (i / 2) * 19, 16, score.TeamId == _assignment?.TeamId ? Raylib.LIME : Raylib.LIGHTGRAY);
        }
    }

    private void DrawKillFeed()
    {
        var now = Raylib.GetTime();
        // Entries expire only while this runs, which is only while a snapshot is held.
        _killFeed.RemoveAll(item => now - item.CreatedAt > 5);
        if (_killFeed.Count == 0) return;
        var x = Raylib.GetScreenWidth() - 390;
        var y = 102;
        // Only the four newest entries are drawn.
        for (var i = 0; i < _killFeed.Count && i < 4; i++)
        {
            Raylib.DrawRectangle(x, y + i * 30, 360, 26, new Color(8, 11, 18, 190));
            TextRenderer.Draw(_killFeed[i].Text, x + 10, y + i * 30 + 4, 17, Raylib.LIGHTGRAY);
        }
    }

    private void DrawCrosshair()
    {
        var mouse = Raylib.GetMousePosition();
        // The hit marker is four gold diagonals from 6 to 14 px off the cursor, drawn before and
        // therefore under the crosshair.
        if (_hitMarker > 0)
        {
            Raylib.DrawLineEx(mouse + new Vector2(-14, -14), mouse + new Vector2(-6, -6), 2, Raylib.GOLD);
            Raylib.DrawLineEx(mouse + new Vector2(14, -14), mouse + new Vector2(6, -6), 2, Raylib.GOLD);
            Raylib.DrawLineEx(mouse + new Vector2(-14, 14), mouse + new Vector2(-6, 6), 2, Raylib.GOLD);
            Raylib.DrawLineEx(mouse + new Vector2(14, 14), mouse + new Vector2(6, 6), 2, Raylib.GOLD);
        }
        if (_app.Assets.TryGetTexture(AssetKey.Crosshair, out _))
        {
            _app.Assets.DrawCentered(AssetKey.Crosshair, mouse, 34, 0, Raylib.WHITE);
            return;
        }

        // Fallback crosshair: four sky-blue strokes leaving a 4 px gap around the cursor.
        Raylib.DrawLine((int)mouse.X - 12, (int)mouse.Y, (int)mouse.X - 4, (int)mouse.Y, Raylib.SKYBLUE);
        Raylib.DrawLine((int)mouse.X + 4, (int)mouse.Y, (int)mouse.X + 12, (int)mouse.Y, Raylib.SKYBLUE);
        Raylib.DrawLine((int)mouse.X, (int)mouse.Y - 12, (int)mouse.X, (int)mouse.Y - 4, Raylib.SKYBLUE);
        Raylib.DrawLine((int)mouse.X, (int)mouse.Y + 4, (int)mouse.X, (int)mouse.Y + 12, Raylib.SKYBLUE);
    }


    private void DrawMapOverlay(ServerStateSnapshot snapshot)
    {
        // The overlay width is 64% of the shorter window side, and the height keeps the map's
        // aspect ratio. In a 1280×720 window the width is 460.8 px, centred.
        var size = MathF.Min(Raylib.GetScreenWidth(), Raylib.GetScreenHeight()) * 0.64f;
        var left = (Raylib.GetScreenWidth() - size) * 0.5f;
        var mapHeight = size * MapDefinition.Height / MapDefinition.Width;
        var top = (Raylib.GetScreenHeight() - mapHeight) * 0.5f;
        Raylib.DrawRectangle((int)left, (int)top - 42, (int)size, (int)mapHeight + 42, new Color(19, 24, 25, 255));
        Raylib.DrawRectangleLinesEx(new Rectangle(left, top - 42, size, mapHeight + 42), 2, new Color(92, 230, 173, 210));
        TextRenderer.Draw("نقشه", (int)left + 18, (int)top - 32, 23, Raylib.RAYWHITE);
        foreach (var p in snapshot.Players)
        {
            // All players are shown without an assignment or in Survival; otherwise only the
            // assigned team's players appear.
            if (_assignment is null || snapshot.Mode == GameMode.Survival || p.TeamId == _assignment.TeamId)
            {
                var x = left + Math.Clamp(p.X / MapDefinition.Width, 0, 1) * size;
                var y = top + Math.Clamp(p.Y / MapDefinition.Height, 0, 1) * mapHeight;
                var c = p.IsBot ? Raylib.RED : Raylib.SKYBLUE;
                Raylib.DrawCircle((int)x, (int)y, p.IsBot ? 4 : 6, c);
            }
        }
        // Obstacles are drawn after the player dots, so their translucent fill tints any dot
        // beneath them.
        foreach (var o in MapDefinition.Obstacles)
        {
            var x = left + Math.Clamp(o.X / MapDefinition.Width, 0, 1) * size;
            var y = top + Math.Clamp(o.Y / MapDefinition.Height, 0, 1) * mapHeight;
            var w = o.Width / MapDefinition.Width * size;
            var h = o.Height / MapDefinition.Height * mapHeight;
            Raylib.DrawRectangle((int)x, (int)y, (int)w, (int)h, new Color(0, 220, 255, 80));
        }
    }

    private void DrawResult(MatchResult result)
    {
        var myTeam = _assignment?.TeamId ?? 0;
        // With no assignment or team 0, the panel always shows the defeat styling.
        var won = myTeam != 0 && result.WinnerTeam == myTeam;
        var rect = new Rectangle(Raylib.GetScreenWidth() * .5f - 310, 86, 620, 430);
        Raylib.DrawRectangleRec(rect, new Color(7, 10, 17, 235));
        Raylib.DrawRectangleLinesEx(rect, 2f, won ? new Color(80, 235, 155, 230) : new Color(255, 90, 120, 230));
        TextRenderer.Draw(won ? "پیروزی" : "شکست", (int)rect.x + 32, (int)rect.y + 28, 34, won ? Raylib.LIME : Raylib.RED);
        TextRenderer.Draw($"تیم برنده: {result.WinnerTeam}", (int)rect.x + 32, (int)rect.y + 78, 22, Raylib.RAYWHITE);
        string[] headers = ["بازیکن", "تیم", "کشتن", "مرگ", "آسیب"];
        int[] xs = [32, 278, 340, 410, 480];
        for (var i = 0; i < headers.Length; i++) TextRenderer.Draw(headers[i], (int)rect.x + xs[i], (int)rect.y + 126, 18, new Color(145, 210, 180, 255));
        // Lists at most eight players with names cut to 20 characters, and rows of the winning
        // team are drawn in lime.
        for (var i = 0; i < result.Players.Length && i < 8; i++)
        {
            var p = result.Players[i];
            var name = p.DisplayName.Length > 20 ? p.DisplayName[..20] : p.DisplayName;
            string[] vals = [name, p.TeamId.ToString(), p.Kills.ToString(), p.Deaths.ToString(), p.DamageDone.ToString()];
            for (var c = 0; c < vals.Length; c++) TextRenderer.Draw(vals[c], (int)rect.x + xs[c], (int)rect.y + 162 + i * 28, 18, p.TeamId == result.WinnerTeam ? Raylib.LIME : Raylib.LIGHTGRAY);
        }
        TextRenderer.Draw("ESC یا Enter برای بازگشت به لابی", (int)rect.x + 32, (int)rect.y + 384, 18, Raylib.GRAY);
    }

    private static Vector2 WorldToScreen(float x, float y)
    {
        // The map is scaled uniformly by the smaller fit into the window, less 48 px of width and
        // 150 px of height. It is recomputed from the current window size on every call.
        var scale = MathF.Min((Raylib.GetScreenWidth() - 48) / MapDefinition.Width, (Raylib.GetScreenHeight() - 150) / MapDefinition.Height);
        // The map is centred horizontally, and vertically inside the band starting at y = 104,
        // just below the 92 px HUD bar.
        return new((Raylib.GetScreenWidth() - MapDefinition.Width * scale) / 2 + x * scale, 104 + (Raylib.GetScreenHeight() - 150 - MapDefinition.Height * scale) / 2 + y * scale);
    }
    /// <summary>
    /// Any unlisted mode gets the deathmatch label.
    /// </summary>
    private static string ModeFa(GameMode mode) => mode switch { GameMode.TeamDeathmatch => "تیم دث مچ", GameMode.Duel => "دوئل", GameMode.Survival => "بقا / PvE", _ => "دث مچ" };
    /// <summary>
    /// Any unlisted weapon kind gets the pistol label.
    /// </summary>
    private static string WeaponFa(WeaponKind weapon) => weapon switch { WeaponKind.Ak47 => "AK-47", WeaponKind.Smg => "SMG", WeaponKind.Shotgun => "شاتگان", WeaponKind.Marksman => "تک تیر", _ => "کلت" };
    private void AddKillFeed(KillEvent kill)
    {
        // Names resolve against the current snapshot, and a raw player id is shown when the player
        // is not in it.
        var killer = NameFor(kill.KillerPlayerId); var victim = NameFor(kill.VictimPlayerId);
        _killFeed.Insert(0, new KillFeedItem($"{killer} حذف کرد {victim}", Raylib.GetTime()));
    }
    private string NameFor(string playerId) => _snapshot?.Players.FirstOrDefault(p => p.PlayerId == playerId)?.DisplayName ?? playerId;
    /// <summary>
    /// Only AK-47 and SMG have their own sprites; every other kind, Shotgun and Marksman included,
    /// draws the pistol sprite.
    /// </summary>
    private static AssetKey WeaponAsset(WeaponKind weapon) => weapon switch { WeaponKind.Ak47 => AssetKey.Ak47Sprite, WeaponKind.Smg => AssetKey.SmgSprite, _ => AssetKey.PistolSprite };
    private void DrawTraces()
    {
        // Shots expire 0.12 s after arrival, measured with the same clock used to timestamp them.
        _traces.RemoveAll(t => Raylib.GetTime() - t.Time > 0.12);
        foreach (var (shot, _) in _traces)
        {
            // The assigned player's own shots draw green and all others orange.
            Raylib.DrawLineEx(WorldToScreen(shot.X, shot.Y), WorldToScreen(shot.EndX, shot.EndY), 1.5f, shot.ShooterPlayerId == _assignment?.PlayerId ? new Color(92, 230, 173, 170) : new Color(255, 195, 98, 140));
        }
    }
}
