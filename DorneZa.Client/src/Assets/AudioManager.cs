using Raylib_CsLo;

namespace DorneZa.Client.Assets;

/// <summary>
/// Plays the sounds whose files exist. Without an audio device or a sound's file, Play is silent.
/// With debugLog it prints a line for every play and for every file or device it could not load.
/// </summary>
public sealed class AudioManager
{
    private static readonly AssetKey[] SoundKeys =
    [
        AssetKey.ClickSound, AssetKey.MatchFoundSound, AssetKey.ShootSound, AssetKey.HitSound,
        AssetKey.KillSound,
    ];

    private readonly string _root;
    private readonly bool _debugLog;
    private readonly Dictionary<AssetKey, Sound> _sounds = [];
    private bool _deviceReady;

    public AudioManager(string root, bool debugLog)
    {
        _root = root;
        _debugLog = debugLog;
    }

    public void Load()
    {
        Raylib.InitAudioDevice();
        _deviceReady = Raylib.IsAudioDeviceReady();
        if (!_deviceReady)
        {
            Log("audio device could not be opened");
            return;
        }
        foreach (var key in SoundKeys)
        {
            var path = Path.Combine(_root, "sounds", $"{key}.wav");
            var sound = File.Exists(path) ? Raylib.LoadSound(path) : (Sound?)null;
            if (sound is { } loaded && Raylib.IsSoundValid(loaded)) _sounds[key] = loaded;
            else Log($"could not load {path}");
        }
    }

    public void Play(AssetKey key)
    {
        Log($"play {key}");
        if (_deviceReady && _sounds.TryGetValue(key, out var sound)) Raylib.PlaySound(sound);
    }

    public void Shutdown()
    {
        foreach (var sound in _sounds.Values) Raylib.UnloadSound(sound);
        _sounds.Clear();
        if (_deviceReady) Raylib.CloseAudioDevice();
        _deviceReady = false;
    }

    private void Log(string message)
    {
        if (_debugLog) Console.WriteLine($"[audio] {message}");
    }
}
