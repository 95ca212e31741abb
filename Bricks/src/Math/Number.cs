namespace Bricks.Math
{
	using System;

	public class Number
	{
		public static bool IsEven(int n)
		{
			// Also correct for negatives: -3 % 2 is -1, not 0.
			return n % 2 == 0;
		}

		public static bool IsPrime(int n)
		{
			if (n<2)
				return false;

			// shortcut..
			if (n!=2 && (n & 1)==0)    //is even
				return false;

			// shortcut..
			if (n!=3 && n %(3)==0)
				return false;
    
			// After 2 and 3, every prime has the form 6k±1, so only those divisors up to √n are
			// tried. 25 fails at 5, while 5 and 7 skip the loop.
			for(int test=6;test-1<=System.Math.Sqrt(n);test+=6)
			{
				if ( n %(test-1)==0)
					return false;

				if ( n %(test+1)==0)
					return false;
			}

			return true;
		}

		public static string Decimal2Fraction(int wholeNumber, int nonRepeating, int repeating)
		{
			// e.g. 1.1(6) where 1 is the whole number, 1 is the
			// non repeating value and 6 is the reapeating value

			// I am sure there is a smarter way to do this but:
			
			// repeating value + non repeating value
			string sCompounded=Convert.ToString(nonRepeating)+Convert.ToString(repeating);

			// get base divisor to scale value
			// e.g. to scale back to 1 when you have 116
			// you need a base divisor of 100 (2 zero's)
			int baseDivisor=(int)System.Math.Pow(10, sCompounded.Length);
			
			// as above except based on the non repeating value
			int baseGap=(int)System.Math.Pow(10, Convert.ToString(nonRepeating).Length);
	
			// scale up to get a number we can work with
			wholeNumber*=(baseDivisor-baseGap);

			// the maths!
			int numerator=Convert.ToInt32(sCompounded)-nonRepeating+wholeNumber;
			// For 1.1(6): "16", divisor 100, gap 10, numerator 16-1+90 = 105, giving "105/90"
			// unreduced. Leading zeros are lost, and a nonRepeating of 0 still counts as one
			// digit.
			int denominator=baseDivisor-baseGap;

			return Convert.ToString(numerator) + "/" + Convert.ToString(denominator);
				
		}

		public static string Base10ToBaseN(long number, long baseOfNumber)
		{
			string returnValue="";
			long remainder;
			bool numberIsNegative=number<0;
			// Math.Abs throws OverflowException for long.MinValue. Zero gives "0" because the loop
			// body runs once.
			number=System.Math.Abs(number);
			
			do
			{
				remainder=number % baseOfNumber;

				// Adding 7 jumps from '9' to 'A': remainder 15 becomes 48+22, which is 'F', so 255
				// in base 16 is "FF".
				if (remainder>9)
					remainder+=7;
				returnValue=Convert.ToChar(48+remainder)+returnValue;
				
				number/=baseOfNumber;
			} while (number!=0);

			if (numberIsNegative)
			{
				returnValue="-"+returnValue;
			}
			return returnValue;
		}

		public static long BaseNToBase10(string number, long baseOfNumber)
		{
			if (number.Length==0)
			{
				throw new Exceptions.BricksException();
			}

			// convert number to upper case, find out if negative
			string N=number.ToUpper();
			bool resultIsNegative;
			if (N.Substring(0,1)=="-")
			{
				resultIsNegative=true;
				// A lone "-" leaves N empty and returns 0. A leading '+' is rejected.
				N=N.Substring(1);
			}
			else
			{
				resultIsNegative=false;
			}

			// obtain char for current position and convert
			// find its numeric value, apply the number

			long powerOfBase=1;
			long returnValue=0;
			long currPos;
			char[] currChar;

			for (int pos=N.Length-1;pos>=0;pos--)
			{
				currChar=N.ToCharArray(pos,1);
				currPos=currChar[0];

				// '0' - '9'
				if (currPos>=48 && currPos<=57)
				{
					returnValue+=powerOfBase*(currPos-48);
				}
				// 'A' - 'Z'
				else if (currPos>=System.Convert.ToInt32('A') && currPos<=System.Convert.ToInt32('Z'))
				{
					// 55 is 'A' minus 10, so 'A' is 10 and 'Z' is 35. Digits are not checked
					// against the base, so the caller must keep them below it.
					returnValue+=powerOfBase*(currPos-55);
				}
				// unknown
				else
				{
					throw new Exceptions.BricksException();
				}
							
				powerOfBase*=baseOfNumber;
			}

			if (resultIsNegative)
				returnValue=-returnValue;

			return returnValue;
		}
		
	}
}
