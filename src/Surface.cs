using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// Gives a filter access to the pixels of one image as 32-bit ARGB values, in the form of
	/// Color.ToArgb.  The pixels are copied out of the bitmap when the surface is opened, and
	/// copied back when it is disposed only if it was opened with AllowWrites, so writes to a
	/// read-only surface never reach the image.
	/// </summary>
	public class Surface: IDisposable
	{
		/// <summary>
		/// Indicates how big the surface is.
		/// </summary>
		public Size Size
		{
			get
			{
				return szSurface;
			}
		}

		/// <summary>
		/// Returns the 32-bit ARGB value of the pixel at X, Y.
		/// </summary>
		public int GetPixel(int X, int Y)
		{
			return nPixels[Y * szSurface.Width + X];
		}

		/// <summary>
		/// Sets the pixel at X, Y to a 32-bit ARGB value.
		/// </summary>
		public void SetPixel(int X, int Y, int Argb)
		{
			nPixels[Y * szSurface.Width + X] = Argb;
		}

		#region Implementation Details
		private Bitmap bmp = null;
		private bool bAllowWrites;
		private Size szSurface;
		private int[] nPixels;
		public Surface
		(
			Bitmap Target,
			bool AllowWrites
		)
		{
			bmp = Target;
			bAllowWrites = AllowWrites;
			szSurface = Target.Size;
			nPixels = new int[szSurface.Width * szSurface.Height];
			CopyPixels(ImageLockMode.ReadOnly);
		}
		/// <summary>
		/// Closes the surface, writing its pixels into the bitmap if it allows writes.  A second
		/// call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (bAllowWrites && bmp != null)
			{
				CopyPixels(ImageLockMode.WriteOnly);
			}

			bmp = null;
		}
		/// <summary>
		/// Copies the pixels out of the bitmap for ReadOnly and into it for WriteOnly, a row at a
		/// time since a row of the locked bits may be longer than the image is wide.
		/// </summary>
		private void CopyPixels(ImageLockMode Mode)
		{
			BitmapData bdBits = bmp.LockBits(new Rectangle(Point.Empty, szSurface), Mode, PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < szSurface.Height; ++y)
				{
					IntPtr pRow = new IntPtr(bdBits.Scan0.ToInt64() + (long)y * bdBits.Stride);
					if (Mode == ImageLockMode.ReadOnly)
					{
						Marshal.Copy(pRow, nPixels, y * szSurface.Width, szSurface.Width);
					}
					else
					{
						Marshal.Copy(nPixels, y * szSurface.Width, pRow, szSurface.Width);
					}
				}
			}
			finally
			{
				bmp.UnlockBits(bdBits);
			}
		}
		#endregion
	}
}
