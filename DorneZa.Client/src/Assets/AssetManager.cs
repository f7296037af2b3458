using System.Numerics;
using Raylib_CsLo;

namespace DorneZa.Client.Assets;

/// <summary>
/// Loads the textures whose files exist; a key with no file stays absent, and the scenes draw
/// their own fallbacks for it.
/// </summary>
public sealed class AssetManager
{
    private static readonly AssetKey[] TextureKeys =
    [
        AssetKey.Rock, AssetKey.Hangar, AssetKey.PlayerSprite, AssetKey.BotSprite, AssetKey.Station,
        AssetKey.Crosshair, AssetKey.Ak47Sprite, AssetKey.SmgSprite, AssetKey.PistolSprite,
    ];

    private readonly string _root;
    private readonly Dictionary<AssetKey, Texture> _textures = [];

    public AssetManager(string root)
    {
        _root = root;
    }

    /// <summary>
    /// Needs an open window, since textures live on the GPU.
    /// </summary>
    public void Load()
    {
        foreach (var key in TextureKeys)
        {
            var path = Path.Combine(_root, "textures", $"{key}.png");
            if (!File.Exists(path)) continue;
            var texture = Raylib.LoadTexture(path);
            if (!Raylib.IsTextureValid(texture)) continue;
            Raylib.SetTextureFilter(texture, TextureFilter.TEXTURE_FILTER_BILINEAR);
            _textures[key] = texture;
        }
    }

    public bool TryGetTexture(AssetKey key, out Texture texture) => _textures.TryGetValue(key, out texture);

    /// <summary>
    /// Draws the texture scaled so that its longer side is <paramref name="size"/>, rotated about
    /// its centre. Does nothing when the texture is absent.
    /// </summary>
    public void DrawCentered(AssetKey key, Vector2 centre, float size, float rotationDegrees, Color tint)
    {
        if (!_textures.TryGetValue(key, out var texture)) return;
        var scale = size / Math.Max(texture.width, texture.height);
        var width = texture.width * scale;
        var height = texture.height * scale;
        Raylib.DrawTexturePro(texture, new Rectangle(0, 0, texture.width, texture.height),
            new Rectangle(centre.X, centre.Y, width, height), new Vector2(width / 2, height / 2),
            rotationDegrees, tint);
    }

    public void Shutdown()
    {
        foreach (var texture in _textures.Values) Raylib.UnloadTexture(texture);
        _textures.Clear();
    }
}
