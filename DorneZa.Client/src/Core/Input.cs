/*
 * Holds a per-frame snapshot of movement, dash and fire input that Update refreshes from raylib,
 * plus direct key queries.
 */
using Raylib_CsLo;

namespace DorneZa.Client.Core;

public static class Input
{
    public static float AxisX { get; private set; }
    public static float AxisY { get; private set; }
    public static bool DashPressed { get; private set; }
    public static bool FirePressed { get; private set; }

    internal static void Update()
    {
        // Each axis ends at -1, 0 or 1, and opposite keys cancel: A and D held together give 0.
        // Negative Y means up, and diagonals are not normalized.
        AxisX = 0; AxisY = 0;
        if (Raylib.IsKeyDown(KeyboardKey.KEY_A) || Raylib.IsKeyDown(KeyboardKey.KEY_LEFT)) AxisX -= 1;
        if (Raylib.IsKeyDown(KeyboardKey.KEY_D) || Raylib.IsKeyDown(KeyboardKey.KEY_RIGHT)) AxisX += 1;
        if (Raylib.IsKeyDown(KeyboardKey.KEY_W) || Raylib.IsKeyDown(KeyboardKey.KEY_UP)) AxisY -= 1;
        if (Raylib.IsKeyDown(KeyboardKey.KEY_S) || Raylib.IsKeyDown(KeyboardKey.KEY_DOWN)) AxisY += 1;
        // True only on the frame the key or button goes down, not while it is held.
        DashPressed = Raylib.IsKeyPressed(KeyboardKey.KEY_SPACE) || Raylib.IsKeyPressed(KeyboardKey.KEY_LEFT_SHIFT);
        FirePressed = Raylib.IsMouseButtonPressed(MouseButton.MOUSE_BUTTON_LEFT);
    }

    public static bool IsPressed(KeyboardKey key) => Raylib.IsKeyPressed(key);
    public static bool IsDown(KeyboardKey key) => Raylib.IsKeyDown(key);
}
