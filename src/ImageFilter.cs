using System;
using System.Drawing;

namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// Provides the base component for all effects objects.  Most effects do not need to
	/// inherit from this class, but some of the more complex ones, or ones that need to
	/// live in the effects menu do need it.
	/// </summary>
	public abstract class ImageFilter
	{
		#region Default Properties

		/// <summary>
		/// This static field holds the default bitmap if no effect icon is supplied.
		/// </summary>
		private static Bitmap bmpDefault;

		#endregion

		#region Public Interfaces

		/// <summary>
		/// This returns the name of this filter module.
		/// </summary>
		public abstract string FilterName
		{
			get; // Read only
		}

		/// <summary>
		/// This property returns a more verbose description of the plugin than the name.
		/// </summary>
		public virtual string FilterDescription
		{
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Provides hints to the display system about how to refresh the screen
		/// in case this effect does not make sense for every pixel.  The default
		/// Is WholeImage.
		/// </summary>
		public virtual ImagePreviewRecommendation PreviewRecommendation
		{
			get
			{
				return ImagePreviewRecommendation.WholeImage;
			}
		}

		/// <summary>
		/// Returns an icon for the effect.  This is used when things are thumb nailed
		/// with the Effects list.
		/// </summary>
		public virtual Bitmap FilterIcon
		{
			get
			{
				// One shared 64x64 white bitmap is created lazily and returned to every filter
				// without an icon. Callers must not dispose it.
				if (bmpDefault == null)
				{
					bmpDefault = new Bitmap(64, 64);
					using (Graphics g = Graphics.FromImage(bmpDefault))
					{
						g.Clear(Color.White);
					}
				}

				return bmpDefault;
			}
		}

		/// <summary>
		/// This returns the classification that this plugin goes into.  The default returns
		/// all effects.  (None means none).  This goes in the category above the Effects menu.
		/// </summary>
		public virtual FilterClassification Classification
		{
			get
			{
				return FilterClassification.None;
			}
		}

		/// <summary>
		/// This can be overridden to allow the transparency control on the screen.
		/// </summary>
		public virtual bool CanMakeTransparent
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// This can be overridden to tell the display that the Frame work it should save the
		/// document before this is called.  This is set because the previewing system may
		/// adjust the current frame and you can't be sure that it won't be restored or
		/// preivew a modified frame.
		/// </summary>
		public virtual bool IsLongOperation
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Tells the framework whether it should ask for your effects properties..
		/// </summary>
		public virtual bool UsesProperties
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// This can be overridden to allow the cancel button.  The Cancel button allows
		/// you to stop some operation that would otherwise take a while.
		/// </summary>
		public virtual bool SupportsCancel
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsEmpty
		{
			get
			{
				return false;
			}
		}
		#endregion

		/// <summary>
		/// Renders an effect to a Bitmap.  If the effect is an adjustment effect then the Target image is
		/// modified.  If it is an analog effect then the Target image will be unmodified and a completely
		/// new bitmap will be returned.
		/// </summary>
		public Bitmap Render(Bitmap Target)
		{
			// Uses a fresh ProgressIndicator when the caller supplies none.
			return Render(Target, new ProgressIndicator());
		}

		/// <summary>
		/// Renders an effect to a Bitmap.  If the effect is an adjustment effect then the Target image is
		/// modified.  If it is an analog effect then the Target image will be unmodified and a completely
		/// new bitmap will be returned.
		/// </summary>
		public Bitmap Render(Bitmap Target, ProgressIndicator Progress)
		{
			// The result is taken out of the write source with ReleaseBitmap before bsSource is
			// disposed, so the returned bitmap is not released along with it.
			using (BitmapImageSource bsSource = new BitmapImageSource())
			{
				Render(new BitmapImageSource(Target), bsSource, Progress);
				return bsSource.ReleaseBitmap();
			}
		}

		/// <summary>
		/// Renders an effect to an image.  The effect is moved to an internal
		/// image that you can use.
		/// </summary>
		public Bitmap Render(Image Target)
		{
			// A non-Bitmap image is copied into a temporary Bitmap, which is disposed after the
			// render. The result returned comes from the write source, not from this copy.
			if (Target is Bitmap)
			{
				return Render((Bitmap)Target);
			}
			else
			{
				using (Bitmap bmp = new Bitmap(Target))
				{
					return Render(bmp);
				}
			}
		}

		/// <summary>
		/// The workhorse renderer for a filter.  ReadSource is where the original data should be
		/// read from.  WriteSource is where the results should be written.  This may create a new
		/// surface or it may alter a surface.
		/// </summary>
		public abstract void Render(ISurfaceProvider ReadSource, ISurfaceProvider WriteSource, ProgressIndicator Progress);

		/// <summary>
		/// This method creates some custom property options that the user can
		/// control for the image affect.  By default, this has no properties.
		/// </summary>
		public virtual FilterProperties CreateProperties()
		{
			// The default throws, so a filter that reports UsesProperties as true must override
			// this and UpdateProperties.
			throw new Exception("Properties not supported");
		}

		/// <summary>
		/// This method is called to refresh the properties after CreateProperties is
		/// called and be called.  It exists to better support settings loaded from
		/// a file so that you can reinitialize the property object from a save
		/// file.
		/// </summary>
		public virtual void UpdateProperties(FilterProperties Target)
		{
			throw new Exception("Properties not supported");
		}
	}
}
