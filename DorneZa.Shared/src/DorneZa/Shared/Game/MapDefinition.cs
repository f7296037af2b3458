using System.Drawing;

namespace DorneZa.Shared.Game
{
    /// <summary>
    /// The arena: a 1920x1080 world whose obstacles sit on its 120-unit grid. Client and server
    /// share it, so line of sight is the same on both sides.
    /// </summary>
    public static class MapDefinition
    {
        public const float Width = 1920;
        public const float Height = 1080;

        public static readonly IReadOnlyList<RectangleF> Obstacles = new[]
        {
            new RectangleF(360, 240, 240, 120),
            new RectangleF(1320, 240, 240, 120),
            new RectangleF(840, 480, 240, 120),
            new RectangleF(360, 720, 240, 120),
            new RectangleF(1320, 720, 240, 120),
            new RectangleF(600, 480, 120, 120),
            new RectangleF(1200, 480, 120, 120),
        };

        public static bool SegmentIntersectsObstacle(float x1, float y1, float x2, float y2)
        {
            foreach (var o in Obstacles)
            {
                if (SegmentIntersectsRect(x1, y1, x2, y2, o))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clips the segment against the rectangle one axis at a time (Liang-Barsky); a segment
        /// that only runs along an edge does not count as crossing it.
        /// </summary>
        private static bool SegmentIntersectsRect(float x1, float y1, float x2, float y2, RectangleF r)
        {
            float t0 = 0, t1 = 1, dx = x2 - x1, dy = y2 - y1;
            return Clip(-dx, x1 - r.Left, ref t0, ref t1) && Clip(dx, r.Right - x1, ref t0, ref t1)
                && Clip(-dy, y1 - r.Top, ref t0, ref t1) && Clip(dy, r.Bottom - y1, ref t0, ref t1)
                && t1 - t0 > 1e-6f;
        }

        private static bool Clip(float p, float q, ref float t0, ref float t1)
        {
            if (p == 0)
            {
                return q > 0;
            }
            var t = q / p;
            if (p < 0)
            {
                if (t > t1) return false;
                if (t > t0) t0 = t;
            }
            else
            {
                if (t < t0) return false;
                if (t < t1) t1 = t;
            }
            return true;
        }
    }
}
