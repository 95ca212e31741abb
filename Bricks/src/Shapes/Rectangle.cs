/*
 * Rectangle perimeter and area from width and height: 3 by 4 gives 14 and 12.
 */
namespace Bricks.Shapes
{
	public class Rectangle
	{
		public static double GetPerimeter(double width, double height)
		{
			return 2*width + 2*height;
		}
		public static double GetArea(double width, double height)
		{
			return width*height;
		}
	}
}
