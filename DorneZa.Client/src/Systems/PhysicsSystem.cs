/*
 * Static helpers that move a Transform by its velocity over dt seconds and keep its box inside the
 * screen.
 */
using Raylib_CsLo;
using DorneZa.Client.Components;

namespace DorneZa.Client.Systems;

public static class PhysicsSystem {
  public static void Integrate(Transform t, float dt) {
    t.Position.X += t.Velocity.X * dt;
    t.Position.Y += t.Velocity.Y * dt;
  }

  // Simple screen clamp
  public static void ClampToScreen(Transform t, int screenW, int screenH) {
    var halfW = t.Size.X * 0.5f;
    var halfH = t.Size.Y * 0.5f;

    // Position is the box centre, so bounds are inset by half the size; a width of 40 keeps X
    // within 20..screenW-20.
    if (t.Position.X < halfW) t.Position.X = halfW;
    if (t.Position.X > screenW - halfW) t.Position.X = screenW - halfW;

    if (t.Position.Y < halfH) t.Position.Y = halfH;
    if (t.Position.Y > screenH - halfH) t.Position.Y = screenH - halfH;
  }
}
