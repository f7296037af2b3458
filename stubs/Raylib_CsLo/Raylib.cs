// Stand-in for the Raylib-CsLo package, which NuGet does not serve here: the functions the client
// calls, each handing on to Raylib-cs 7.0.2 (bindings to the same raylib library).
using System.Numerics;
using R = Raylib_cs.Raylib;

namespace Raylib_CsLo;

public static class Raylib
{
    /// <summary>
    /// Only these eight of the named colours exist in this stub, whereas the Raylib class of
    /// Raylib-CsLo also defines the rest of raylib's palette, such as BLACK, DARKGRAY and BLUE.
    /// </summary>
    public static readonly Color WHITE = Raylib_cs.Color.White;
    public static readonly Color RAYWHITE = Raylib_cs.Color.RayWhite;
    public static readonly Color LIGHTGRAY = Raylib_cs.Color.LightGray;
    public static readonly Color GRAY = Raylib_cs.Color.Gray;
    public static readonly Color SKYBLUE = Raylib_cs.Color.SkyBlue;
    public static readonly Color GOLD = Raylib_cs.Color.Gold;
    public static readonly Color LIME = Raylib_cs.Color.Lime;
    public static readonly Color RED = Raylib_cs.Color.Red;

    // Window and frame
    public static void SetConfigFlags(ConfigFlags flags) => R.SetConfigFlags((Raylib_cs.ConfigFlags)flags);
    public static void InitWindow(int width, int height, string title) => R.InitWindow(width, height, title);
    public static void SetWindowMinSize(int width, int height) => R.SetWindowMinSize(width, height);
    public static void SetExitKey(KeyboardKey key) => R.SetExitKey((Raylib_cs.KeyboardKey)key);
    public static void SetTargetFPS(int fps) => R.SetTargetFPS(fps);
    public static bool WindowShouldClose() => R.WindowShouldClose();
    public static bool IsWindowReady() => R.IsWindowReady();
    public static void CloseWindow() => R.CloseWindow();
    public static bool IsWindowFullscreen() => R.IsWindowFullscreen();
    public static void ToggleFullscreen() => R.ToggleFullscreen();
    public static void SetWindowSize(int width, int height) => R.SetWindowSize(width, height);
    public static int GetScreenWidth() => R.GetScreenWidth();
    public static int GetScreenHeight() => R.GetScreenHeight();
    public static void BeginDrawing() => R.BeginDrawing();
    public static void EndDrawing() => R.EndDrawing();
    public static void ClearBackground(Color color) => R.ClearBackground(color);
    public static float GetFrameTime() => R.GetFrameTime();
    public static double GetTime() => R.GetTime();

    /// <summary>
    /// Writes the PNG to the path given, folders included; raylib's own TakeScreenshot keeps only
    /// the file name and writes into the working directory.
    /// </summary>
    public static void TakeScreenshot(string fileName)
    {
        var image = R.LoadImageFromScreen();
        R.ExportImage(image, fileName);
        R.UnloadImage(image);
    }

    // Input
    public static bool IsKeyDown(KeyboardKey key) => R.IsKeyDown((Raylib_cs.KeyboardKey)key);
    public static bool IsKeyPressed(KeyboardKey key) => R.IsKeyPressed((Raylib_cs.KeyboardKey)key);
    public static int GetCharPressed() => R.GetCharPressed();
    public static bool IsMouseButtonPressed(MouseButton button) => R.IsMouseButtonPressed((Raylib_cs.MouseButton)button);
    public static bool IsMouseButtonDown(MouseButton button) => R.IsMouseButtonDown((Raylib_cs.MouseButton)button);
    public static Vector2 GetMousePosition() => R.GetMousePosition();
    public static bool CheckCollisionPointRec(Vector2 point, Rectangle rec) => R.CheckCollisionPointRec(point, rec);

    // Shapes
    public static void DrawRectangle(int x, int y, int width, int height, Color color) => R.DrawRectangle(x, y, width, height, color);
    public static void DrawRectangleRec(Rectangle rec, Color color) => R.DrawRectangleRec(rec, color);
    public static void DrawRectangleLinesEx(Rectangle rec, float lineThick, Color color) => R.DrawRectangleLinesEx(rec, lineThick, color);
    public static void DrawLine(int startX, int startY, int endX, int endY, Color color) => R.DrawLine(startX, startY, endX, endY, color);
    public static void DrawLineEx(Vector2 start, Vector2 end, float thick, Color color) => R.DrawLineEx(start, end, thick, color);
    public static void DrawCircle(int centerX, int centerY, float radius, Color color) => R.DrawCircle(centerX, centerY, radius, color);
    public static void DrawCircleLines(int centerX, int centerY, float radius, Color color) => R.DrawCircleLines(centerX, centerY, radius, color);

    // Text
    public static void DrawText(string text, int x, int y, int fontSize, Color color) => R.DrawText(text, x, y, fontSize, color);
    public static void DrawTextEx(Font font, string text, Vector2 position, float fontSize, float spacing, Color tint) =>
        R.DrawTextEx(font.Native, text, position, fontSize, spacing, tint);
    public static int MeasureText(string text, int fontSize) => R.MeasureText(text, fontSize);
    public static Vector2 MeasureTextEx(Font font, string text, float fontSize, float spacing) =>
        R.MeasureTextEx(font.Native, text, fontSize, spacing);
    public static unsafe Font LoadFontEx(string fileName, int fontSize, int* codepoints, int codepointCount) =>
        new() { Native = R.LoadFontEx(fileName, fontSize, new ReadOnlySpan<int>(codepoints, codepointCount).ToArray(), codepointCount) };
    public static void UnloadFont(Font font) => R.UnloadFont(font.Native);

    // Textures
    public static Texture LoadTexture(string fileName) => new() { Native = R.LoadTexture(fileName) };
    public static bool IsTextureValid(Texture texture) => R.IsTextureValid(texture.Native);
    public static void UnloadTexture(Texture texture) => R.UnloadTexture(texture.Native);
    public static void SetTextureFilter(Texture texture, TextureFilter filter) => R.SetTextureFilter(texture.Native, (Raylib_cs.TextureFilter)filter);
    public static void DrawTexturePro(Texture texture, Rectangle source, Rectangle dest, Vector2 origin, float rotation, Color tint) =>
        R.DrawTexturePro(texture.Native, source, dest, origin, rotation, tint);

    // Audio
    public static void InitAudioDevice() => R.InitAudioDevice();
    public static bool IsAudioDeviceReady() => R.IsAudioDeviceReady();
    public static void CloseAudioDevice() => R.CloseAudioDevice();
    public static Sound LoadSound(string fileName) => new() { Native = R.LoadSound(fileName) };
    public static bool IsSoundValid(Sound sound) => R.IsSoundValid(sound.Native);
    public static void UnloadSound(Sound sound) => R.UnloadSound(sound.Native);
    public static void PlaySound(Sound sound) => R.PlaySound(sound.Native);
}
