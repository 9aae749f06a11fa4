namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// The numeric values are fixed per category, so they should be kept stable if they are stored
	/// or compared outside this enum.
	/// </summary>
	public enum FilterClassification
	{
		/// <summary>
		/// Puts an effect in no special category.
		/// </summary>
		None = 0,

		/// <summary>
		/// Puts an effect in the Adjustment category.
		/// </summary>
		Adjustment = 1,

		/// <summary>
		/// Puts an effect in the Artistic category.
		/// </summary>
		Artistic = 2,

		/// <summary>
		/// Puts an effect in the Distortion category.
		/// </summary>
		Distortion = 3,

		/// <summary>
		/// Puts an effect in the Noise category.
		/// </summary>
		Noise = 4,

		/// <summary>
		/// Puts an effect in the Focus category.
		/// </summary>
		Focus = 5,

		/// <summary>
		/// Puts an effect in the Surface category.
		/// </summary>
		Surface = 6,

		/// <summary>
		/// Puts an effect in the Render category.
		/// </summary>
		Render = 7,

		/// <summary>
		/// Puts an effect in the Other category.
		/// </summary>
		Other = 8,

		/// <summary>
		/// Puts an effect in the Edges category.
		/// </summary>
		Edges = 9
	}
}
