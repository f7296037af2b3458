/*
 * Defines the JSON shape of the client settings file, mapping snake_case keys to properties, with
 * nested window and playtest sections. Load reads the file through the ClientJsonContext type info
 * and falls back to defaults on any read or parse failure. It then makes a relative session path
 * absolute and creates that path's folder. Computed properties over the nullable fields give
 * callers a usable window size, title and frame rate.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using DorneZa.Shared.Protocol;
using DorneZa.Client.Serialization;

namespace DorneZa.Client.Core;

public sealed class WindowConfig
{
    [JsonPropertyName("width")] public int Width { get; set; } = 960;
    [JsonPropertyName("height")] public int Height { get; set; } = 540;
}

/// <summary>
/// Values for a playtest login: the account credentials, whether to register first, and the queue
/// mode, team size and fill rule used when joining.
/// </summary>
public sealed class ManualPlaytestConfig
{
    [JsonPropertyName("enabled")] public bool Enabled { get; set; }
    [JsonPropertyName("username")] public string Username { get; set; } = "playtest_player";
    [JsonPropertyName("display_name")] public string DisplayName { get; set; } = "Playtest Player";
    [JsonPropertyName("password")] public string Password { get; set; } = "playtest-password";
    [JsonPropertyName("register")] public bool Register { get; set; } = true;
    [JsonPropertyName("auto_join_queue")] public bool AutoJoinQueue { get; set; } = true;
    [JsonPropertyName("mode")] public GameMode Mode { get; set; } = GameMode.TeamDeathmatch;
    [JsonPropertyName("team_size")] public TeamSizeMode TeamSize { get; set; } = TeamSizeMode.Duo;
    [JsonPropertyName("fill_mode")] public QueueFillMode FillMode { get; set; } = QueueFillMode.StartWithBots;
}

public sealed class ClientConfig
{
    // Server connection.
    [JsonPropertyName("server_host")] public string ServerHost { get; set; } = "play.example";
    [JsonPropertyName("service_url")] public string ServiceUrl { get; set; } = "https://play.example/";
    [JsonPropertyName("server_port")] public int    ServerPort { get; set; } = 7777;
    [JsonPropertyName("connect_on_start")] public bool  ConnectOnStart { get; set; } = false;
    [JsonPropertyName("client_version")] public string ClientVersion { get; set; } = DorneZa.Shared.ReleaseInfo.Version;
    /// <summary>
    /// The default is already absolute, under the user's local application data folder, so Load
    /// only rewrites a relative path supplied by the JSON.
    /// </summary>
    [JsonPropertyName("session_path")] public string SessionPath { get; set; } =
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "BrisaVo", "session.json");
    [JsonPropertyName("stats_pull_interval_ms")] public int StatsPullIntervalMs { get; set; } = 3000;
    [JsonPropertyName("window")] public WindowConfig Window { get; set; }
    [JsonPropertyName("title")] public string Title { get; set; }
    [JsonPropertyName("fps")] public int? Fps { get; set; }
    [JsonPropertyName("start_fullscreen")] public bool StartFullscreen { get; set; }
    [JsonPropertyName("audio_debug_log")] public bool AudioDebugLog { get; set; }
    [JsonPropertyName("manual_playtest")] public ManualPlaytestConfig ManualPlaytest { get; set; }

    /// <summary>
    /// A missing window section or a width of zero or below gives 960; for example, "window":
    /// {"width": -1} yields 960.
    /// </summary>
    [JsonIgnore]
    public int WindowWidth => Window?.Width > 0 ? Window.Width : 960;
    [JsonIgnore]
    public int WindowHeight => Window?.Height > 0 ? Window.Height : 540;
    [JsonIgnore]
    public string WindowTitle => !string.IsNullOrWhiteSpace(Title) ? Title : "DorneZa Client";
    /// <summary>
    /// A null, zero or negative fps gives 120, while 144 stays 144.
    /// </summary>
    [JsonIgnore]
    public int TargetFps => Fps is > 0 ? Fps.Value : 120;

    public static ClientConfig Load(string path)
    {
        // Declared outside the try so that, if File.Exists succeeded but reading or parsing then
        // threw, the config file's own folder is still used below.
        var exists = false;
        ClientConfig cfg;
        try
        {
            exists = File.Exists(path);
            cfg = exists
                ? JsonSerializer.Deserialize(File.ReadAllText(path), ClientJsonContext.Config.ClientConfig) ?? new()
                : new();
        }
        catch { cfg = new(); }

        // Path or directory errors are swallowed so the settings are still returned, though
        // SessionPath may then stay relative.
        try
        {
            // A relative session path resolves against the config file's folder, or against the
            // base directory if there is no file; e.g. cfg/client.json with "data/session.json"
            // gives the full cfg path followed by data/session.json.
            var configDirectory = exists
                ? Path.GetDirectoryName(Path.GetFullPath(path))
                : AppContext.BaseDirectory;
            if (string.IsNullOrWhiteSpace(configDirectory))
                configDirectory = AppContext.BaseDirectory;
            if (!Path.IsPathRooted(cfg.SessionPath))
                cfg.SessionPath = Path.GetFullPath(Path.Combine(
                    configDirectory, cfg.SessionPath));
            var directory = Path.GetDirectoryName(cfg.SessionPath);
            if (!string.IsNullOrWhiteSpace(directory))
                Directory.CreateDirectory(directory);
        }
        catch { }
        return cfg;
    }
}
