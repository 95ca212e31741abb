/*
 * Static conversions between a circle's radius, area and circumference, plus an instance overlap
 * test on centre and radius fields.
 */
namespace Bricks.Shapes
{
	using System;

	//Circle
	public class Circle
	{
		public double CentreX;
		public double CentreY;
		public double Radius;

		public static double GetAreaFromRadius(double radius)
		{
			return Math.PI*Math.Pow(radius,2);
		}

		public static double GetAreaFromCircumference(double circumference)
		{
			// A circumference of 2*pi gives radius 1 and area pi.
			return Math.Pow(circumference/2/Math.PI,2)*Math.PI;
		}

		public static double GetCircumferenceFromRadius(double radius)
		{
			return 2*Math.PI*radius;
		}

		public static double GetCircumferenceFromArea(double area)
		{
			return Math.Sqrt(area/Math.PI)*2*Math.PI;
		}

		public static double GetRadiusFromArea(double area)
		{
			return Math.Sqrt(area/Math.PI);
		}

		public static double GetRadiusFromCircumference(double circumference)
		{
			return circumference/2/Math.PI;
		}

		public bool CollidesWith(Circle c)
		{
			// Written fully qualified because plain Math resolves to System.Math here. Touching
			// counts: centres 5 apart with radii 2 and 3 return true.
			return Bricks.Math.Math.GetPointDistance2D(this.CentreX,this.CentreY,c.CentreX,c.CentreY) <= this.Radius+c.Radius;
		}
	}
}
