using System.Numerics;

namespace DorneZa.Shared.Game
{
    /// <summary>
    /// Shortest paths around the arena's obstacles over a visibility graph of their corners, each
    /// corner pushed out diagonally so that a fighter passing it keeps clear of the walls.
    /// </summary>
    public static class ArenaNavigation
    {
        private const float Clearance = 28;

        private static readonly Vector2[] Corners = MapDefinition.Obstacles
            .SelectMany(o => new[]
            {
                new Vector2(o.Left - Clearance, o.Top - Clearance),
                new Vector2(o.Right + Clearance, o.Top - Clearance),
                new Vector2(o.Left - Clearance, o.Bottom + Clearance),
                new Vector2(o.Right + Clearance, o.Bottom + Clearance),
            })
            .Where(c => c.X > 0 && c.Y > 0 && c.X < MapDefinition.Width && c.Y < MapDefinition.Height)
            .ToArray();

        /// <summary>
        /// The next point to head for on the way from <paramref name="from"/> to
        /// <paramref name="to"/>: the target itself when the straight way is clear, otherwise the
        /// first corner of the shortest path. With no path at all, the target.
        /// </summary>
        public static Vector2 NextWaypoint(Vector2 from, Vector2 to)
        {
            if (Clear(from, to)) return to;

            // Dijkstra from "from" over the corners; the target is the last node.
            var nodes = Corners.Where(c => Vector2.DistanceSquared(c, from) > 1).Append(to).ToArray();
            var distance = nodes.Select(n => Clear(from, n) ? Vector2.Distance(from, n) : float.PositiveInfinity).ToArray();
            var first = nodes.Select((n, i) => i).ToArray();
            var done = new bool[nodes.Length];
            for (var round = 0; round < nodes.Length; round++)
            {
                var current = -1;
                for (var i = 0; i < nodes.Length; i++)
                {
                    if (!done[i] && (current < 0 || distance[i] < distance[current])) current = i;
                }
                if (float.IsPositiveInfinity(distance[current])) break;
                if (current == nodes.Length - 1) return nodes[first[current]];
                done[current] = true;
                for (var i = 0; i < nodes.Length; i++)
                {
                    if (done[i]) continue;
                    var via = distance[current] + Vector2.Distance(nodes[current], nodes[i]);
                    if (via < distance[i] && Clear(nodes[current], nodes[i]))
                    {
                        distance[i] = via;
                        first[i] = first[current];
                    }
                }
            }
            return to;
        }

        private static bool Clear(Vector2 a, Vector2 b) =>
            !MapDefinition.SegmentIntersectsObstacle(a.X, a.Y, b.X, b.Y);
    }
}
