namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// The base class for the settings of a filter.  A filter that uses properties derives its
	/// own settings from this class and returns them from CreateProperties.
	/// </summary>
	public abstract class FilterProperties
	{
	}
}
