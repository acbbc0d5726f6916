// A stand-in for XNA's math types (Vector2, Vector3, Vector4, Color, Rectangle, Matrix), with the
// members 002_App calls. Matrices are row-major and vectors multiply them from the left.
using System;

namespace Microsoft.Xna.Framework
{
	/// <summary>
	/// In XNA, Vector2, Vector3 and Vector4 have many more members than this stub gives them.
	/// </summary>
	public struct Vector2
	{
		public float X;
		public float Y;

		public Vector2(float x, float y)
		{
			X = x;
			Y = y;
		}

		public static Vector2 Zero => new Vector2();

		public static Vector2 operator +(Vector2 left, Vector2 right) => new Vector2(left.X + right.X, left.Y + right.Y);

		public static Vector2 operator -(Vector2 left, Vector2 right) => new Vector2(left.X - right.X, left.Y - right.Y);

		public static Vector2 operator *(Vector2 value, float scale) => new Vector2(value.X * scale, value.Y * scale);

		public static Vector2 operator /(Vector2 value, float divisor) => new Vector2(value.X / divisor, value.Y / divisor);

		public float Length() => (float)Math.Sqrt(X * X + Y * Y);

		public static Vector2 Clamp(Vector2 value, Vector2 min, Vector2 max) =>
			new Vector2(Math.Max(min.X, Math.Min(max.X, value.X)), Math.Max(min.Y, Math.Min(max.Y, value.Y)));

		public static Vector2 Transform(Vector2 position, Matrix matrix) => matrix.Transform(position);

		public void Deconstruct(out float x, out float y)
		{
			x = X;
			y = Y;
		}
	}

	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public Vector3(Vector2 value, float z) : this(value.X, value.Y, z)
		{
		}
	}

	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}

	public struct Color
	{
		public Color(int r, int g, int b) : this(r, g, b, 255)
		{
		}

		/// <summary>
		/// Each channel is clamped to 0..255.
		/// </summary>
		public Color(int r, int g, int b, int alpha)
		{
			R = Clamp(r);
			G = Clamp(g);
			B = Clamp(b);
			A = Clamp(alpha);
		}

		/// <summary>
		/// XNA's Color lets R, G, B and A be set, but in this stub they are read-only, so changing
		/// a colour means making a new one.
		/// </summary>
		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }

		public static Color White => new Color(255, 255, 255);
		public static Color Black => new Color(0, 0, 0);
		public static Color Gray => new Color(128, 128, 128);
		public static Color Red => new Color(255, 0, 0);
		public static Color Orange => new Color(255, 165, 0);
		public static Color Transparent => new Color(0, 0, 0, 0);
		public static Color DarkSlateBlue => new Color(72, 61, 139);
		public static Color WhiteSmoke => new Color(245, 245, 245);

		/// <summary>
		/// Scales all four channels, alpha included.
		/// </summary>
		public static Color operator *(Color value, float scale) =>
			new Color((int)(value.R * scale), (int)(value.G * scale), (int)(value.B * scale), (int)(value.A * scale));

		public Vector4 ToVector4() => new Vector4(R / 255f, G / 255f, B / 255f, A / 255f);

		/// <summary>
		/// Multiplies the colour channels by alpha (premultiplied alpha).
		/// </summary>
		public static Color FromNonPremultiplied(Vector4 vector) =>
			new Color(ToByte(vector.X * vector.W), ToByte(vector.Y * vector.W), ToByte(vector.Z * vector.W), ToByte(vector.W));

		private static int ToByte(float value) => (int)Math.Round(value * 255);

		private static byte Clamp(int value) => (byte)Math.Max(0, Math.Min(255, value));
	}

	public struct Rectangle
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;

		public Rectangle(int x, int y, int width, int height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		/// <summary>
		/// The left and top edges are inside, the right and bottom edges outside.
		/// </summary>
		public bool Contains(Vector2 value) => value.X >= X && value.X < X + Width && value.Y >= Y && value.Y < Y + Height;
	}

	public struct Matrix
	{
		/// <summary>
		/// XNA's Matrix exposes its sixteen cells as public fields M11 to M44. This stub keeps them
		/// in a private array that callers can neither read nor set. A default Matrix has no array
		/// and reads as all zeros, as XNA's does.
		/// </summary>
		private readonly float[] cells;

		private Matrix(float[] cells)
		{
			this.cells = cells;
		}

		private float[] Cells => cells ?? new float[16];

		public static Matrix Identity => CreateScale(new Vector3(1, 1, 1));

		public static Matrix CreateTranslation(float x, float y, float z) =>
			new Matrix(new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1 });

		public static Matrix CreateTranslation(Vector3 position) => CreateTranslation(position.X, position.Y, position.Z);

		public static Matrix CreateRotationZ(float radians)
		{
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			return new Matrix(new float[] { cos, sin, 0, 0, -sin, cos, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });
		}

		public static Matrix CreateScale(Vector3 scales) =>
			new Matrix(new float[] { scales.X, 0, 0, 0, 0, scales.Y, 0, 0, 0, 0, scales.Z, 0, 0, 0, 0, 1 });

		public static Matrix operator *(Matrix left, Matrix right)
		{
			float[] a = left.Cells, b = right.Cells, product = new float[16];
			for (int row = 0; row < 4; row++)
				for (int column = 0; column < 4; column++)
					for (int k = 0; k < 4; k++)
						product[row * 4 + column] += a[row * 4 + k] * b[k * 4 + column];
			return new Matrix(product);
		}

		/// <summary>
		/// Gauss-Jordan elimination with partial pivoting; a singular matrix gives infinities or NaN.
		/// </summary>
		public static Matrix Invert(Matrix matrix)
		{
			float[] a = (float[])matrix.Cells.Clone(), inverse = Identity.cells;
			for (int column = 0; column < 4; column++)
			{
				int pivot = column;
				for (int row = column + 1; row < 4; row++)
					if (Math.Abs(a[row * 4 + column]) > Math.Abs(a[pivot * 4 + column]))
						pivot = row;
				for (int k = 0; k < 4; k++)
				{
					Swap(a, pivot * 4 + k, column * 4 + k);
					Swap(inverse, pivot * 4 + k, column * 4 + k);
				}
				float divisor = a[column * 4 + column];
				for (int k = 0; k < 4; k++)
				{
					a[column * 4 + k] /= divisor;
					inverse[column * 4 + k] /= divisor;
				}
				for (int row = 0; row < 4; row++)
				{
					float factor = a[row * 4 + column];
					if (row == column || factor == 0)
						continue;
					for (int k = 0; k < 4; k++)
					{
						a[row * 4 + k] -= factor * a[column * 4 + k];
						inverse[row * 4 + k] -= factor * inverse[column * 4 + k];
					}
				}
			}
			return new Matrix(inverse);
		}

		internal Vector2 Transform(Vector2 position)
		{
			float[] m = Cells;
			return new Vector2(position.X * m[0] + position.Y * m[4] + m[12], position.X * m[1] + position.Y * m[5] + m[13]);
		}

		private static void Swap(float[] values, int first, int second)
		{
			float value = values[first];
			values[first] = values[second];
			values[second] = value;
		}
	}
}
