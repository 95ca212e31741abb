/*
 * Square-based prism volume: base side squared, times height.
 */
namespace Bricks.Shapes
{
	//Prism
	public class Prism
	{
		public static double GetVolume(double baseLength,double height)
		{

			return baseLength*baseLength*height;
		}
	}
}
