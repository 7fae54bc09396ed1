/*
 * A mutable 2D vector of doubles. The arithmetic operators always return new instances. It also
 * provides squared and plain Euclidean distance and the dot product.
 */
using System;

namespace WindowsFormsApplication1.MyMath
{
    public class Vector
    {
        public double _x;
        public double _y;

        private Vector()
        {
            _x = 0;
            _y = 0;
        }
        public Vector(double x, double y)
        {
            this._x = x;
            this._y = y;
        }

        public static Vector operator +(Vector v1, Vector v2)
        {
            return new Vector((v1._x + v2._x), (v1._y + v2._y));
        }
        public static Vector operator -(Vector v1, Vector v2)
        {
            return new Vector((v1._x - v2._x), (v1._y - v2._y));
        }
        public static Vector operator *(Vector v1, double f)
        {
            return new Vector((v1._x * f), (v1._y * f));
        }

        /// <summary>
        /// The squared distance avoids a square root and is enough for comparing which point is
        /// nearer.
        /// </summary>
        public double DistanceToSquared(Vector p)
        {
            double dx = p._x - this._x;
            double dy = p._y - this._y;
            return dx * dx + dy * dy;
        }

        public double DistanceTo(Vector p)
        {
            return Math.Sqrt(DistanceToSquared(p));
        }

        // Dot product between two vectors
        public double DotProduct(Vector p)
        {
            return this._x * p._x + this._y * p._y;
        }
    }

}
