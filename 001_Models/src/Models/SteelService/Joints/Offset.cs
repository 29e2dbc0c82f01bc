/*
 * Holds a translation and a rotation for steel joints. The rotation can come from three angles in
 * degrees, built lazily and cached in _rotXYZ, or it can be set directly. The element-based
 * constructor sets it directly from the member's local axes and turns a section-binding offset
 * into global coordinates. AddOffset adds translations and multiplies rotations, and Equals and
 * GetHashCode compare only the six scalars.
 */
using System;
using MathNet.Numerics.LinearAlgebra;
using Models.GeneralConstants;

namespace Models.SteelService.Joints
{
	public sealed class Offset
	{
		public double dX { get; set; }
		public double dY { get; set; }
		public double dZ { get; set; }

		public double alfaX { get; set; }
		public double alfaY { get; set; }
		public double alfaZ { get; set; }

		/// <summary>
		/// Cache behind rotXYZ. Once filled, later changes to alfaX, alfaY or alfaZ do not refresh
		/// it.
		/// </summary>
		private Matrix<double> _rotXYZ;

		public Matrix<double> rotXYZ
		{
			get
			{
				if (_rotXYZ == null)
					_rotXYZ = CalculateRotXYZ();

				return _rotXYZ;
			}
			set
			{
				_rotXYZ = value;
			}
		}

		/// <summary>
		/// Builds a new 4x4 homogeneous matrix on each call, with the 3x3 rotation in the top-left,
		/// 1 at [3,3] and a zero translation column.
		/// </summary>
		public Matrix<double> rotXYZ4D
		{
			get
			{
				var ret = Matrix<double>.Build.Dense(4, 4);
				ret.SetSubMatrix(0, 0, rotXYZ);

				ret[3, 3] = 1;
				return ret;
			}
		}

		/// <summary>
		/// Converts each angle with Constants.DegToRad and returns Rz*Ry*Rx, so a vector is rotated
		/// about X first, then Y, then Z. For example, alfaZ = 90 with the other angles 0 maps
		/// (1,0,0) to (0,1,0).
		/// </summary>
		private Matrix<double> CalculateRotXYZ()
		{
			var rot1 = Matrix<double>.Build.Dense(3, 3);
			rot1[0, 0] = 1;
			rot1[0, 1] = 0;
			rot1[0, 2] = 0;

			rot1[1, 0] = 0;
			rot1[1, 1] = Math.Cos(alfaX * Constants.DegToRad);
			//because it is  - sin in XY, YZ, ZX and + sin in YX, ZY, XZ
			rot1[1, 2] = -Math.Sin(alfaX * Constants.DegToRad);

			rot1[2, 0] = 0;
			rot1[2, 1] = Math.Sin(alfaX * Constants.DegToRad);
			rot1[2, 2] = Math.Cos(alfaX * Constants.DegToRad);

			var rot2 = Matrix<double>.Build.Dense(3, 3);
			rot2[0, 0] = Math.Cos(alfaY * Constants.DegToRad);
			rot2[0, 1] = 0;
			//because it is  - sin in XY, YZ, ZX and + sin in YX, ZY, XZ
			rot2[0, 2] = Math.Sin(alfaY * Constants.DegToRad);

			rot2[1, 0] = 0;
			rot2[1, 1] = 1;
			rot2[1, 2] = 0;

			rot2[2, 0] = -Math.Sin(alfaY * Constants.DegToRad);
			rot2[2, 1] = 0;
			rot2[2, 2] = Math.Cos(alfaY * Constants.DegToRad);

			var rot3 = Matrix<double>.Build.Dense(3, 3);
			rot3[0, 0] = Math.Cos(alfaZ * Constants.DegToRad);
			//becouse it is  - sin in XY, YZ, ZX and + sin in YX, ZY, XZ
			rot3[0, 1] = -Math.Sin(alfaZ * Constants.DegToRad);
			rot3[0, 2] = 0;

			rot3[1, 0] = Math.Sin(alfaZ * Constants.DegToRad);
			rot3[1, 1] = Math.Cos(alfaZ * Constants.DegToRad);
			rot2[1, 2] = 0;

			rot3[2, 0] = 0;
			rot3[2, 1] = 0;
			rot3[2, 2] = 1;

			_rotXYZ = Matrix<double>.Build.Dense(3, 3);

			_rotXYZ = rot3 * rot2 * rot1;

			return _rotXYZ;
		}

		public Offset() { }

		public Offset(double dX, double dY, double dZ)
		{
			this.dX = dX;
			this.dY = dY;
			this.dZ = dZ;

			alfaX = 0;
			alfaY = 0;
			alfaZ = 0;
		}

		public Offset(double dX, double dY, double dZ, double alfaX, double alfaY, double alfaZ)
		{
			this.dX = dX;
			this.dY = dY;
			this.dZ = dZ;
			this.alfaX = alfaX;
			this.alfaY = alfaY;
			this.alfaZ = alfaZ;
		}

		public Offset(Offset offset)
		{
			dX = offset.dX;
			dY = offset.dY;
			dZ = offset.dZ;
			alfaX = offset.alfaX;
			alfaY = offset.alfaY;
			alfaZ = offset.alfaZ;

			// Reading offset.rotXYZ fills the source's cache if it is empty. The copy gets its own
			// dense matrix, so changing one does not change the other.
			if (offset.rotXYZ != null)
				this.rotXYZ = Matrix<double>.Build.DenseOfMatrix(offset.rotXYZ);
		}

		public Offset(Element element, int ind = 0)
		{
			bool includeOffsetUz = true;
			// An ind of -1 means "index 0 but without the axial dX term". Any other value outside
			// 0..1 falls back to 0.
			if(ind == -1)
			{
				includeOffsetUz = false;
				ind = 0;
			}
			
			if (ind < 0 || ind > 1)
				ind = 0;

			SSPoint3D zDir = new SSPoint3D(element);

			if (element.IsBeam() && element.HasActualLine())
			{
				var actLine = element.GetActualCenterLine();
				zDir = actLine[1].Substract(actLine[0]);
			}

			SSPoint3D yDir = new SSPoint3D(element.YDirection.X, element.YDirection.Y, element.YDirection.Z);
			SSPoint3D xDir = new SSPoint3D(zDir);
			// The local frame comes from the member direction zDir and YDirection, with xDir
			// derived from their cross product. All three are normalised so that rotXYZ is a pure
			// rotation.
			xDir.CrossProduct(yDir);

			zDir.Norm();
			yDir.Norm();
			xDir.Norm();

			// The columns are yDir, xDir and zDir, so local component 0 maps along yDir. The alfa
			// angles stay 0 here and do not describe this matrix.
			rotXYZ = Matrix<double>.Build.DenseOfArray(new double[3, 3]
			{
				{ yDir.X, xDir.X, zDir.X },
			{yDir.Y, xDir.Y, zDir.Y },
			{yDir.Z, xDir.Z, zDir.Z }
			});

			double localX = 0;
			// Moves the reference point to the section edge named by Binding. For example, with b
			// = 200 and TopRight, localX = -100 and localY = -h/2. Centre bindings leave both at
			// 0.
			if (element.Binding == Models.Construction.Binding.BottomRight ||
				element.Binding == Models.Construction.Binding.Right ||
				element.Binding == Models.Construction.Binding.TopRight)
			{
				localX = -element.Sec.b / 2;
			}
			else if (element.Binding == Models.Construction.Binding.BottomLeft ||
					 element.Binding == Models.Construction.Binding.Left ||
					 element.Binding == Models.Construction.Binding.TopLeft)
			{
				localX = element.Sec.b / 2;
			}

			double localY = 0;
			if (element.Binding == Models.Construction.Binding.TopLeft ||
				element.Binding == Models.Construction.Binding.Top ||
				element.Binding == Models.Construction.Binding.TopRight)
			{
				localY = -element.Sec.h / 2;
			}
			else if (element.Binding == Models.Construction.Binding.BottomLeft ||
					 element.Binding == Models.Construction.Binding.Bottom ||
					 element.Binding == Models.Construction.Binding.BottomRight)
			{
				localY = element.Sec.h / 2;
			}

			double localZ = 0;
			if(includeOffsetUz)
				localZ = element.dX[ind];
			
			// The element's own offset is added in local terms, with its dY along local X and its
			// dZ along local Y.
			if (element.Offset != null)
			{
				localX += element.Offset.dY;
				localY += element.Offset.dZ;
			}

			var localOffsetVect = Vector<double>.Build.Dense(new double[3] { localX, localY, localZ });
			// Rotates the local offset into global coordinates before it is stored as dX, dY and
			// dZ.
			localOffsetVect = rotXYZ.Multiply(localOffsetVect);

			dX = localOffsetVect[0];
			dY = localOffsetVect[1];
			dZ = localOffsetVect[2];
		}

		public void AddOffset(Offset additionalOffset)
		{
			if (additionalOffset != null)
			{
				dX += additionalOffset.dX;
				dY += additionalOffset.dY;
				dZ += additionalOffset.dZ;
				// Composes the rotations as this * additional. The alfa angles are left unchanged,
				// and a null argument changes nothing.
				rotXYZ = rotXYZ.Multiply(additionalOffset.rotXYZ);
			}
		}

		public override bool Equals(object obj)
		{
			Offset offset = obj as Offset;
			if (offset == null)
				return false;

			// Uses an absolute tolerance of 1e-8 on the translations and angles. rotXYZ is not
			// compared.
			return (Math.Abs(this.dX - offset.dX) <= 1.0e-8)
				&& (Math.Abs(this.dY - offset.dY) <= 1.0e-8)
				&& (Math.Abs(this.dZ - offset.dZ) <= 1.0e-8)
				&& (Math.Abs(this.alfaX - offset.alfaX) <= 1.0e-8)
				&& (Math.Abs(this.alfaY - offset.alfaY) <= 1.0e-8)
				&& (Math.Abs(this.alfaZ - offset.alfaZ) <= 1.0e-8);
		}

		public override int GetHashCode()
		{
			// Rounds to 7 decimals before hashing so that values differing only in tiny amounts
			// usually hash alike.
			var hashCode = new System.Tuple<double, double, double, double, double, double>(Math.Round(dX, 7), Math.Round(dY, 7), Math.Round(dZ, 7), Math.Round(alfaX, 7), Math.Round(alfaY, 7), Math.Round(alfaZ, 7));
			return hashCode.GetHashCode();
		}

		public Offset ShallowCopy()
		{
			// MemberwiseClone shares the same _rotXYZ matrix instance with the original.
			return (Offset)this.MemberwiseClone();
		}
	}
}
