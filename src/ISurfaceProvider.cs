using System.Drawing;

namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// This interface lets people provide images.  You can use the ReleaseForRead method
	/// if the source object allocated temporary storage that could be released, but can
	/// also be recalculated if the object is restored.
	/// 
	/// This is fuzzy w.r.t. threading semantics.  All creation methods and the ReleaseForRead
	/// method can be called by multiple threads, but they are not called during a render
	/// cycle (a read surface being open.)  It's up to you to ensure thread safety semantics when
	/// creating read surfaces.
	/// </summary>
	public interface ISurfaceProvider
	{
		/// <summary>
		/// Indicates how big the image is.
		/// </summary>
		Size SurfaceSize
		{
			// Creation methods may run on several threads but are not called while a read surface
			// is open, so providers must make surface creation thread-safe themselves.
			get;
		}

		/// <summary>
		/// Resolution of the image along the horizontal axis.
		/// </summary>
		float HorizontalResolution
		{
			get;
		}

		/// <summary>
		/// Resolution of the image along the vertical axis.
		/// </summary>
		float VerticalResolution
		{
			get;
		}

		/// <summary>
		/// Obtains a surface that allows read-only access to the surface contents.  Optionally a sub-type can also
		/// return a surface that allows write access to the underlying data.  This is useful if you are writing
		/// data that doesn't affect the original bits (for instance an Effects.InvertEffect).  The AllowWrites
		/// flag is only a hint.  If writes are unlikely or uncertain then the filter will use a separate write buffer.
		/// </summary>
		Surface CreateReadSurface(bool AllowWrites);

		/// <summary>
		/// This method creates a new surface that can represent the size TargetSize, with
		/// the dots per inch associated with DpiX and DpiY.  DpiY is ignored if it it 0.0f.
		/// This method can be called from multiple threads, but the surface returned is
		/// intended to be used from one thread.
		/// </summary>
		Surface CreateWriteSurface(Size TargetSize, float DpiX, float DpiY);

		/// <summary>
		/// Obtains a surface that allows write access to the underlying image contents.  This
		/// surface should be initialized by floor-copying from the supplied Model object.  This
		/// method can be called from multiple threads, but the surface returned is intended to
		/// be used from one thread.
		/// </summary>
		Surface CreateWriteSurface(Surface Model);

		/// <summary>
		/// Used to create a GDI+ graphics device to write output onto.  This lets the filter
		/// produce output some other way other than direct fiddling with bits.  This is more
		/// work than the other CreateWrite methods, so you should use them instead if that's
		/// possible.  This method can be called from multiple threads, but the surface
		/// returned is intended to be used from one thread.
		/// </summary>
		SurfaceGraphics CreateGraphics(Size TargetSize, float DpiX, float DpiY);

		/// <summary>
		/// Used to create a GDI+ graphics device to write output onto.  This lets the filter
		/// produce output some other way other than direct bit fiddling.  This is more
		/// work than the other CreateWrite methods you should use them instead if that's
		/// possible.  The surface provided by this call is initially unmodified.  This
		/// method can be called from multiple threads, but the surface returned is
		/// intended to be used from one thread.  It mostly exists to provide a convience
		/// wrapper for graphics
		/// </summary>
		SurfaceGraphics CreateGraphics(Surface Model);

		/// <summary>
		/// Used to create a GDI+ graphics device to write output onto.  This lets the filter
		/// produce output some other way other than direct bit fiddling.  This is more
		/// work than the other CreateWrite methods you should use them instead if that's
		/// possible.  The surface provided by this call starts with the unmodified contents
		/// of what's in the image so far or is blank for image sources that are read-only.
		/// This method mostly exists for convenience.  If the source cannot be written to
		/// (a read-only source) then this version of CreateGraphics will simulate an
		/// immutable image. This method can be called from multiple threads, but the surface
		/// returned is intended to be used from one thread.
		/// </summary>
		SurfaceGraphics CreateGraphics();

		/// <summary>
		/// Allows you to seize a copy of the GDI+ Bitmap object that this provider uses to
		/// provide a surface.  This should only be used in cases where it absolutely must.
		/// This method can be called from multiple threads, but the bitmap returned is
		/// intended to be used from one thread.
		/// </summary>
		SurfaceBitmap OpenBitmap();

		/// <summary>
		/// Obtains a copy of the surface contents assuming the implementation supports it.
		/// </summary>
		byte[] CopyData();

		/// <summary>
		/// This method is advisory.  You can call it or not.  Calling it may help produce
		/// a smaller memory footprint if it's safe to free memory based on regenerating
		/// the contents of the data.
		/// </summary>
		ISurfaceProvider ReleaseForRead();
	}
}
