namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// Handed to every render.  The filter reports how far it has got, and the caller can ask the
	/// work to stop, which a filter that supports cancel checks as it goes.
	/// </summary>
	public class ProgressIndicator
	{
		private volatile float fProgress;
		private volatile bool bCancelled;

		/// <summary>
		/// How much of the work is done, from 0.0 to 1.0, as set by the filter.
		/// </summary>
		public float Progress
		{
			get
			{
				return fProgress;
			}
			set
			{
				fProgress = value;
			}
		}

		/// <summary>
		/// True once the caller has asked the work to stop.
		/// </summary>
		public bool IsCancelled
		{
			get
			{
				return bCancelled;
			}
		}

		/// <summary>
		/// Asks the filter to stop.  This is what the Cancel button does.
		/// </summary>
		public void Cancel()
		{
			bCancelled = true;
		}
	}
}
