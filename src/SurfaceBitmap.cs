using System;
using System.Drawing;

namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// This class unlocks access to the underlying surface of a provider.  This is probably
	/// one of the most useful classes to use for writing filters.
	/// </summary>
	public class SurfaceBitmap: IDisposable
	{
		/// <summary>
		/// This returns the interface that allows the user to manipulate the bits of the bitmap.
		/// </summary>
		public Bitmap Bitmap
		{
			get
			{
				return bmp;
			}
		}
		#region Implementation Details
		/// <summary>
		/// The bitmap is released on disposal only when the owner passes DisposeBitmap as true.
		/// Otherwise the caller keeps ownership.
		/// </summary>
		private Bitmap bmp = null;
		private bool bDisposeBitmap;
		public SurfaceBitmap
		(
			Bitmap Target,
			bool DisposeBitmap
		)
		{
			bmp = Target;
			bDisposeBitmap = DisposeBitmap;
		}
		~SurfaceBitmap()
		{
			Dispose(false);
		}
		public void Dispose()
		{
			Dispose(true);
		}
		/// <summary>
		/// Errors from releasing the bitmap are swallowed so that disposal never throws. The
		/// finalizer path leaves the bitmap alone, as a caller may still hold it. The reference is
		/// cleared in all cases, so a second call does nothing.
		/// </summary>
		protected virtual void Dispose(bool Disposing)
		{
			try
			{
				try
				{
					if (Disposing && bDisposeBitmap && bmp != null)
					{
						bmp.Dispose();
					}
				}
				catch
				{
				}
			}
			finally
			{
				bmp = null;
			}
		}
		#endregion
	}
}
