using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// Provides images from one GDI+ Bitmap.  Made on a Target, it reads and writes that bitmap
	/// and never disposes it.  Made empty, it holds no bitmap until a CreateWriteSurface or
	/// CreateGraphics call makes one, which it then owns.
	/// </summary>
	public class BitmapImageSource: ISurfaceProvider, IDisposable
	{
		#region Implementation Details
		/// <summary>
		/// The bitmap is released on disposal only when this source made it.
		/// </summary>
		private Bitmap bmp = null;
		private bool bDisposeBitmap;
		public BitmapImageSource()
		{
		}
		public BitmapImageSource
		(
			Bitmap Target
		)
		{
			bmp = Target;
		}
		/// <summary>
		/// Lets go of the image so far, freeing it if this source made it, and makes a new 32-bit
		/// ARGB bitmap of TargetSize the source's image.
		/// </summary>
		private Bitmap CreateBitmap(Size TargetSize)
		{
			Dispose();
			bmp = new Bitmap(TargetSize.Width, TargetSize.Height, PixelFormat.Format32bppArgb);
			bDisposeBitmap = true;
			return bmp;
		}
		private Bitmap CreateBitmap(Size TargetSize, float DpiX, float DpiY)
		{
			CreateBitmap(TargetSize);
			bmp.SetResolution(DpiX, DpiY == 0.0f ? DpiX : DpiY);
			return bmp;
		}
		#endregion

		public Size SurfaceSize
		{
			get
			{
				return bmp.Size;
			}
		}

		public float HorizontalResolution
		{
			get
			{
				return bmp.HorizontalResolution;
			}
		}

		public float VerticalResolution
		{
			get
			{
				return bmp.VerticalResolution;
			}
		}

		public Surface CreateReadSurface(bool AllowWrites)
		{
			return new Surface(bmp, AllowWrites);
		}

		public Surface CreateWriteSurface(Size TargetSize, float DpiX, float DpiY)
		{
			return new Surface(CreateBitmap(TargetSize, DpiX, DpiY), true);
		}

		public Surface CreateWriteSurface(Surface Model)
		{
			Surface sfWrite = new Surface(CreateBitmap(Model.Size), true);
			for (int y = 0; y < Model.Size.Height; ++y)
			{
				for (int x = 0; x < Model.Size.Width; ++x)
				{
					sfWrite.SetPixel(x, y, Model.GetPixel(x, y));
				}
			}

			return sfWrite;
		}

		public SurfaceGraphics CreateGraphics(Size TargetSize, float DpiX, float DpiY)
		{
			return new SurfaceGraphics(Graphics.FromImage(CreateBitmap(TargetSize, DpiX, DpiY)));
		}

		public SurfaceGraphics CreateGraphics(Surface Model)
		{
			// Disposing the write surface puts the copy of the Model into the new bitmap.
			using (CreateWriteSurface(Model))
			{
			}

			return CreateGraphics();
		}

		public SurfaceGraphics CreateGraphics()
		{
			return new SurfaceGraphics(Graphics.FromImage(bmp));
		}

		public SurfaceBitmap OpenBitmap()
		{
			return new SurfaceBitmap(bmp, false);
		}

		/// <summary>
		/// Returns the pixels row after row, four bytes each in the memory order of a 32-bit
		/// ARGB bitmap: blue, green, red, alpha.
		/// </summary>
		public byte[] CopyData()
		{
			using (Surface sfRead = CreateReadSurface(false))
			{
				int[] nPixels = new int[sfRead.Size.Width * sfRead.Size.Height];
				for (int y = 0; y < sfRead.Size.Height; ++y)
				{
					for (int x = 0; x < sfRead.Size.Width; ++x)
					{
						nPixels[y * sfRead.Size.Width + x] = sfRead.GetPixel(x, y);
					}
				}

				byte[] data = new byte[nPixels.Length * 4];
				Buffer.BlockCopy(nPixels, 0, data, 0, data.Length);
				return data;
			}
		}

		/// <summary>
		/// A bitmap has nothing that could be freed and made again, so this returns the source.
		/// </summary>
		public ISurfaceProvider ReleaseForRead()
		{
			return this;
		}

		/// <summary>
		/// Hands the bitmap to the caller, who then owns it, and lets go of it, so that Dispose
		/// leaves it alone.  Returns null if the source holds no bitmap.
		/// </summary>
		public Bitmap ReleaseBitmap()
		{
			Bitmap bmpResult = bmp;
			bmp = null;
			return bmpResult;
		}

		/// <summary>
		/// Frees the bitmap if this source made it.  A second call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (bDisposeBitmap && bmp != null)
			{
				bmp.Dispose();
			}

			bmp = null;
		}
	}
}
