/*
 * Cone volume: a third of base area pi*r squared times height.
 */
namespace Bricks.Shapes
{
	using System;

	//Cone
	public class Cone
	{
		public static double GetVolume(double radius,double height)
		{
			return Math.PI*Math.Pow(radius,2)*height/3;
		}
	}
}
