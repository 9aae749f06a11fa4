using System;
using System.Drawing;

namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// Provides commonly-used image utility functions.
	/// </summary>
	public class ImageMath
	{
		/// <summary>
		/// Returns the smallest power of two that is at least x, so 5 gives 8 and 8 gives 8. Zero
		/// and one both give 1.
		/// </summary>
		public static int Log2RoundUp(int x)
		{
			if (x == 0)
			{
				return 1;
			}
			else if (x == 1)
			{
				return 1;
			}
			else
			{
				// Taking the highest bit of x - 1 keeps exact powers of two unchanged: for 8, x -
				// 1 is 7, whose highest bit is 2, giving 1 << 3 = 8.
				int index = HighestBit(x - 1);
				return 1 << (1 + index);
			}
		}

		/// <summary>
		/// Returns the index of the highest set bit among bits 0 to 30, so 12 gives 3. The sign bit
		/// is never tested, so a negative input reports its highest set bit below bit 31.
		/// </summary>
		private static int HighestBit(int x)
		{
			if (x == 0)
			{
				return 0;
			}

			int test = 0;
			int result = 0;

			// Every bit is scanned rather than stopping early, so the last set bit seen is the
			// highest one.
			while (test <= 30)
			{
				bool value = ((x & (1 << test)) != 0);

				if (value)
				{
					result = test;
				}

				++test;
			}

			return result;
		}

		/// <summary>
		/// Returns the distance between two points.
		/// </summary>
		public static float Distance(PointF a, PointF b)
		{
			return Magnitude(new PointF(a.X - b.X, a.Y - b.Y));
		}

		/// <summary>
		/// Returns the magnitude of a vector.
		/// </summary>
		public static float Magnitude(PointF p)
		{
			return (float)Math.Sqrt(p.X * p.X + p.Y * p.Y);
		}

		/// <summary>
		/// Clamps a given value to a specified range.
		/// </summary>
		/// <param name="x">The value to clamp.</param>
		/// <param name="min">The minimum value, inclusive.</param>
		/// <param name="max">The maximum value, inclusive.</param>
		public static double Clamp(double x, double min, double max)
		{
			if (x < min)
			{
				return min;
			}

			if (x > max)
			{
				return max;
			}

			return x;
		}

		/// <summary>
		/// Clamps a given value to a specified range.
		/// </summary>
		/// <param name="x">The value to clamp.</param>
		/// <param name="min">The minimum value, inclusive.</param>
		/// <param name="max">The maximum value, inclusive.</param>
		public static float Clamp(float x, float min, float max)
		{
			if (x < min)
			{
				return min;
			}

			if (x > max)
			{
				return max;
			}

			return x;
		}

		/// <summary>
		/// Clamps a given value to a specified range.
		/// </summary>
		/// <param name="x">The value to clamp.</param>
		/// <param name="min">The minimum value, inclusive.</param>
		/// <param name="max">The maximum value, inclusive.</param>
		public static int Clamp(int x, int min, int max)
		{
			if (x < min)
			{
				return min;
			}

			if (x > max)
			{
				return max;
			}

			return x;
		}

		/// <summary>
		/// Clamps a given value to between 0 and 255.  The value is also converted to an 8-bit integer.
		/// </summary>
		/// <param name="x">The value to clamp.</param>
		public static byte ClampToByte(double x)
		{
			// Values above 255 or below 0 saturate. Values in range are truncated toward zero by
			// the cast, so 254.9 becomes 254.
			if (x > 255)
			{
				return 255;
			}
			else if (x < 0)
			{
				return 0;
			}
			else
			{
				return (byte)x;
			}
		}

		/// <summary>
		/// Clamps a given value to between 0 and 255.  The value is also converted to an 8-bit integer.
		/// </summary>
		/// <param name="x">The value to clamp.</param>
		public static byte ClampToByte(float x)
		{
			if (x > 255)
			{
				return 255;
			}
			else if (x < 0)
			{
				return 0;
			}
			else
			{
				return (byte)x;
			}
		}

		/// <summary>
		/// Clamps a given value to between 0 and 255.  The value is also converted to an 8-bit integer.
		/// </summary>
		/// <param name="x">The value to clamp.</param>
		public static byte ClampToByte(int x)
		{
			if (x > 255)
			{
				return 255;
			}
			else if (x < 0)
			{
				return 0;
			}
			else
			{
				return (byte)x;
			}
		}

		/// <summary>
		/// Linearly interpolates between two values.
		/// </summary>
		/// <param name="from">The initial value, returned when <paramref name="frac"/> is 0.0.</param>
		/// <param name="to">The ending value, returned when <paramref name="frac"/> is 1.0.</param>
		/// <param name="frac">A value representing how much to blend between <paramref name="from"/> and <parmref name="to"/>.</param>
		public static float Lerp(float from, float to, float frac)
		{
			// frac is not clamped, so values outside 0 to 1 extrapolate: Lerp(10, 20, 1.5) gives
			// 25.
			return from * (1.0f - frac) + to * frac;
		}

		/// <summary>
		/// Linearly interpolates between two values.
		/// </summary>
		/// <param name="from">The initial value, returned when <paramref name="frac"/> is 0.0.</param>
		/// <param name="to">The ending value, returned when <paramref name="frac"/> is 1.0.</param>
		/// <param name="frac">A value representing how much to blend between <paramref name="from"/> and <parmref name="to"/>.</param>
		public static double Lerp(double from, double to, double frac)
		{
			return from * (1.0 - frac) + to * frac;
		}

		/// <summary>
		/// Linearly interpolates between two values.
		/// </summary>
		/// <param name="from">The initial value, returned when <paramref name="frac"/> is 0.0.</param>
		/// <param name="to">The ending value, returned when <paramref name="frac"/> is 1.0.</param>
		/// <param name="frac">A value representing how much to blend between <paramref name="from"/> and <parmref name="to"/>.</param>
		public static PointF Lerp(PointF from, PointF to, float frac)
		{
			return new PointF(Lerp(from.X, to.X, frac), Lerp(from.Y, to.Y, frac));
		}

		/// <summary>
		/// Tests whether ptTest lies within CloseDistance of the segment from pt1 to pt2. It moves
		/// the segment to the origin and rotates it onto the positive X axis, so that a point's X
		/// becomes its position along the segment and its Y becomes its distance from the line.
		/// </summary>
		public static bool IsCloseToLine(PointF ptTest, PointF pt1, PointF pt2, float CloseDistance)
		{
			// order the segment so that it runs from left to right
			PointF ptStart;
			PointF ptEnd;

			if (pt1.X < pt2.X)
			{
				ptStart = pt1;
				ptEnd = pt2;
			}
			else
			{
				ptStart = pt2;
				ptEnd = pt1;
			}

			// mirror the Y axis so that Y increases along the segment
			if (ptStart.Y > ptEnd.Y)
			{
				ptStart = new PointF(ptStart.X, -ptStart.Y);
				ptEnd = new PointF(ptEnd.X, -ptEnd.Y);
				ptTest = new PointF(ptTest.X, -ptTest.Y);
			}

			// translate the segment so it starts at the origin
			PointF ptRotated = new PointF(ptEnd.X - ptStart.X, ptEnd.Y - ptStart.Y);

			ptTest = new PointF(ptTest.X - ptStart.X, ptTest.Y - ptStart.Y);
			PointF ptTranslated = new PointF(0, 0);

			// Compute the distance of the segment
			float fSegmentLength = (float)Math.Sqrt(ptRotated.X * ptRotated.X + ptRotated.Y * ptRotated.Y);

			// A near-zero length would divide by zero when the unit vector is formed, so
			// degenerate segments are handled as a square proximity test around the start point.
			if (fSegmentLength <= 0.00001)
			{
				// Too short a segment.	Just check proximity.
				if (Math.Abs(ptTranslated.X - ptTest.X) < CloseDistance && Math.Abs(ptTranslated.Y - ptTest.Y) < CloseDistance)
				{
					return true;
				}

				return false;
			}

			// Now compute the unit vector
			PointF ptUnitVector = new PointF(ptRotated.X / fSegmentLength, ptRotated.Y / fSegmentLength);

			// Now rotate
			float tmpy, tmpx;
			// Rotating the segment by its own unit vector leaves it on the X axis with X equal to
			// its length.
			tmpx = ptRotated.X * ptUnitVector.X + ptRotated.Y * ptUnitVector.Y;
			tmpy = 0;
			ptRotated = new PointF(tmpx, tmpy);
			tmpx = ptTest.X * ptUnitVector.X + ptTest.Y * ptUnitVector.Y;
			tmpy = -ptTest.X * ptUnitVector.Y + ptTest.Y * ptUnitVector.X;
			ptTest = new PointF(tmpx, tmpy);

			// Now we just compare against the rotated components.
			float ItemX = ptTest.X;
			float ItemY = ptTest.Y;

			// Allows CloseDistance of slack past either end of the segment, so the accepted region
			// is a rectangle rather than rounded caps.
			if (ItemX < -CloseDistance)
			{
				return false;
			}
			if (ItemX > ptRotated.X + CloseDistance)
			{
				return false;
			}
			if (Math.Abs(ItemY) > CloseDistance)
			{
				return false;
			}

			return true;
		}

		public static float RadiansToDegress(float nRadians)
		{
			return ((nRadians * 180.0f) / (float)Math.PI);
		}

		public static float DegressToRadians(float nDegrees)
		{
			return ((nDegrees * (float)Math.PI) / 180.0f);
		}
	}
}
