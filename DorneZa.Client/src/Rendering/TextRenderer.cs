/*
 * Draws and measures text with a bundled TTF font covering ASCII, the Arabic block, its
 * presentation forms and the zero-width joiners, passing each string through PersianText first. If
 * the font file is absent at Initialize, both methods fall back to raylib's default font with the
 * raw, unshaped string.
 */
using Raylib_CsLo;

namespace DorneZa.Client.Rendering;

public static class TextRenderer
{
    private static Font _font;
    private static bool _loaded;
    private const float EmScale = 1.25f;

    public static unsafe void Initialize()
    {
        var path = Path.Combine(
            AppContext.BaseDirectory,
            "assets",
            "fonts",
            "vazirmatn",
            "Vazirmatn-Regular.ttf");
        if (!File.Exists(path)) return;

        var codepoints = BuildCodepoints();
        fixed (int* cp = codepoints)
        {
            // The font is rasterized at 48 px with only the listed codepoints; fixed pins the
            // array while raylib reads it.
            _font = Raylib.LoadFontEx(path, 48, cp, codepoints.Length);
        }

        Raylib.SetTextureFilter(_font.texture, TextureFilter.TEXTURE_FILTER_BILINEAR);
        _loaded = true;
    }

    public static void Shutdown()
    {
        if (_loaded) Raylib.UnloadFont(_font);
        _loaded = false;
    }

    public static void Draw(string text, int x, int y, int fontSize, Color color)
    {
        if (!_loaded)
        {
            Raylib.DrawText(text, x, y, fontSize, color);
            return;
        }
        // Size is scaled by EmScale, so fontSize 20 draws at 25 px; Measure applies the same scale
        // and shaping so its widths match what Draw renders.
        Raylib.DrawTextEx(_font, PersianText.ToDisplayText(text), new System.Numerics.Vector2(x, y),
            fontSize * EmScale, 0f, color);
    }

    public static int Measure(string text, int fontSize)
    {
        if (!_loaded) return Raylib.MeasureText(text, fontSize);
        return (int)MathF.Ceiling(Raylib.MeasureTextEx(
            _font, PersianText.ToDisplayText(text), fontSize * EmScale, 0f).X);
    }

    private static int[] BuildCodepoints()
    {
        var values = new SortedSet<int>();
        AddRange(values, 32, 126);
        AddRange(values, 0x0600, 0x06FF);
        AddRange(values, 0xFB50, 0xFDFF);
        AddRange(values, 0xFE70, 0xFEFF);
        values.Add(0x200C);
        values.Add(0x200D);
        return [.. values];
    }

    private static void AddRange(SortedSet<int> values, int start, int end)
    {
        for (var value = start; value <= end; value++)
            values.Add(value);
    }
}
