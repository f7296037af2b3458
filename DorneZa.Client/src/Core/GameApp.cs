/*
 * Owns the client's services and drives the frame loop. The constructor loads settings and wires
 * network, sessions, auth, stats, assets, audio, overlays and both scenes. Run opens the window
 * and loads font and assets. Each frame it then polls the network, ticks auth and stats, and draws
 * the play scene or the menu, with the login overlay on top. Environment variables let test runs
 * save one screenshot per view and exit after a set time.
 */
using DorneZa.Client.Auth;
using DorneZa.Client.Rendering;
using DorneZa.Client.Scenes;
using DorneZa.Client.Services;
using DorneZa.Client.UI;
using Raylib_CsLo;

namespace DorneZa.Client.Core;

public sealed class GameApp
{
    /// <summary>
    /// Set in the constructor, so it is null until a GameApp is built and then points to the most
    /// recent one.
    /// </summary>
    public static GameApp Instance { get; private set; } = null!;
    public ClientConfig Cfg { get; }
    public NetClient Net { get; }
    public AuthClient Auth { get; }
    public SessionStore Sessions { get; }
    public StatsClient Stats { get; }
    public DorneZa.Client.Assets.AssetManager Assets { get; }
    public DorneZa.Client.Assets.AudioManager Audio { get; }
    public LoginOverlay LoginUI { get; }
    public HudOverlay HudUI { get; }

    private readonly int _width;
    private readonly int _height;
    private int _windowedWidth;
    private int _windowedHeight;
    private readonly MenuScene _menu;
    private readonly PlayScene _play;

    public GameApp(string configPath = "cfg/client.json")
    {
        Instance = this;
        Cfg = ClientConfig.Load(configPath);
        // Replaces any client_version from the JSON, so auth and the HUD always receive the
        // running build's version.
        Cfg.ClientVersion = DorneZa.Shared.ReleaseInfo.Version;
        _width = Cfg.WindowWidth;
        _height = Cfg.WindowHeight;
        _windowedWidth = _width;
        _windowedHeight = _height;
        Net = new NetClient();
        Sessions = new SessionStore(Cfg.SessionPath);
        Auth = new AuthClient(Net, Sessions, Cfg.ClientVersion, Cfg.ServiceUrl);
        Stats = new StatsClient(Net, Cfg.StatsPullIntervalMs);
        Assets = new DorneZa.Client.Assets.AssetManager(Path.Combine(AppContext.BaseDirectory, "assets"));
        Audio = new DorneZa.Client.Assets.AudioManager(
            Path.Combine(AppContext.BaseDirectory, "assets"), Cfg.AudioDebugLog);
        LoginUI = new LoginOverlay(Auth);
        HudUI = new HudOverlay(Cfg.ClientVersion, Auth, Stats);
        _menu = new MenuScene(this);
        _play = new PlayScene(this);
    }

    public void Run()
    {
        try
        {
            Raylib.SetConfigFlags(ConfigFlags.FLAG_WINDOW_RESIZABLE);
            // The window is never smaller than 960x640, so the default 960x540 opens at 960x640.
            Raylib.InitWindow(
                Math.Max(_width, 960),
                Math.Max(_height, 640),
                Cfg.WindowTitle);
            Raylib.SetWindowMinSize(960, 640);
            // KEY_NULL removes raylib's exit key, so Escape no longer closes the window.
            Raylib.SetExitKey(KeyboardKey.KEY_NULL);
            // Font and asset loading comes after InitWindow because raylib creates GPU textures
            // only once a window context exists.
            TextRenderer.Initialize();
            Assets.Load();
            Audio.Load();
            Raylib.SetTargetFPS(Cfg.TargetFps);
            SetFullscreen(Cfg.StartFullscreen);

            if (Environment.GetEnvironmentVariable("AGF_TEST_VIEW") == "register")
                LoginUI.OpenRegister();
            if (Cfg.ConnectOnStart) _menu.TryConnect();

            var captureDir = Environment.GetEnvironmentVariable("AGF_TEST_CAPTURE_DIR");
            if (captureDir is not null) Directory.CreateDirectory(captureDir);
            var captured = new HashSet<string>();
            string? lastView = null;
            var stableFrames = 0;
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // If AGF_TEST_SECONDS is missing, not a number, zero or negative, the loop runs until
            // the window is closed.
            var exitAfter = int.TryParse(
                Environment.GetEnvironmentVariable("AGF_TEST_SECONDS"), out var seconds)
                ? seconds : 0;

            while (!Raylib.WindowShouldClose())
            {
                // State is updated before BeginDrawing so that this frame's drawing reflects it.
                HandleWindowInput();
                Net.Poll();
                Auth.Tick();
                Stats.Tick();
                Raylib.BeginDrawing();
                Raylib.ClearBackground(new Color(26, 28, 33, 255));
                if (_play.IsActive)
                {
                    _play.UpdateAndDraw();
                    // The result view is the one with free room at its top right.
                    if (_play.HasResult) HudUI.UpdateAndDraw(Raylib.GetScreenWidth());
                }
                else _menu.UpdateAndDraw();
                // Drawn after the active scene so the login overlay appears above both play and
                // menu.
                LoginUI.UpdateAndDraw();
                Raylib.EndDrawing();

                // A result outranks map and match, and the account view is reported only outside
                // play; for example, a login overlay shown during a match still reports "match".
                var view = _play.HasResult ? "result"
                : _play.IsActive ? _play.MapVisible ? "map" : "match"
                : LoginUI.Visible ? "account" : "lobby";
                // A view change resets the count to 0, so the view must last six consecutive
                // frames before it can be captured.
                stableFrames = view == lastView ? stableFrames + 1 : 0;
                lastView = view;
                // HashSet.Add returns false for a view already saved, so each view is captured at
                // most once per run, and never within the first 0.2 s.
                if (captureDir is not null && clock.Elapsed.TotalSeconds > 0.2
                    && stableFrames >= 5 && captured.Add(view))
                    Raylib.TakeScreenshot(Path.GetRelativePath(
                        Environment.CurrentDirectory,
                        Path.GetFullPath(Path.Combine(captureDir, $"{view}.png"))));
                if (exitAfter > 0 && clock.Elapsed.TotalSeconds >= exitAfter) return;
            }
        }
        finally
        {
            // Audio, assets and font are released only if the window was created, and before
            // CloseWindow; the network client is disposed in every case.
            if (Raylib.IsWindowReady())
            {
                Audio.Shutdown();
                Assets.Shutdown();
                TextRenderer.Shutdown();
                Raylib.CloseWindow();
            }
            Net.Dispose();
        }
    }

    public void GoToPlay() => _play.Activate();
    public void GoToMenu() => _play.Deactivate();

    private void HandleWindowInput()
    {
        var altIsDown = Raylib.IsKeyDown(KeyboardKey.KEY_LEFT_ALT) ||
            Raylib.IsKeyDown(KeyboardKey.KEY_RIGHT_ALT);
        var altEnter = altIsDown && Raylib.IsKeyPressed(KeyboardKey.KEY_ENTER);
        if (Raylib.IsKeyPressed(KeyboardKey.KEY_F11) || altEnter)
            ToggleFullscreenMode();
    }

    /// <summary>
    /// Does nothing when the window is already in the requested state, because ToggleFullscreenMode
    /// only flips it.
    /// </summary>
    private void SetFullscreen(bool fullscreen)
    {
        if (fullscreen == Raylib.IsWindowFullscreen()) return;
        ToggleFullscreenMode();
    }

    private void ToggleFullscreenMode()
    {
        // Saving the windowed size before entering fullscreen lets leaving restore it; for
        // example, 1100x700 becomes 1100x700 again.
        if (!Raylib.IsWindowFullscreen())
        {
            _windowedWidth = Raylib.GetScreenWidth();
            _windowedHeight = Raylib.GetScreenHeight();
            Raylib.ToggleFullscreen();
        }
        else
        {
            Raylib.ToggleFullscreen();
            if (_windowedWidth > 0 && _windowedHeight > 0)
                Raylib.SetWindowSize(_windowedWidth, _windowedHeight);
        }
    }
}
