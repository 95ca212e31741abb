namespace Bricks {
	/// <summary>
	/// Defines values for system icon sizes.
	/// </summary>
	public enum IconSize : uint {
		/// <summary>
		/// 16x16 icon size.
		/// </summary>
		Small = 0,
		/// <summary>
		/// 32x32 icon size.
		/// </summary>
		Large = 1,
	}
}
