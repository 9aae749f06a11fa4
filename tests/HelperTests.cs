/*
 * Checks the image helpers on fixed inputs with xUnit: the math routines of ImageMath, the box
 * that BoundingRectangle grows as points are added, and when SurfaceBitmap frees the bitmap it
 * wraps.
 */
using System;
using System.Drawing;
using Xunit;

namespace Obvivia.Interfaces.Imaging.Tests
{
	public class ImageMathTests
	{
		/// <summary>
		/// Each row gives an input and its expected result: 9 expects 16, 8 stays 8, and 0 expects
		/// 1, as 1 does.
		/// </summary>
		[Theory]
		[InlineData(0, 1)]
		[InlineData(1, 1)]
		[InlineData(8, 8)]
		[InlineData(9, 16)]
		public void Log2RoundUp(int x, int Expected)
		{
			Assert.Equal(Expected, ImageMath.Log2RoundUp(x));
		}

		[Fact]
		public void ClampAndClampToByteSaturate()
		{
			Assert.Equal(3, ImageMath.Clamp(5, 0, 3));
			Assert.Equal(0.0, ImageMath.Clamp(-1.0, 0.0, 3.0));
			Assert.Equal(1.5f, ImageMath.Clamp(1.5f, 0.0f, 3.0f));
			Assert.Equal(255, ImageMath.ClampToByte(300));
			Assert.Equal(0, ImageMath.ClampToByte(-5.0f));
			// 254.9 expects 254, so the fraction is expected to be cut off rather than rounded.
			Assert.Equal(254, ImageMath.ClampToByte(254.9));
		}

		[Fact]
		public void LerpExtrapolatesPastOne()
		{
			Assert.Equal(25.0f, ImageMath.Lerp(10.0f, 20.0f, 1.5f));
			Assert.Equal(new PointF(4, 8), ImageMath.Lerp(new PointF(0, 0), new PointF(2, 4), 2.0f));
		}

		[Fact]
		public void IsCloseToLine()
		{
			PointF pt1 = new PointF(10, 10);
			PointF pt2 = new PointF(0, 20);
			// Both ends lie on the line x + y = 20. (6, 15) is about 0.71 from it, inside the
			// tolerance of 1. (-3, 23) is on that line but past pt2 and 4.24 from it, so it fails
			// and only the segment counts.
			Assert.True(ImageMath.IsCloseToLine(new PointF(6, 15), pt1, pt2, 1.0f));
			Assert.False(ImageMath.IsCloseToLine(new PointF(0, 0), pt1, pt2, 1.0f));
			Assert.False(ImageMath.IsCloseToLine(new PointF(-3, 23), pt1, pt2, 1.0f));
			// With both ends equal, the segment is a single point: (10.5, 9.5) is 0.71 from it and
			// (12, 10) is 2 from it.
			Assert.True(ImageMath.IsCloseToLine(new PointF(10.5f, 9.5f), pt1, pt1, 1.0f));
			Assert.False(ImageMath.IsCloseToLine(new PointF(12, 10), pt1, pt1, 1.0f));
		}

		[Fact]
		public void DistanceAndAngles()
		{
			Assert.Equal(5.0f, ImageMath.Distance(new PointF(1, 1), new PointF(4, 5)));
			Assert.Equal(180.0f, ImageMath.RadiansToDegress((float)Math.PI), 3);
			Assert.Equal((float)Math.PI / 2, ImageMath.DegressToRadians(90.0f), 5);
		}
	}

	public class BoundingRectangleTests
	{
		[Fact]
		public void BoundsOfPoints()
		{
			BoundingRectangle br = new BoundingRectangle();
			Assert.Equal(Rectangle.Empty, br.Bounds);
			br.Add(new Point(3, 4));
			Assert.Equal(new Rectangle(3, 4, 0, 0), br.Bounds);
			br.Add(new Point(-1, 9));
			// Adding (-1, 9) to (3, 4) moves the left edge to -1 and the bottom to 9, giving a
			// width of 3 − (−1) = 4 and a height of 9 − 4 = 5.
			Assert.Equal(new Rectangle(-1, 4, 4, 5), br.Bounds);
		}
	}

	public class SurfaceBitmapTests
	{
		[Fact]
		public void DisposesBitmapOnlyWhenTold()
		{
			Bitmap bmpKept = new Bitmap(2, 2);
			new SurfaceBitmap(bmpKept, false).Dispose();
			Assert.Equal(2, bmpKept.Width);

			Bitmap bmpFreed = new Bitmap(2, 2);
			new SurfaceBitmap(bmpFreed, true).Dispose();
			// GDI+ shows that a bitmap has been disposed by throwing ArgumentException from its
			// properties.
			Assert.Throws<ArgumentException>(() => bmpFreed.Width);

			// A wrapper dropped without Dispose leaves its bitmap to the caller who still uses it.
			Func<Bitmap> fnDrop = () => new SurfaceBitmap(new Bitmap(2, 2), true).Bitmap;
			Bitmap bmpUsed = fnDrop();
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Assert.Equal(2, bmpUsed.Width);
		}
	}
}
