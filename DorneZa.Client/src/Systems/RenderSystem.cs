/*
 * Thin Raylib drawing helpers for player boxes and text labels.
 */
using System.Numerics;
using Raylib_CsLo;
using DorneZa.Client.Components;

namespace DorneZa.Client.Systems;

public static class RenderSystem {
  public static void DrawPlayer(Transform t, Color color) {
    // Converts the centre to the top-left corner: a 40×40 player at (100,100) is drawn from
    // (80,80).
    var x = (int)(t.Position.X - t.Size.X * 0.5f);
    var y = (int)(t.Position.Y - t.Size.Y * 0.5f);
    Raylib.DrawRectangle(x, y, (int)t.Size.X, (int)t.Size.Y, color);
  }

  public static void DrawLabel(string text, int x, int y, int size, Color color) {
    Raylib.DrawText(text, x, y, size, color);
  }
}
