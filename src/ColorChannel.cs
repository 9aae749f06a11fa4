namespace Obvivia.Interfaces.Imaging
{
	/// <summary>
	/// Associates a value to each channel of a 32-bit color value.
	/// </summary>
	public enum ColorChannel
	{
		/// <summary>
		/// The values form a bit mask: Blue 1, Green 2, Red 4, Alpha 8. All and RGB are the same
		/// value, 7, so they cannot be told apart, and ARGB 15 adds alpha.
		/// </summary>
		None = 0,
		All = 7,
		RGB = 7,
		ARGB = 15,
		Red = 4,
		Green = 2,
		Blue = 1,
		Alpha = 8
	} // enum ColorChannel
}
