/*
 * Accumulates points and reports the smallest axis-aligned rectangle around them, or an empty
 * rectangle before any point is added.
 */
using System;
using System.Drawing;

namespace Obvivia.Interfaces.Imaging
{
	public class BoundingRectangle
	{
		private int nXMin = Int32.MaxValue;
		private int nYMin = Int32.MaxValue;
		private int nXMax = Int32.MinValue;
		private int nYMax = Int32.MinValue;

		public void Add(Point pt)
		{
			nXMin = Math.Min(nXMin, pt.X);
			nYMin = Math.Min(nYMin, pt.Y);
			nXMax = Math.Max(nXMax, pt.X);
			nYMax = Math.Max(nYMax, pt.Y);
		}

		public Rectangle Bounds
		{
			get
			{
				if (nXMin == Int32.MaxValue)
				{
					return Rectangle.Empty;
				}
				else
				{
					// Size is max minus min, so points (2,3) and (5,9) give width 3 and height 6,
					// and a single point gives zero size.
					return new Rectangle(nXMin, nYMin, nXMax - nXMin, nYMax - nYMin);
				}
			}
		}
	}
}
