namespace Dorsaren.Domain
{
	/// <summary>
	/// The colour schemes the settings page offers; each name is the value stored in
	/// ApplicationConfiguration.ColorScheme and read by ColorScheme.
	/// </summary>
	public enum ColorSchemeColors
	{
		Green,
		Blue,
		Silver
	}
}
