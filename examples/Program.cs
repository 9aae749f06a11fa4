using System;
using System.Drawing;
using System.Drawing.Imaging;
using Obvivia.Interfaces.Imaging;

namespace Effects
{
	/// <summary>
	/// Inverts the colour of every pixel, keeping its alpha.  It reads the image through a read
	/// surface and writes into a new surface that starts as a copy of it.
	/// </summary>
	public class InvertEffect: ImageFilter
	{
		public override string FilterName
		{
			get
			{
				return "Invert";
			}
		}

		public override void Render(ISurfaceProvider ReadSource, ISurfaceProvider WriteSource, ProgressIndicator Progress)
		{
			using (Surface sfRead = ReadSource.CreateReadSurface(false))
			using (Surface sfWrite = WriteSource.CreateWriteSurface(sfRead))
			{
				for (int y = 0; y < sfWrite.Size.Height; ++y)
				{
					for (int x = 0; x < sfWrite.Size.Width; ++x)
					{
						sfWrite.SetPixel(x, y, sfWrite.GetPixel(x, y) ^ 0x00FFFFFF);
					}
				}
			}
		}
	}

	/// <summary>
	/// Loads the image named by the first argument, inverts it and saves it as PNG to the second.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] Args)
		{
			if (Args.Length < 2)
			{
				Console.Error.WriteLine("usage: InvertExample.exe INPUT-IMAGE OUTPUT.png");
				return 1;
			}

			using (Image img = Image.FromFile(Args[0]))
			using (Bitmap bmp = new InvertEffect().Render(img))
			{
				bmp.Save(Args[1], ImageFormat.Png);
			}

			return 0;
		}
	}
}
