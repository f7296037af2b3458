/*
 * Float clamp, a lerp with t clamped to 0..1, and a 2D normalize that zeroes vectors of length
 * 1e-6 or less.
 */
using System;

namespace DorneZa.Client.Utils;

public static class Mathf {
  public static float Clamp(float v, float min, float max) => v < min ? min : (v > max ? max : v);
  public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);

  public static void NormalizeSafe(ref float x, ref float y) {
    var len = MathF.Sqrt(x * x + y * y);
    if (len > 0.000001f) { x /= len; y /= len; }
    else { x = 0f; y = 0f; }
  }
}
