/*
 * Converts between a square's side, area and perimeter: side 3 gives area 9 and perimeter 12. A
 * negative area returns NaN.
 */
namespace Bricks.Shapes
{
	using System;

	public class Square
	{
		public static double GetAreaFromSide(double Side)
		{
			return Math.Pow(Side,2);
		}
		public static double GetPerimeterFromSide(double Side)
		{
			return Side*4;
		}
		public static double GetSideFromPerimeter(double Perimeter)
		{
			return Perimeter/4;
		}
		public static double GetSideFromArea(double Area)
		{
			return System.Math.Sqrt(Area);
		}
	}
}
