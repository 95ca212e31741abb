/*
 * Static real-valued helpers: degree and radian conversion, reciprocal and inverse trigonometric
 * functions, hyperbolic functions and their inverses built from Exp and Log, 2D point distance,
 * and a loop-based factorial. None check their domain, so out-of-range inputs come back as NaN or
 * Infinity from System.Math.
 */
namespace Bricks.Math
{
	using System;

	/// <summary>
	/// Class that defines various math functions.
	/// </summary>
	public class Math
	{
		// constants
		const double c_DegToRadFactor=0.017453292519943295;
		/// <summary>
		/// The two constants are reciprocal multipliers, so Rad2Deg(Deg2Rad(x)) returns x up to
		/// rounding.
		/// </summary>
		const double c_RadToDeg=57.29577951308232;

		// methods
		public static double Deg2Rad(double degrees)
		{
			return degrees * c_DegToRadFactor;
		}

		public static double Rad2Deg(double radians)
		{
			return radians * c_RadToDeg;
		}

		public static double Sec(double d)
		{
			return 1 / System.Math.Cos(d);
		}

		public static double Cosec(double d)
		{
			return 1 / System.Math.Sin(d);
		}

		public static double Cotan(double d)
		{
			return 1 / System.Math.Tan(d);
		}

		public static double Asec(double d)
		{
			// 2*Atan(1) is pi/2. For d=1 the division gives +Infinity, whose Atan is pi/2, so
			// Asec(1)=0. For |d|<1 the square root is NaN.
			return 2 * System.Math.Atan(1)
				- System.Math.Atan(System.Math.Sign(d) / System.Math.Sqrt(d * d - 1));
		}

		public static double Acosec(double d)
		{
			return System.Math.Atan(System.Math.Sign(d) / System.Math.Sqrt(d * d - 1));
		}     

		public static double Acotan(double d)
		{
			return 2 * System.Math.Atan(1) - System.Math.Atan(d);
		}      
       
		public static double Sech(double d)
		{
			return 2 / (System.Math.Exp(d) + System.Math.Exp(-d));
		}

		public static double Cosech(double d)
		{
			// At d=0 the denominator is zero and the result is Infinity. Cotanh below behaves the
			// same way.
			return 2 / (System.Math.Exp(d) - System.Math.Exp(-d));
		}

		public static double Cotanh(double d)
		{
			return (System.Math.Exp(d) + System.Math.Exp(-d)) / (System.Math.Exp(d) - System.Math.Exp(-d));
		}

		public static double Asinh(double d)
		{
			return System.Math.Log(d + System.Math.Sqrt(d * d + 1));
		}

		public static double Acosh(double d)
		{
			// Defined for d>=1. Below that the square root yields NaN.
			return System.Math.Log(d + System.Math.Sqrt(d * d - 1));
		}

		public static double Atanh(double d)
		{
			// For d=1 this is Log(2/0)/2, which is Infinity. Beyond |d|>1, Log of a negative gives
			// NaN.
			return System.Math.Log((1 + d) / (1 - d)) / 2;
		}

		public static double Asech(double d)
		{
			return System.Math.Log((System.Math.Sqrt(-d * d + 1) + 1) / d);
		}

		public static double Acosech(double d)
		{
			return System.Math.Log((System.Math.Sign(d) * System.Math.Sqrt(d * d + 1) + 1) / d);
		}

		public static double ACotanh(double d)
		{
			return System.Math.Log((d + 1) / (d - 1)) / 2;
		}

		/// <summary>
		/// The points (0,0) and (3,4) give sqrt(9+16)=5. Circle.CollidesWith relies on this.
		/// </summary>
		public static double GetPointDistance2D(double x1,double y1,double x2,double y2)
		{
			//First get the squares of X and Y co-orinates
			double xSquare=System.Math.Pow(x1-x2,2);
			double ySquare=System.Math.Pow(y1-y2,2);
			//Return SQRT of the sum of X and Y squares
			return System.Math.Sqrt(xSquare+ySquare);
		}

		/// <summary>
		/// Inputs of 0 or below skip the loop and return 1. Results past 20! exceed the range of
		/// long.
		/// </summary>
		public static long Factorial(long number)
		{
			long lFact=1;
			for(long i=number;i>=1;i--)
				lFact=lFact*i;
			return lFact;
		}
	}
}
