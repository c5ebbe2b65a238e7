// Stand-in for the math of the XNA Framework 3.1 (Microsoft.Xna.Framework), which can't be had here:
// only the members that FlatRedBall's code calls, computed for real.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// A vector with two components.
    /// </summary>
    public struct Vector2
    {
        /// <summary>
        /// The x component.
        /// </summary>
        public float X;

        /// <summary>
        /// The y component.
        /// </summary>
        public float Y;

        /// <summary>
        /// Creates a vector from its components.
        /// </summary>
        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// A vector with three components.
    /// </summary>
    public struct Vector3
    {
        /// <summary>
        /// The x component.
        /// </summary>
        public float X;

        /// <summary>
        /// The y component.
        /// </summary>
        public float Y;

        /// <summary>
        /// The z component.
        /// </summary>
        public float Z;

        /// <summary>
        /// Creates a vector from its components.
        /// </summary>
        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Transforms a position by a matrix, as a row vector.
        /// </summary>
        public static Vector3 Transform(Vector3 position, Matrix matrix)
        {
            return new Vector3(
                position.X * matrix.M11 + position.Y * matrix.M21 + position.Z * matrix.M31 + matrix.M41,
                position.X * matrix.M12 + position.Y * matrix.M22 + position.Z * matrix.M32 + matrix.M42,
                position.X * matrix.M13 + position.Y * matrix.M23 + position.Z * matrix.M33 + matrix.M43);
        }

        /// <summary>
        /// The components as text.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{{X:{0} Y:{1} Z:{2}}}", X, Y, Z);
        }
    }

    /// <summary>
    /// A 4x4 matrix that transforms row vectors.
    /// </summary>
    public struct Matrix
    {
        /// <summary>
        /// The matrix's values, by row and column.
        /// </summary>
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        /// <summary>
        /// The identity matrix.
        /// </summary>
        public static Matrix Identity
        {
            get
            {
                Matrix identity = new Matrix();
                identity.M11 = identity.M22 = identity.M33 = identity.M44 = 1f;
                return identity;
            }
        }

        /// <summary>
        /// Creates a rotation about the y axis.
        /// </summary>
        /// <param name="radians">The angle of the rotation</param>
        public static Matrix CreateRotationY(float radians)
        {
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);

            Matrix rotation = Identity;
            rotation.M11 = cos;
            rotation.M13 = -sin;
            rotation.M31 = sin;
            rotation.M33 = cos;
            return rotation;
        }
    }

    /// <summary>
    /// Math helpers.
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// Converts degrees to radians.
        /// </summary>
        public static float ToRadians(float degrees)
        {
            return degrees * (float)(Math.PI / 180.0);
        }
    }

    /// <summary>
    /// The sphere that bounds a mesh.
    /// </summary>
    public struct BoundingSphere
    {
    }
}
