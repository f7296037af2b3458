// Stand-in for the Raylib-CsLo package, which NuGet does not serve here: the value types and
// enums the client uses, handing on to Raylib-cs 7.0.2 (bindings to the same raylib library).
using System.Numerics;

namespace Raylib_CsLo;

/// <summary>
/// Value types and enums in the Raylib_CsLo namespace that wrap Raylib_cs values: Color and
/// Rectangle convert implicitly to their Raylib_cs counterparts (Color both ways), Texture, Font
/// and Sound hold a native handle, and each enum member takes the value of the Raylib_cs member it
/// names.
/// </summary>
public struct Color
{
    public byte r, g, b, a;

    public Color(int r, int g, int b, int a)
    {
        this.r = (byte)r; this.g = (byte)g; this.b = (byte)b; this.a = (byte)a;
    }

    public static implicit operator Raylib_cs.Color(Color c) => new(c.r, c.g, c.b, c.a);
    public static implicit operator Color(Raylib_cs.Color c) => new(c.R, c.G, c.B, c.A);
}

public struct Rectangle
{
    public float x, y, width, height;

    public Rectangle(float x, float y, float width, float height)
    {
        this.x = x; this.y = y; this.width = width; this.height = height;
    }

    public static implicit operator Raylib_cs.Rectangle(Rectangle r) => new(r.x, r.y, r.width, r.height);
}

public struct Texture
{
    internal Raylib_cs.Texture2D Native;
    public int width => Native.Width;
    public int height => Native.Height;
}

public struct Font
{
    internal Raylib_cs.Font Native;
    public Texture texture => new() { Native = Native.Texture };
}

public struct Sound
{
    internal Raylib_cs.Sound Native;
}

public enum KeyboardKey
{
    KEY_NULL = Raylib_cs.KeyboardKey.Null,
    KEY_A = Raylib_cs.KeyboardKey.A,
    KEY_D = Raylib_cs.KeyboardKey.D,
    KEY_G = Raylib_cs.KeyboardKey.G,
    KEY_R = Raylib_cs.KeyboardKey.R,
    KEY_S = Raylib_cs.KeyboardKey.S,
    KEY_W = Raylib_cs.KeyboardKey.W,
    KEY_ONE = Raylib_cs.KeyboardKey.One,
    KEY_TWO = Raylib_cs.KeyboardKey.Two,
    KEY_THREE = Raylib_cs.KeyboardKey.Three,
    KEY_FOUR = Raylib_cs.KeyboardKey.Four,
    KEY_FIVE = Raylib_cs.KeyboardKey.Five,
    KEY_UP = Raylib_cs.KeyboardKey.Up,
    KEY_DOWN = Raylib_cs.KeyboardKey.Down,
    KEY_LEFT = Raylib_cs.KeyboardKey.Left,
    KEY_RIGHT = Raylib_cs.KeyboardKey.Right,
    KEY_SPACE = Raylib_cs.KeyboardKey.Space,
    KEY_ENTER = Raylib_cs.KeyboardKey.Enter,
    KEY_ESCAPE = Raylib_cs.KeyboardKey.Escape,
    KEY_BACKSPACE = Raylib_cs.KeyboardKey.Backspace,
    KEY_TAB = Raylib_cs.KeyboardKey.Tab,
    KEY_F11 = Raylib_cs.KeyboardKey.F11,
    KEY_LEFT_SHIFT = Raylib_cs.KeyboardKey.LeftShift,
    KEY_LEFT_ALT = Raylib_cs.KeyboardKey.LeftAlt,
    KEY_RIGHT_ALT = Raylib_cs.KeyboardKey.RightAlt,
}

public enum MouseButton
{
    MOUSE_BUTTON_LEFT = Raylib_cs.MouseButton.Left,
}

public enum ConfigFlags : uint
{
    FLAG_WINDOW_RESIZABLE = Raylib_cs.ConfigFlags.ResizableWindow,
}

public enum TextureFilter
{
    TEXTURE_FILTER_BILINEAR = Raylib_cs.TextureFilter.Bilinear,
}
