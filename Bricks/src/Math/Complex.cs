namespace Bricks.Math
{
	using System;

	//Complex Numbers
	public class Complex
	{
		//Variables that store the Real and Imaginary parts of a Complex Number
		//Read and Write Accessors can be developed for these
		public double Real;
		public double Imaginary;

		public Complex(double real,double imaginary)
		{
			this.Real=real;
			this.Imaginary=imaginary;
		}

		//Complex Arithmetic methods and functions using C# Operator overloading
		public static Complex operator+(Complex c1,Complex c2)
		{
			return new Complex(c1.Real+(c2.Real),c1.Imaginary+(c2.Imaginary));
		}

		public static Complex operator-(Complex c1,Complex c2)
		{
			return new Complex(c1.Real-(c2.Real),c1.Imaginary-(c2.Imaginary));
		}

		public static Complex operator*(Complex c1,Complex c2)
		{
			return new Complex( (c1.Real*c2.Real)-(c1.Imaginary*c2.Imaginary),(c1.Real*(c2.Imaginary))+(c1.Imaginary*c2.Real));
		}

		public static Complex operator/(Complex c1,Complex c2)
		{
			Complex c=new Complex(c2.Real,-c2.Imaginary);
			Complex d=c1*c;
			// Written as System.Math because Math in this namespace names the Bricks.Math.Math
			// class. Multiplying by the conjugate and dividing by |c2|² gives (1+2i)/(3+4i) =
			// (11+2i)/25 = 0.44+0.08i. A zero divisor gives NaN or infinity.
			double n=System.Math.Pow(c2.Real,2)+System.Math.Pow(c2.Imaginary,2);
			return new Complex(d.Real/n,d.Imaginary/n);
		}
	
		//------------------------
		//Standard Functions
		//Exponential Function e^z
		public static Complex Exp(Complex c1)
		{
			// e^(a+bi) = e^a(cos b + i sin b).
			return new Complex(System.Math.Exp(c1.Real)*System.Math.Cos(c1.Imaginary),System.Math.Exp(c1.Real)*System.Math.Sin(c1.Imaginary));
		}
		//Sine function
		public static Complex Sin(Complex c1)
		{
			Complex ic=new Complex(0,1);
			Complex d=Exp(c1*ic);
			ic=new Complex(0,-1);
			Complex n=Exp(c1*ic);
			// Negating e^(-iz) turns the sum below into e^(iz) - e^(-iz), which is then divided by
			// 2i.
			n.Real=-n.Real;
			n.Imaginary=-n.Imaginary;
			ic=new Complex(0,2);
			return ((d+n)/ic);
		}
		//Cosine Function
		public static Complex Cos(Complex c1)
		{
			Complex ic=new Complex(0,1);
			Complex d=Exp(c1*ic);
			ic=new Complex(0,-1);
			Complex n=Exp(c1*ic);
			// cos z = (e^(iz) + e^(-iz)) / 2.
			ic=new Complex(2,0);
			return ((d+n)/ic);
		}

		//Tangent Function
		public static Complex Tan(Complex c1)
		{
			// Where Cos(c1) is zero, the division yields NaN or infinity.
			return Sin(c1)/Cos(c1);
		}

		//Magnitude of a Complex Number
		public static double Magnitude(Complex c1)
		{
			return System.Math.Sqrt(System.Math.Pow(c1.Real,2)+System.Math.Pow(c1.Imaginary,2));
		}
		//Natural Logarithm of a Complex Number

		public static Complex Log(Complex c1)
		{
			//Variables declare
			double pi,radius,x,y;
			// Log(1+i) = ln √2 + iπ/4 ≈ 0.3466 + 0.7854i.
			Complex cplxRes=new Complex(0,0);

			x=c1.Real;
			y=c1.Imaginary;

			pi = System.Math.PI;

			//Get the radius of the Complex Number
			radius = Magnitude(c1);

			//If radius of complex number is zero...Log cant be calculated and is undefined
			//But for purposes of calculation we take the answer to be zero.
			if(radius==0)
				cplxRes.Real=0;
			else
			//Else Log=Natural LOG of radius of complex number+ i(0 or pi or 2*pi or -pi ) depending on angle.
				cplxRes.Real=System.Math.Log(radius);
				//----Decide Angle----
				if((x>=0 && y==0) || (x==0 && y==0))
					cplxRes.Imaginary=0;
				else if(x==0 && y>=0)
					cplxRes.Imaginary = pi/2;
				else if(x<=0 && y==0)
					cplxRes.Imaginary = pi;
				else if (x==0 && y<=0)
					cplxRes.Imaginary = 3*pi/2;
				else
					cplxRes.Imaginary =
						((pi/2*(-x/System.Math.Abs(x)+1)) + 
						(pi*x/System.Math.Abs(x)*(-y/System.Math.Abs(y)+1))
						+x*y/System.Math.Abs(x*y)*System.Math.Atan(System.Math.Abs(y/x)));
		return cplxRes;
		}

		//Function to return Log of a given complex number to any base (base is also a Complex Number).
		public static Complex LogWithSpecialBase(Complex c1,Complex cBase)
		{
			// A base of 1 has a log of 0, so the result is NaN or infinity.
			return Log(c1)/Log(cBase);
		}

		//Function to return POWER of a complex Number (Base and Power are complex).
		public static Complex Pow(Complex c1,Complex cPower)
		{
			// Log(0) is taken as 0, so a zero base gives Exp(0) = 1 for any power.
			return Exp(cPower*Log(c1));
		}

		//Over-ridden function to print the complex number in the standard mathematical form
		public override string ToString()
		{
			System.Text.StringBuilder sb =new System.Text.StringBuilder("");
			// Negative parts print with both signs: 3-4i shows as "3 + -4i". Numbers use the
			// current culture.
			sb.AppendFormat("{0} + {1}i",Real,Imaginary);
			return sb.ToString();
		}
		//End of class
	}
}
