// Stand-in for Inventor's API (the Autodesk Inventor CAD system, which cannot run here): the
// geometry, work features and colours that EasyUCS calls, computing on their own data.
using System;

namespace Inventor
{
    /// <summary>
    /// In this stub, Point, Vector and UnitVector share this base, which gives them a readable
    /// ToString; in Inventor they are separate types with no common base.
    /// </summary>
    public abstract class Coordinates
    {
        protected Coordinates(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", X, Y, Z);
        }
    }

    public class Point : Coordinates
    {
        public Point(double x, double y, double z) : base(x, y, z) { }
    }

    public class Vector : Coordinates
    {
        public Vector(double x, double y, double z) : base(x, y, z) { }
    }

    /// <summary>A direction of length 1: the constructor normalises.</summary>
    public class UnitVector : Coordinates
    {
        public UnitVector(double x, double y, double z) : this(x, y, z, Length(x, y, z)) { }

        private UnitVector(double x, double y, double z, double length) : base(x / length, y / length, z / length) { }

        private static double Length(double x, double y, double z)
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            if (length == 0)
                throw new ArgumentException("A unit vector needs a direction that is not zero.");
            return length;
        }

        public double DotProduct(UnitVector other)
        {
            return X * other.X + Y * other.Y + Z * other.Z;
        }

        public UnitVector CrossProduct(UnitVector other)
        {
            return new UnitVector(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);
        }
    }

    /// <summary>A 4x4 transformation; its columns are the X, Y and Z axes and the origin.</summary>
    public class Matrix
    {
        private double[,] cells = { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };

        public void SetCoordinateSystem(Point origin, Vector xAxis, Vector yAxis, Vector zAxis)
        {
            Coordinates[] columns = { xAxis, yAxis, zAxis, origin };
            for (int column = 0; column < 4; column++)
            {
                cells[0, column] = columns[column].X;
                cells[1, column] = columns[column].Y;
                cells[2, column] = columns[column].Z;
                cells[3, column] = column == 3 ? 1 : 0;
            }
        }

        public void GetCoordinateSystem(out Point origin, out Vector xAxis, out Vector yAxis, out Vector zAxis)
        {
            xAxis = new Vector(cells[0, 0], cells[1, 0], cells[2, 0]);
            yAxis = new Vector(cells[0, 1], cells[1, 1], cells[2, 1]);
            zAxis = new Vector(cells[0, 2], cells[1, 2], cells[2, 2]);
            origin = new Point(cells[0, 3], cells[1, 3], cells[2, 3]);
        }

        /// <summary>Applies the given transformation after this one (this = matrix * this).</summary>
        public void TransformBy(Matrix matrix)
        {
            var product = new double[4, 4];
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    for (int k = 0; k < 4; k++)
                        product[row, column] += matrix.cells[row, k] * cells[k, column];
            cells = product;
        }
    }

    public class TransientGeometry
    {
        public Matrix CreateMatrix()
        {
            return new Matrix();
        }

        public Vector CreateVector(double x, double y, double z)
        {
            return new Vector(x, y, z);
        }

        public UnitVector CreateUnitVector(double x, double y, double z)
        {
            return new UnitVector(x, y, z);
        }
    }

    public class Color
    {
        public Color(int red, int green, int blue, double opacity)
        {
            Red = red;
            Green = green;
            Blue = blue;
            Opacity = opacity;
        }

        public int Red { get; }
        public int Green { get; }
        public int Blue { get; }
        public double Opacity { get; }
    }

    public class TransientObjects
    {
        public Color CreateColor(int red, int green, int blue, double opacity)
        {
            return new Color(red, green, blue, opacity);
        }
    }

    public class WorkPoint
    {
        public WorkPoint(Point point)
        {
            Point = point;
        }

        public Point Point { get; }
    }

    public class Plane
    {
        public Plane(UnitVector normal)
        {
            Normal = normal;
        }

        public UnitVector Normal { get; }
    }

    public class WorkPlane
    {
        public WorkPlane(Plane plane)
        {
            Plane = plane;
        }

        public Plane Plane { get; }
    }

    // The stand-in's Pick returns work points and work planes only, so nothing here makes faces,
    // vertices or sketch points: they declare just what the add-in calls on them.
    public interface Face
    {
        SurfaceEvaluator Evaluator { get; }
    }

    public interface SurfaceEvaluator
    {
        void GetNormal(ref double[] parameters, ref double[] normals);
    }

    public interface Vertex
    {
        Point Point { get; }
    }

    public interface SketchPoint
    {
        Point Geometry3d { get; }
    }
}
