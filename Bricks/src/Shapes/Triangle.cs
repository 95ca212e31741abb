using System;

namespace Bricks.Shapes {
	/// <summary>
	/// Provides the properties and methods for triangles.
	/// </summary>
	public class Triangle {
		/// <summary>
		/// Returns the slope given the base and height values.
		/// </summary>
		/// <param name="Base">
		/// The base
		/// </param>
		/// <param name="Height">
		/// The height
		/// </param>
		public static double GetSlope(double Base, double Height) {
			// Returns the hypotenuse of a right triangle with legs Base and Height. For example, 3
			// and 4 give 5.
			return System.Math.Sqrt(System.Math.Pow(Base, 2) + System.Math.Pow(Height, 2));
		}
		/// <summary>
		/// Returns the area given the base and height values.
		/// </summary>
		/// <param name="Base">
		/// The base
		/// </param>
		/// <param name="Height">
		/// The height
		/// </param>
		public static double GetArea(double Base, double Height) {
			// Half of base times height. For example, 3 and 4 give 6.
			return 0.5 * Base * Height;
		}
	}
}
