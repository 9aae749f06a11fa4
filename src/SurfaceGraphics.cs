using System;
using System.Drawing;

namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// This class holds a GDI+ graphics device that draws on the image of a provider.  It lets a
	/// filter produce its output by drawing rather than by setting pixels.
	/// </summary>
	public class SurfaceGraphics: IDisposable
	{
		/// <summary>
		/// This returns the graphics device that draws on the image.
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				return g;
			}
		}
		#region Implementation Details
		/// <summary>
		/// The graphics device is released on disposal.  The image it draws on stays with the
		/// provider.
		/// </summary>
		private Graphics g = null;
		public SurfaceGraphics
		(
			Graphics Target
		)
		{
			g = Target;
		}
		/// <summary>
		/// Releases the graphics device.  A second call does nothing.
		/// </summary>
		public void Dispose()
		{
			if (g != null)
			{
				g.Dispose();
			}

			g = null;
		}
		#endregion
	}
}
