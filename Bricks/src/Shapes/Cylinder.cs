/*
 * Cylinder volume is pi*r squared times height, so r=1, h=2 gives 2*pi.
 */
namespace Bricks.Shapes
{
	using System;

	//Cylinder
	public class Cylinder
	{
		public static double GetVolume(double radius,double height)
		{
			return Math.PI*height*Math.Pow(radius,2);
		}
	}
}
