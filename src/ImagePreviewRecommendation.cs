namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// The default filter recommendation is WholeImage. None also implies a full refresh.
	/// </summary>
	public enum ImagePreviewRecommendation
	{
		/// <summary>
		/// You always get good results if you refresh the whole screen.  But it's
		/// generally slow.
		/// </summary>
		None = 0,

		/// <summary>
		/// This tells the callling system that you need to refresh the whole image.  It's
		/// the most accurate but the slowest option.
		/// </summary>
		WholeImage = 1,

		/// <summary>
		/// You need to know exactly what pixels are changed by your filter for this to
		/// work.  There are a couple of APIs for this so that any receiver can know
		/// that it needs to update.  The UpdatePoint method provides enough information
		/// for us to update an unscaled image.  You need to call UpdatePointEx if you
		/// might be getting cascaded into other filters.
		/// </summary>
		Pixel = 2,
	}
}
