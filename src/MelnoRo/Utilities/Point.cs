using System;

namespace MelnoRo.Utilities
{
    /// <summary>
    /// A tile's (X, Y) cell on the board; two points with the same coordinates are equal.
    /// </summary>
    public struct Point : IEquatable<Point>
    {
        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }
        public int Y { get; }

        public bool Equals(Point other)
        {
            return X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            return obj is Point && Equals((Point)obj);
        }

        public override int GetHashCode()
        {
            return X * 397 ^ Y;
        }
    }
}
