/*
 * Runs two small filters through ImageFilter's Render overloads on bitmaps, a metafile, progress
 * and cancel, and tests BitmapImageSource directly. InvertFilter works on pixels through surfaces,
 * RedFilter draws through CreateGraphics, and the results are compared with pixels set by
 * CreateTarget.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

namespace Obvivia.Interfaces.Imaging.Tests
{
	/// <summary>
	/// Inverts the colours, written only against ISurfaceProvider.  As an adjustment it writes
	/// through CreateReadSurface(true), otherwise into CreateWriteSurface(Model).  It reports its
	/// progress a row at a time and stops when cancelled.
	/// </summary>
	public class InvertFilter: ImageFilter
	{
		private bool bAdjustment;

		public InvertFilter(bool Adjustment = false)
		{
			bAdjustment = Adjustment;
		}

		public override string FilterName
		{
			get
			{
				return "Invert";
			}
		}

		public override void Render(ISurfaceProvider ReadSource, ISurfaceProvider WriteSource, ProgressIndicator Progress)
		{
			using (Surface sfRead = ReadSource.CreateReadSurface(bAdjustment))
			using (Surface sfWrite = bAdjustment ? sfRead : WriteSource.CreateWriteSurface(sfRead))
			{
				// Cancel is checked before each row, so a filter cancelled beforehand changes no
				// row and leaves Progress at 0.
				for (int y = 0; y < sfWrite.Size.Height && !Progress.IsCancelled; ++y)
				{
					for (int x = 0; x < sfWrite.Size.Width; ++x)
					{
						// XOR with 0x00FFFFFF turns each colour byte c into 255 − c and keeps
						// alpha: (255, 10, 20, 30) becomes (255, 245, 235, 225).
						sfWrite.SetPixel(x, y, sfWrite.GetPixel(x, y) ^ 0x00FFFFFF);
					}

					// For a height of 2, this reports 0.5 after the first row and 1.0 after the
					// last.
					Progress.Progress = (y + 1) / (float)sfWrite.Size.Height;
				}
			}
		}
	}

	/// <summary>
	/// Draws a red 20x10 image at 150 dpi through CreateGraphics.
	/// </summary>
	public class RedFilter: ImageFilter
	{
		public override string FilterName
		{
			get
			{
				return "Red";
			}
		}

		public override void Render(ISurfaceProvider ReadSource, ISurfaceProvider WriteSource, ProgressIndicator Progress)
		{
			// A DpiY of 0 takes the value of DpiX, so the test expects 150 dpi both ways.
			using (SurfaceGraphics sg = WriteSource.CreateGraphics(new Size(20, 10), 150.0f, 0.0f))
			{
				sg.Graphics.Clear(Color.Red);
			}
		}
	}

	public class ImageFilterTests
	{
		private static Bitmap CreateTarget()
		{
			Bitmap bmp = new Bitmap(3, 2, PixelFormat.Format32bppArgb);
			bmp.SetPixel(0, 0, Color.FromArgb(255, 10, 20, 30));
			bmp.SetPixel(2, 1, Color.FromArgb(128, 200, 100, 0));
			return bmp;
		}

		[Fact]
		public void RenderReturnsInvertedCopyAndLeavesTarget()
		{
			using (Bitmap bmpTarget = CreateTarget())
			using (Bitmap bmpResult = new InvertFilter().Render(bmpTarget))
			{
				Assert.Equal(bmpTarget.Size, bmpResult.Size);
				Assert.Equal(Color.FromArgb(255, 245, 235, 225), bmpResult.GetPixel(0, 0));
				Assert.Equal(Color.FromArgb(128, 55, 155, 255), bmpResult.GetPixel(2, 1));
				// The target keeps its first pixel, so Render worked on a copy.
				Assert.Equal(Color.FromArgb(255, 10, 20, 30), bmpTarget.GetPixel(0, 0));
			}
		}

		[Fact]
		public void AdjustmentChangesTarget()
		{
			using (Bitmap bmpTarget = CreateTarget())
			{
				new InvertFilter(true).Render(bmpTarget);
				Assert.Equal(Color.FromArgb(255, 245, 235, 225), bmpTarget.GetPixel(0, 0));
			}
		}

		[Fact]
		public void RenderImageCopiesMetafile()
		{
			// Nothing is drawn into the metafile, so its copy is transparent black.
			using (Bitmap bmpReference = new Bitmap(1, 1))
			using (Graphics gReference = Graphics.FromImage(bmpReference))
			{
				IntPtr hdc = gReference.GetHdc();
				using (Metafile mf = new Metafile(hdc, new Rectangle(0, 0, 4, 4), MetafileFrameUnit.Pixel))
				{
					gReference.ReleaseHdc(hdc);
					// The cast picks the Image overload. Inverting keeps alpha 0, so the
					// transparent black pixels become (0, 255, 255, 255).
					using (Bitmap bmpResult = new InvertFilter().Render((Image)mf))
					{
						Assert.Equal(new Size(4, 4), bmpResult.Size);
						Assert.Equal(Color.FromArgb(0, 255, 255, 255), bmpResult.GetPixel(1, 1));
					}
				}
			}
		}

		[Fact]
		public void CreateGraphicsMakesBitmapOfSizeAndResolution()
		{
			using (Bitmap bmpTarget = CreateTarget())
			using (Bitmap bmpResult = new RedFilter().Render(bmpTarget))
			{
				Assert.Equal(new Size(20, 10), bmpResult.Size);
				Assert.Equal(150.0f, bmpResult.HorizontalResolution);
				Assert.Equal(150.0f, bmpResult.VerticalResolution);
				Assert.Equal(Color.Red.ToArgb(), bmpResult.GetPixel(19, 9).ToArgb());
			}
		}

		[Fact]
		public void RenderUsesCallersProgressIndicator()
		{
			using (Bitmap bmpTarget = CreateTarget())
			{
				ProgressIndicator piDone = new ProgressIndicator();
				new InvertFilter().Render(bmpTarget, piDone).Dispose();
				Assert.Equal(1.0f, piDone.Progress);

				ProgressIndicator piCancelled = new ProgressIndicator();
				piCancelled.Cancel();
				using (Bitmap bmpResult = new InvertFilter().Render(bmpTarget, piCancelled))
				{
					Assert.Equal(0.0f, piCancelled.Progress);
					// The write surface starts as a copy of the read surface, so with no row
					// inverted the result equals the target.
					Assert.Equal(bmpTarget.GetPixel(0, 0), bmpResult.GetPixel(0, 0));
				}
			}
		}

		[Fact]
		public void FilterDefaults()
		{
			Bitmap bmpIcon = new InvertFilter().FilterIcon;
			Assert.Same(bmpIcon, new RedFilter().FilterIcon);
			Assert.Equal(new Size(64, 64), bmpIcon.Size);
			Assert.Equal(Color.White.ToArgb(), bmpIcon.GetPixel(63, 0).ToArgb());
			// Assert.Throws needs the exact type, so CreateProperties must throw Exception itself,
			// not a subclass of it.
			Assert.Throws<Exception>(() => new InvertFilter().CreateProperties());
		}
	}

	public class BitmapImageSourceTests
	{
		[Fact]
		public void CopyDataGivesPixelBytesRowByRow()
		{
			using (Bitmap bmp = new Bitmap(1, 2, PixelFormat.Format32bppArgb))
			{
				bmp.SetPixel(0, 0, Color.FromArgb(1, 2, 3, 4));
				bmp.SetPixel(0, 1, Color.FromArgb(5, 6, 7, 8));
				// Color.FromArgb(1, 2, 3, 4) means alpha 1, red 2, green 3 and blue 4, and these
				// are stored blue first, so that pixel gives 4, 3, 2, 1.
				Assert.Equal(new byte[] { 4, 3, 2, 1, 8, 7, 6, 5 }, new BitmapImageSource(bmp).CopyData());
			}
		}

		[Fact]
		public void OpenedAndReleasedBitmapsOutliveSource()
		{
			Bitmap bmpReleased;
			using (Bitmap bmpTarget = new Bitmap(2, 2))
			{
				using (BitmapImageSource bsTarget = new BitmapImageSource(bmpTarget))
				using (SurfaceBitmap sb = bsTarget.OpenBitmap())
				{
					// OpenBitmap wraps the source's own bitmap without owning it, so disposing the
					// wrapper and the source leaves bmpTarget usable.
					Assert.Same(bmpTarget, sb.Bitmap);
				}

				Assert.Equal(2, bmpTarget.Width);
			}

			using (BitmapImageSource bsSource = new BitmapImageSource())
			{
				bsSource.CreateWriteSurface(new Size(5, 4), 96.0f, 0.0f).Dispose();
				// The empty source made this bitmap and owns it. ReleaseBitmap hands it over, so
				// the source's Dispose leaves it alone for the using block below.
				bmpReleased = bsSource.ReleaseBitmap();
			}

			using (bmpReleased)
			{
				Assert.Equal(5, bmpReleased.Width);
			}
		}

		[Fact]
		public void ReadSurfaceWithoutWritesLeavesImage()
		{
			using (Bitmap bmp = new Bitmap(2, 2, PixelFormat.Format32bppArgb))
			{
				using (Surface sf = new BitmapImageSource(bmp).CreateReadSurface(false))
				{
					sf.SetPixel(1, 1, Color.Blue.ToArgb());
				}

				// The test expects the fresh bitmap's pixel to stay 0, because a surface opened
				// without writes never copies its pixels back.
				Assert.Equal(0, bmp.GetPixel(1, 1).ToArgb());
			}
		}
	}
}
