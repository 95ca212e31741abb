/*
 * Sphere volume from radius. The 4.0 keeps 4/3 from truncating to integer 1.
 */
namespace Bricks.Shapes
{
	using System;

	//Sphere
	public class Sphere
	{
		public static double GetVolumeFromRadius(double radius)
		{
			return 4.0/3*Math.PI*Math.Pow(radius,3);
		}
	}
}
