using System.Numerics;

namespace DorneZa.Client.Components;

/// <summary>
/// Fields rather than properties, so the systems can assign Position.X and the like in place.
/// </summary>
public sealed class Transform {
  public Vector2 Position;
  public Vector2 Velocity;
  public Vector2 Size;
}
