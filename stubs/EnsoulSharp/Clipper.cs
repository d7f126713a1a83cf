// Stand-in for the EnsoulSharp platform and the game: polygons and the polygon clipper, handed on to the Clipper2 package.
using System.Collections.Generic;
using System.Linq;
using SharpDX;
using EnsoulSharp.SDK.Clipper;
using Clipper2Lib;

namespace EnsoulSharp.SDK
{
    public class Polygon
    {
        public List<Vector2> Points { get; } = new List<Vector2>();

        public List<IntPoint> ToIntPoints() => Points.Select(p => new IntPoint((long)p.X, (long)p.Y)).ToList();
    }
}

namespace EnsoulSharp.SDK.Clipper
{
    public enum PolyType { ptSubject, ptClip }

    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor }

    public enum PolyFillType { pftEvenOdd, pftNonZero, pftPositive, pftNegative }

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

    public class Clipper
    {
        private readonly Clipper64 clipper = new Clipper64();

        /// <summary>
        /// initOptions is ignored in this stub; in Clipper 6 its flags set reverse-solution,
        /// strictly-simple and preserve-collinear output.
        /// </summary>
        public Clipper(int initOptions = 0)
        {
        }

        public bool AddPaths(List<List<IntPoint>> paths, PolyType type, bool closed)
        {
            var converted = new Paths64(paths.Select(p => new Path64(p.Select(i => new Point64(i.X, i.Y)))));
            // An open clip path is added here as a closed clip and the call always returns true;
            // Clipper 6 throws for open clip paths.
            if (type == PolyType.ptClip)
            {
                clipper.AddClip(converted);
            }
            else if (closed)
            {
                clipper.AddSubject(converted);
            }
            else
            {
                clipper.AddOpenSubject(converted);
            }

            return true;
        }

        /// <summary>Clipper2 takes one fill rule for both sets: the subject's.</summary>
        public bool Execute(ClipType type, List<List<IntPoint>> solution, PolyFillType subjectFill, PolyFillType clipFill)
        {
            var result = new Paths64();
            var done = clipper.Execute((Clipper2Lib.ClipType)(int)type + 1, (FillRule)(int)subjectFill, result);
            solution.Clear();
            solution.AddRange(result.Select(p => p.Select(i => new IntPoint(i.X, i.Y)).ToList()));
            return done;
        }
    }
}
