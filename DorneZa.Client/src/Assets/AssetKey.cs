namespace DorneZa.Client.Assets;

/// <summary>
/// Textures are read from assets/textures/&lt;key&gt;.png and sounds from
/// assets/sounds/&lt;key&gt;.wav under the asset root.
/// </summary>
public enum AssetKey
{
    // Textures
    Rock,
    Hangar,
    PlayerSprite,
    BotSprite,
    Station,
    Crosshair,
    Ak47Sprite,
    SmgSprite,
    PistolSprite,

    // Sounds
    ClickSound,
    MatchFoundSound,
    ShootSound,
    HitSound,
    KillSound,
}
