using System;
using MathNet.Spatial.Euclidean;
using MnLinearAlgebra = MathNet.Numerics.LinearAlgebra;
using ModelsConstants = Models.GeneralConstants.Constants;
using MnConstants = MathNet.Numerics.Constants;
using MnAlgVector = MathNet.Numerics.LinearAlgebra.Vector<double>;
using MnAlgMatrix = MathNet.Numerics.LinearAlgebra.Matrix<double>;

namespace Models.SteelService
{
    /// <summary>
    /// Point or vector in 3D with public mutable coordinates. Some methods change it in place
    /// (CrossProduct(pt), Norm, Transform) and others return a new instance (the static
    /// CrossProduct, Substract, Move), so callers must know which kind they call.
    /// </summary>
    public sealed class SSPoint3D
    {

        //                Поля                   //

        #region Координаты


        public double X;

        public double Y;

        public double Z;

        #endregion



        //                Конструкторы                   //

        #region Конструкторы

        public SSPoint3D()
        { }

        /// <summary>
        /// A new instance, including one made by the parameterless constructor, starts at the
        /// origin (0,0,0) because double fields default to zero.
        /// </summary>
        public SSPoint3D(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        /// <summary>
        /// A null source leaves the copy at the origin instead of throwing.
        /// </summary>
        public SSPoint3D(SSPoint3D pt)
        {
            if (pt != null)
            {
                this.X = pt.X;
                this.Y = pt.Y;
                this.Z = pt.Z;
            }
        }

        /// <summary>
        /// The 2D point is lifted onto the plane Z = 0; a null argument leaves the origin.
        /// </summary>
        public SSPoint3D(Joints.SSPoint2D pt)
        {
            if (pt != null)
            {
                this.X = pt.X;
                this.Y = pt.Y;
                this.Z = 0;
            }
        }

        /// <summary>
        /// Point2D needs no null check here because it is a value type.
        /// </summary>
        public SSPoint3D(Point2D pt)
        {
            this.X = pt.X;
            this.Y = pt.Y;
            this.Z = 0;
        }

        public SSPoint3D(Construction.Point pt)
        {
            if (pt != null)
            {
                this.X = pt.X;
                this.Y = pt.Y;
                this.Z = pt.Z;
            }
        }

        /// <summary>
        /// Builds a direction vector, not a node position: it is the second node minus the first.
        /// For nodes (1,2,3) and (4,6,3) it gives (3,4,0). NodeCoords must hold at least two
        /// entries.
        /// </summary>
        public SSPoint3D(Element _Element)
        {
            if (_Element != null)
            {
                this.X = _Element.NodeCoords[1].X - _Element.NodeCoords[0].X;
                this.Y = _Element.NodeCoords[1].Y - _Element.NodeCoords[0].Y;
                this.Z = _Element.NodeCoords[1].Z - _Element.NodeCoords[0].Z;
            }
        }

        #endregion



        //                Методы                   //

        // Векторное произведение.
        public void CrossProduct(SSPoint3D pt)
        {
            // A null argument leaves this vector unchanged.
            if (pt != null)
            {
                // Temporaries are needed because each component reads the original X, Y and Z, and
                // writing a field early would corrupt the later components.
                double x = (this.Y * pt.Z - this.Z * pt.Y);
                double y = (this.Z * pt.X - this.X * pt.Z);
                double z = (this.X * pt.Y - this.Y * pt.X);
                this.X = x;
                this.Y = y;
                this.Z = z;
            }
        }

        // Статический метод, реализующий векторное произведение.
        public static SSPoint3D CrossProduct(SSPoint3D pt1, SSPoint3D pt2)
        {
            // If either argument is null, the result is the zero vector rather than null.
            double x = 0.0d, y = 0.0d, z = 0.0d;
            if ((pt1 != null) && (pt2 != null))
            {
                x = pt1.Y * pt2.Z - pt1.Z * pt2.Y;
                y = pt1.Z * pt2.X - pt1.X * pt2.Z;
                z = pt1.X * pt2.Y - pt1.Y * pt2.X;
            }
            return new SSPoint3D(x, y, z);
        }

        // Скалярное произведение.
        public double DotProduct(SSPoint3D pt)
        {
            // A null argument yields 0.
            double result = 0.0d;
            if (pt != null)
                result = this.X * pt.X + this.Y * pt.Y + this.Z * pt.Z;
            return result;
        }

        // Нормализация.
        public void Norm()
        {
            // A zero-length vector makes norm 0, and 0/0 turns every coordinate into NaN.
            double norm = Math.Sqrt(this.X * this.X + this.Y * this.Y + this.Z * this.Z);
            this.X /= norm;
            this.Y /= norm;
            this.Z /= norm;
        }

        // Длина вектора
        public double Length() => Math.Sqrt(this.X * this.X + this.Y * this.Y + this.Z * this.Z);

        // Метод преобразования точки в системе координат с использованием
        // объекта, который хранит преобразования координат.
        public void Transform(Joints.Offset offset)
        {
            // A null offset leaves the point unchanged.
            if (offset != null)
            {
                MnAlgVector res = MnAlgVector.Build.Dense(new double[] { X, Y, Z });
                // The combined rotation is built once and cached in offset.rotXYZ. Later changes
                // to alfaX, alfaY or alfaZ take effect only after rotXYZ is set back to null.
                if (offset.rotXYZ == null)
                {
                    MnAlgMatrix matrx = MnAlgMatrix.Build.Dense(3, 3);
                    matrx[0, 0] = 1;
                    matrx[0, 1] = 0;
                    matrx[0, 2] = 0;
                    matrx[1, 0] = 0;
                    // The angles are in degrees and are converted to radians through DegToRad.
                    matrx[1, 1] = Math.Cos(offset.alfaX * ModelsConstants.DegToRad);
                    matrx[1, 2] = -Math.Sin(offset.alfaX * ModelsConstants.DegToRad);
                    matrx[2, 0] = 0;
                    matrx[2, 1] = Math.Sin(offset.alfaX * ModelsConstants.DegToRad);
                    matrx[2, 2] = Math.Cos(offset.alfaX * ModelsConstants.DegToRad);
                    MnAlgMatrix matrY = MnAlgMatrix.Build.Dense(3, 3);
                    matrY[0, 0] = Math.Cos(offset.alfaY * ModelsConstants.DegToRad);
                    matrY[0, 1] = 0;
                    matrY[0, 2] = Math.Sin(offset.alfaY * ModelsConstants.DegToRad);
                    matrY[1, 0] = 0;
                    matrY[1, 1] = 1;
                    matrY[1, 2] = 0;
                    matrY[2, 0] = -Math.Sin(offset.alfaY * ModelsConstants.DegToRad);
                    matrY[2, 1] = 0;
                    matrY[2, 2] = Math.Cos(offset.alfaY * ModelsConstants.DegToRad);
                    MnAlgMatrix matrZ = MnAlgMatrix.Build.Dense(3, 3);
                    matrZ[0, 0] = Math.Cos(offset.alfaZ * ModelsConstants.DegToRad);
                    matrZ[0, 1] = -Math.Sin(offset.alfaZ * ModelsConstants.DegToRad);
                    matrZ[0, 2] = 0;
                    matrZ[1, 0] = Math.Sin(offset.alfaZ * ModelsConstants.DegToRad);
                    matrZ[1, 1] = Math.Cos(offset.alfaZ * ModelsConstants.DegToRad);
                    matrY[1, 2] = 0;
                    matrZ[2, 0] = 0;
                    matrZ[2, 1] = 0;
                    matrZ[2, 2] = 1;
                    offset.rotXYZ = MnAlgMatrix.Build.Dense(3, 3);
                    // Rz*Ry*Rx applied to a column vector rotates about X first, then Y, then Z.
                    offset.rotXYZ = matrZ * matrY * matrx;
                }
                // The translation is added after rotating. For example, alfaZ = 90 with only that
                // angle set turns (1,0,0) into (0,1,0), and dX = 5 then gives (5,1,0).
                res = offset.rotXYZ.Multiply(res);
                this.X = res[0] + offset.dX;
                this.Y = res[1] + offset.dY;
                this.Z = res[2] + offset.dZ;
            }
        }

        // Вычитание
        internal SSPoint3D Substract(SSPoint3D point)
        {
            // Returns this minus point as a new instance and leaves both operands unchanged. point
            // must be non-null.
            var v = new SSPoint3D();

            v.X = X - point.X;
            v.Y = Y - point.Y;
            v.Z = Z - point.Z;

            return v;
        }

        // Переопределение оператора равенства.
        public override bool Equals(object obj)
        {
            if (obj is SSPoint3D res)
            {
                // Each coordinate is compared with an absolute tolerance of 1e-08. For example,
                // (1,0,0) equals (1.000000005,0,0).
                return Math.Abs(this.X - res.X) <= 1e-08 && 
                       Math.Abs(this.Y - res.Y) <= 1e-08 && 
                       Math.Abs(this.Z - res.Z) <= 1e-08;
            }
            else return false;
        }

        // Угол между двумя векторами
        public static double AngleBetweenVectors(SSPoint3D Vec1, SSPoint3D Vec2)
        {
            var result = 0.0;
            // If either vector is null, the result is 0.
            if ((Vec1 != null) && (Vec2 != null))
            {
                result = Vec1.DotProduct(Vec2);
                // A zero-length vector makes this NaN, and NaN passes through the clamp and Acos
                // unchanged.
                result = result / Vec1.Length() / Vec2.Length();
                // Clamping keeps rounding from pushing the cosine just outside [-1,1], where Acos
                // would return NaN. For example, (1,0,0) and (0,1,0) give cosine 0, so the result
                // is 90 degrees.
                result = Math.Max(-1.0, Math.Min(1.0, result));
                result = Math.Acos(result);
                result = result * 180 / MnConstants.Pi;
            }
            return result;
        }

        // Вычисление угла между двумя векторами
        // Угол отсчитывается от Vec1 к Vec2
        public static double AngleBetweenVectors(SSPoint3D Vec1, SSPoint3D Vec2, SSPoint3D VRef)
        {
            var angle = 0.0;
            if ((Vec1 != null) && (Vec2 != null) && (VRef != null))
            {
                angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, Vec1.DotProduct(Vec2) / Vec1.Length() / Vec2.Length()))) * 180 / MnConstants.Pi;
                // VRef picks the rotation sense, and the result lies in [0,360). For example, with
                // Vec1 = (1,0,0), Vec2 = (0,-1,0) and VRef = (0,0,1), the unsigned angle is 90.
                // The cross product is (0,0,-1), whose dot product with VRef is negative, so the
                // angle becomes -90 and then 270.
                if (CrossProduct(Vec1, Vec2).DotProduct(VRef) < 0) angle = -angle;
                if (angle < 0) angle += 360;
            }
            return angle;
        }

        /// <summary>
        /// Coordinates are rounded to 7 decimal places before hashing. For example, 1.00000004
        /// hashes as 1.0.
        /// </summary>
        public override int GetHashCode()
            => Tuple.Create(Math.Round(X, 7), Math.Round(Y, 7), Math.Round(Z, 7)).GetHashCode();

        // Построение вектора
        public Vector3D ProduceVector3D(SSPoint3D to)
            => new Vector3D(to.X - this.X, to.Y - this.Y, to.Z - this.Z);

        // Смещение точки
        public SSPoint3D Move(Vector3D vec)
            => new SSPoint3D(this.X + vec.X, this.Y + vec.Y, this.Z + vec.Z);
        /// <summary>
        /// Narrowing to float keeps only about seven significant digits of each coordinate.
        /// </summary>
        public Architecture.Common.Position ConvertPosition()
        {
            return new Architecture.Common.Position
            {
                X = (float)this.X,
                Y = (float)this.Y,
                Z = (float)this.Z
            };
        }
    }
}
