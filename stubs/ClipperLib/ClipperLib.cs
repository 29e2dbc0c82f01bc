// Stand-in for ClipperLib, the Clipper 1 polygon clipping library that 002_SpatialUtils uses.
// It holds only the members that SpatialUtils calls and hands the work on to the package Clipper2 (Clipper2Lib).
using System.Collections.Generic;
using System.Linq;

namespace ClipperLib
{
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y)
        {
            X = x;
            Y = y;
        }
    }

    public enum ClipType { ctIntersection, ctUnion, ctDifference }

    public enum PolyType { ptSubject, ptClip }

    public enum PolyFillType { pftEvenOdd, pftNonZero }

    public enum JoinType { jtMiter }

    public enum EndType { etClosedPolygon, etOpenButt }

    public class PolyTree
    {
        /// <summary>
        /// A flat list of paths with no parent, child or hole links, unlike the Clipper 1 PolyTree,
        /// which nests outlines and their holes.
        /// </summary>
        internal List<List<IntPoint>> Paths { get; } = new List<List<IntPoint>>();
    }

    internal static class Convert
    {
        public static Clipper2Lib.Paths64 ToPaths64(List<List<IntPoint>> paths)
        {
            var result = new Clipper2Lib.Paths64(paths.Count);
            foreach (var path in paths)
            {
                result.Add(new Clipper2Lib.Path64(path.Select(p => new Clipper2Lib.Point64(p.X, p.Y))));
            }

            return result;
        }

        public static List<List<IntPoint>> ToPaths(Clipper2Lib.Paths64 paths)
        {
            return paths.Select(path => path.Select(p => new IntPoint(p.X, p.Y)).ToList()).ToList();
        }

        public static Clipper2Lib.FillRule ToFillRule(PolyFillType fillType)
        {
            return fillType == PolyFillType.pftNonZero ? Clipper2Lib.FillRule.NonZero : Clipper2Lib.FillRule.EvenOdd;
        }

        public static Clipper2Lib.ClipType ToClipType(ClipType clipType)
        {
            switch (clipType)
            {
                case ClipType.ctIntersection: return Clipper2Lib.ClipType.Intersection;
                case ClipType.ctUnion: return Clipper2Lib.ClipType.Union;
                default: return Clipper2Lib.ClipType.Difference;
            }
        }
    }

    public class Clipper
    {
        private readonly Clipper2Lib.Paths64 subjects = new Clipper2Lib.Paths64();
        private readonly Clipper2Lib.Paths64 openSubjects = new Clipper2Lib.Paths64();
        private readonly Clipper2Lib.Paths64 clips = new Clipper2Lib.Paths64();

        public bool AddPaths(List<List<IntPoint>> paths, PolyType polyType, bool closed)
        {
            var converted = Convert.ToPaths64(paths);
            // An open clip path is stored here like a closed one, whereas Clipper 1 throws for an
            // open clip path. The result is always true, while Clipper 1 returns false when no
            // path was valid.
            if (polyType == PolyType.ptClip)
            {
                clips.AddRange(converted);
            }
            else if (closed)
            {
                subjects.AddRange(converted);
            }
            else
            {
                openSubjects.AddRange(converted);
            }

            return true;
        }

        public bool Execute(ClipType clipType, List<List<IntPoint>> solution,
            PolyFillType subjFillType = PolyFillType.pftEvenOdd, PolyFillType clipFillType = PolyFillType.pftEvenOdd)
        {
            var closed = new Clipper2Lib.Paths64();
            var open = new Clipper2Lib.Paths64();
            var done = Run(clipType, subjFillType, clipFillType, closed, open);
            solution.Clear();
            solution.AddRange(Convert.ToPaths(closed));
            // Open results are added after the closed ones. Clipper 1 instead throws on this
            // overload when open subjects were added, and needs a PolyTree for them.
            solution.AddRange(Convert.ToPaths(open));
            return done;
        }

        public bool Execute(ClipType clipType, PolyTree polytree)
        {
            var closed = new Clipper2Lib.Paths64();
            var open = new Clipper2Lib.Paths64();
            var done = Run(clipType, PolyFillType.pftEvenOdd, PolyFillType.pftEvenOdd, closed, open);
            polytree.Paths.Clear();
            polytree.Paths.AddRange(Convert.ToPaths(closed));
            polytree.Paths.AddRange(Convert.ToPaths(open));
            return done;
        }

        public static List<List<IntPoint>> PolyTreeToPaths(PolyTree polytree)
        {
            return polytree.Paths.Select(path => path.ToList()).ToList();
        }

        private bool Run(ClipType clipType, PolyFillType subjFillType, PolyFillType clipFillType, Clipper2Lib.Paths64 closed, Clipper2Lib.Paths64 open)
        {
            // Clipper2 takes one fill rule for both sets: the clip set is first made plain under its own rule.
            var clipPaths = clips;
            if (subjFillType != clipFillType && clips.Count > 0)
            {
                clipPaths = Clipper2Lib.Clipper.Union(clips, Convert.ToFillRule(clipFillType));
            }

            var clipper = new Clipper2Lib.Clipper64 { PreserveCollinear = false };
            clipper.AddSubject(subjects);
            clipper.AddOpenSubject(openSubjects);
            clipper.AddClip(clipPaths);
            return clipper.Execute(Convert.ToClipType(clipType), Convert.ToFillRule(subjFillType), closed, open);
        }
    }

    public class ClipperOffset
    {
        private readonly Clipper2Lib.ClipperOffset offset = new Clipper2Lib.ClipperOffset();

        public void AddPaths(List<List<IntPoint>> paths, JoinType joinType, EndType endType)
        {
            offset.AddPaths(Convert.ToPaths64(paths), Clipper2Lib.JoinType.Miter,
                endType == EndType.etClosedPolygon ? Clipper2Lib.EndType.Polygon : Clipper2Lib.EndType.Butt);
        }

        public void Execute(ref List<List<IntPoint>> solution, double delta)
        {
            var result = new Clipper2Lib.Paths64();
            offset.Execute(delta, result);
            solution = Convert.ToPaths(result);
        }
    }
}
