/*
 * Square-based pyramid volume: a third of the matching prism's volume.
 */
namespace Bricks.Shapes
{
	//Pyramid
	public class Pyramid{
		public static double GetVolume(double baseLength, double height)
		{
			return baseLength*baseLength*height/3;
		}
	}
}
