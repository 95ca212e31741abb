namespace Bricks.IO.Ini {
	/// <summary>
	/// Encapsulates a settings key.
	/// </summary>
	public struct Key {
		/// <summary>
		/// Name of the key.
		/// </summary>
		public string Name;
		/// <summary>
		/// Value of the key.
		/// </summary>
		public string Value;
	}
}
