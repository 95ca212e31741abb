/*
 * Cube volume is the edge cubed, so edge 2 gives 8.
 */
namespace Bricks.Shapes
{
	using System;

	//Cube
	public class Cube
	{
		public static double GetVolume(double edge)
		{
			return Math.Pow(edge,3);
		}
	}
}
