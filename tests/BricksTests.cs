/*
 * Unit tests for the Bricks library, one xUnit fact per area: INI round trips, logging, XML save
 * and load, text and image conversion, word checks, real and complex math, number theory and
 * bases, unit conversion, encryption and shapes. Each fact runs in its own instance, so it gets a
 * fresh temporary folder under dir from TempFolder, and that folder is deleted again on dispose.
 * Floating-point results are compared to 12 decimal places, except unit conversions, which use as
 * many places as their expected constants carry.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using Bricks;
using Bricks.Exceptions;
using Bricks.IO;
using Bricks.IO.Ini;
using Bricks.Language;
using Bricks.Math;
using Bricks.Security;
using Bricks.Shapes;
using Xunit;
using BricksMath = Bricks.Math.Math;
using Math = System.Math;

namespace Tests
{
	/// <summary>
	/// Inheriting TempFolder gives every fact its own empty folder, so the files written by one
	/// fact are never seen by another.
	/// </summary>
	public class BricksTests : TempFolder
	{
		const double Tolerance = 1e-9;

		[Fact]
		public void IniFile_LoadsSavesAndLoadsAgain()
		{
			// The input mixes comment lines, blank lines and a value that itself holds '=' and
			// '?', so the url assertion checks that only the first '=' splits key from value.
			string ini = Write("a.ini", "; comment\n\n[One]\na=1\nb=two\nurl=http://h/?x=y\n\n[Two]\n; inside\nc=3\n");
			IniFile file = new IniFile();
			file.Load(ini);
			// Saving to a second file and loading that file back means the loop below checks Save
			// as well as Load: whatever Save drops or garbles fails the second pass.
			string copy = Path.Combine(dir, "b.ini");
			file.Save(copy);
			IniFile again = new IniFile();
			again.Load(copy);
			foreach (IniFile loaded in new IniFile[] { file, again })
			{
				Assert.Equal(2, loaded.Sections.Count);
				Assert.Equal("two", loaded.Sections["One"].Keys["b"].Value);
				// Three keys, a, b and url: the comment and the blank lines in the file must not
				// turn into keys.
				Assert.Equal(3, loaded.Sections["One"].Keys.Count);
				Assert.Equal("http://h/?x=y", loaded.Sections["One"].Keys["url"].Value);
				// Sections and Keys can be indexed by name or by position, and positions follow
				// the order in the file.
				Assert.Equal("Two", loaded.Sections[1].Name);
				Assert.Equal("3", loaded.Sections["Two"].Keys[0].Value);
			}
		}

		[Fact]
		public void Log_WritesInitialTextAndTimeStamps()
		{
			string plain = Path.Combine(dir, "plain.log"), stamped = Path.Combine(dir, "stamped.log");
			// Initial text is written first, followed by a blank line and then the appended line.
			new Log(plain, false, "Start").Append("one");
			Assert.Equal("Start" + Environment.NewLine + Environment.NewLine + "one" + Environment.NewLine, File.ReadAllText(plain));
			// A second Log on the same path without initial text must leave only "two" in the
			// file, so making a Log starts the file afresh rather than adding to it.
			new Log(plain, false).Append("two");
			Assert.Equal("two" + Environment.NewLine, File.ReadAllText(plain));

			new Log(stamped, true).Append("three");
			string line = File.ReadAllLines(stamped)[0];
			Assert.EndsWith(" - three", line);
			// DateTime.Parse throws if the part before " - three" is not a date and time, which
			// fails the test.
			DateTime.Parse(line.Substring(0, line.Length - " - three".Length));
		}

		public class Sample
		{
			public string Name;
			public int Count;
		}

		[Fact]
		public void XmlFileParser_SavesAndLoads()
		{
			string xml = Path.Combine(dir, "s.xml");
			Sample sample = new Sample();
			// The '&' must survive the save and load, so the XML writer has to escape it and the
			// reader has to undo that.
			sample.Name = "a & b";
			sample.Count = 7;
			XmlFileParser.Save(sample, typeof(Sample), xml);
			Sample loaded = (Sample)XmlFileParser.Load(typeof(Sample), xml);
			Assert.Equal("a & b", loaded.Name);
			Assert.Equal(7, loaded.Count);
		}

		[Fact]
		public void TextConvertor_EscapesAndBreaksLines()
		{
			// Expected mapping: &, quotes, < and > become entities, é becomes &eacute;, a run of
			// three spaces becomes " &nbsp; ", and every line, the last one too, ends in "<br>\n",
			// whether it was ended by \r\n, by a lone \r or by the end of the text.
			Assert.Equal("a &amp; &quot;b&quot; &lt;c&gt; caf&eacute;<br>\nx &nbsp; y<br>\nz<br>\n",
				TextConvertor.Txt2Html("a & \"b\" <c> caf\u00e9\r\nx   y\rz"));
			Assert.Equal("", TextConvertor.Txt2Html(""));
		}

		[Fact]
		public void GraphicsConvertor_ConvertsPngToBmpAndJpg()
		{
			string png = Path.Combine(dir, "p.png");
			using (Bitmap bitmap = new Bitmap(12, 7))
				bitmap.Save(png, ImageFormat.Png);
			foreach (ImageFormat format in new ImageFormat[] { ImageFormat.Bmp, ImageFormat.Jpeg })
			{
				string output = Path.Combine(dir, format == ImageFormat.Bmp ? "p.bmp" : "p.jpg");
				// Convert picks the output format from the extension of the output path; the
				// asserts below compare format Guids and check that the size stays 12 by 7.
				GraphicsConvertor.Convert(png, output);
				using (Image image = Image.FromFile(output))
				{
					Assert.Equal(format.Guid, image.RawFormat.Guid);
					Assert.Equal(new Size(12, 7), image.Size);
				}
			}
		}

		[Fact]
		public void Language_AnagramAndSoundex()
		{
			Assert.True(Language.IsAnagram("made", "deam"));
			// "mode" has the same length but other letters, and "mad" lacks a letter, so both must
			// fail.
			Assert.False(Language.IsAnagram("made", "mode"));
			Assert.False(Language.IsAnagram("made", "mad"));
			Assert.Equal("R163", Soundex.ToSoundexCode("Robert"));
			Assert.Equal("R163", Soundex.ToSoundexCode("rupert"));
			// Standard Soundex rules: the h between s and c does not split their equal codes,
			// "Lee" is padded with zeros, and in "Pfister" the f shares P's code and so is
			// dropped.
			Assert.Equal("A261", Soundex.ToSoundexCode("Ashcraft"));
			Assert.Equal("L000", Soundex.ToSoundexCode("Lee"));
			Assert.Equal("P236", Soundex.ToSoundexCode("Pfister"));
		}

		[Fact]
		public void Math_TrigonometricAndHyperbolic()
		{
			Assert.Equal(Math.PI, BricksMath.Deg2Rad(180), 12);
			Assert.Equal(180, BricksMath.Rad2Deg(Math.PI), 12);
			Assert.Equal(1, BricksMath.Sec(0), 12);
			// cosec(π/6) = 1 / sin(π/6) = 1 / 0.5 = 2.
			Assert.Equal(2, BricksMath.Cosec(Math.PI / 6), 12);
			Assert.Equal(1, BricksMath.Cotan(Math.PI / 4), 12);
			Assert.Equal(1 / Math.Cosh(1), BricksMath.Sech(1), 12);
			Assert.Equal(1 / Math.Sinh(1), BricksMath.Cosech(1), 12);
			Assert.Equal(1 / Math.Tanh(1), BricksMath.Cotanh(1), 12);
			// The inverse hyperbolic functions are checked by round trips through System.Math's
			// forward functions; Acosech with -1 checks that the sign is kept.
			Assert.Equal(1, BricksMath.Asinh(Math.Sinh(1)), 12);
			Assert.Equal(1, BricksMath.Acosh(Math.Cosh(1)), 12);
			Assert.Equal(0.5, BricksMath.Atanh(Math.Tanh(0.5)), 12);
			Assert.Equal(1, BricksMath.Asech(1 / Math.Cosh(1)), 12);
			Assert.Equal(-1, BricksMath.Acosech(-1 / Math.Sinh(1)), 12);
			Assert.Equal(1, BricksMath.ACotanh(1 / Math.Tanh(1)), 12);
			// From (1,1) to (4,5): dx = 3, dy = 4, so √(9 + 16) = 5.
			Assert.Equal(5, BricksMath.GetPointDistance2D(1, 1, 4, 5), 12);
			Assert.Equal(120, BricksMath.Factorial(5));
			Assert.Equal(1, BricksMath.Factorial(0));
		}

		[Fact]
		public void Math_InverseSecantCosecantCotangent()
		{
			Assert.Equal(Math.PI / 3, BricksMath.Asec(2), 12);
			// Asec(-2) = acos(-1/2) = 2π/3, and Acosec(-2) = -π/6: the expected results lie in [0,
			// π] and [-π/2, π/2].
			Assert.Equal(2 * Math.PI / 3, BricksMath.Asec(-2), 12);
			Assert.Equal(Math.PI / 6, BricksMath.Acosec(2), 12);
			Assert.Equal(-Math.PI / 6, BricksMath.Acosec(-2), 12);
			Assert.Equal(Math.PI / 4, BricksMath.Acotan(1), 12);
			// At 0, where 1/x would divide by zero, the expected result is π/2.
			Assert.Equal(Math.PI / 2, BricksMath.Acotan(0), 12);
		}

		/// <summary>
		/// Compares real and imaginary parts apart, each to 12 places.
		/// </summary>
		static void AssertComplex(double real, double imaginary, Complex c)
		{
			Assert.Equal(real, c.Real, 12);
			Assert.Equal(imaginary, c.Imaginary, 12);
		}

		[Fact]
		public void Complex_OperatorsAndFunctions()
		{
			Complex a = new Complex(1, 2), b = new Complex(3, -1);
			AssertComplex(4, 1, a + b);
			AssertComplex(-2, 3, a - b);
			// (1+2i)(3-i) = 3 - i + 6i - 2i² = 5 + 5i.
			AssertComplex(5, 5, a * b);
			// (1+2i)/(3-i) = (1+2i)(3+i)/10 = (1 + 7i)/10 = 0.1 + 0.7i.
			AssertComplex(0.1, 0.7, a / b);
			AssertComplex(-1, 0, Complex.Exp(new Complex(0, Math.PI)));
			AssertComplex(1, 0, Complex.Sin(new Complex(Math.PI / 2, 0)));
			AssertComplex(0, Math.Sinh(1), Complex.Sin(new Complex(0, 1)));
			AssertComplex(Math.Cosh(1), 0, Complex.Cos(new Complex(0, 1)));
			Assert.Equal(5, Complex.Magnitude(new Complex(3, -4)), 12);
			// Log uses the principal angle: -1 gives iπ, and -1-i gives ln√2 with angle -3π/4, not
			// 5π/4.
			AssertComplex(0, Math.PI, Complex.Log(new Complex(-1, 0)));
			AssertComplex(0, Math.PI / 2, Complex.Log(new Complex(0, 1)));
			AssertComplex(Math.Log(Math.Sqrt(2)), -3 * Math.PI / 4, Complex.Log(new Complex(-1, -1)));
			// i² = -1 and 2³ = 8: powers with a real exponent land back on plain values.
			AssertComplex(-1, 0, Complex.Pow(new Complex(0, 1), new Complex(2, 0)));
			AssertComplex(8, 0, Complex.Pow(new Complex(2, 0), new Complex(3, 0)));
		}

		[Fact]
		public void Number_EvenPrimeAndFraction()
		{
			Assert.True(Number.IsEven(4));
			// Negative input is allowed, and -3 is odd.
			Assert.False(Number.IsEven(-3));
			// 0 and 1 are not prime, and 25, 49 and 91 = 7×13 have no factor below 5, so a check
			// must go on past 3 to reject them; the message names the number that fails.
			foreach (int n in new int[] { 0, 1, 25, 49, 91 })
				Assert.False(Number.IsPrime(n), n.ToString());
			foreach (int n in new int[] { 2, 3, 5, 97 })
				Assert.True(Number.IsPrime(n), n.ToString());
			// 1.1(6) = 1.1666... = 105/90
			Assert.Equal("105/90", Number.Decimal2Fraction(1, 1, 6));
		}

		[Fact]
		public void Number_BaseConversions()
		{
			Assert.Equal("FF", Number.Base10ToBaseN(255, 16));
			// Digits above 9 are upper-case letters, a negative number keeps a leading '-', and
			// zero gives "0", not an empty string.
			Assert.Equal("-1010", Number.Base10ToBaseN(-10, 2));
			Assert.Equal("0", Number.Base10ToBaseN(0, 8));
			// Parsing takes lower-case digits too, and Z, the highest digit in base 36, is 35.
			Assert.Equal(255, Number.BaseNToBase10("ff", 16));
			Assert.Equal(-10, Number.BaseNToBase10("-1010", 2));
			Assert.Equal(35, Number.BaseNToBase10("Z", 36));
			// Both an empty string and a character that is no digit throw BricksException.
			Assert.Throws<BricksException>(() => Number.BaseNToBase10("", 10));
			Assert.Throws<BricksException>(() => Number.BaseNToBase10("1$", 10));
		}

		[Fact]
		public void Units_ConvertEachKind()
		{
			Assert.Equal(1609.344, Units.ConvertMeasureUnits(1, Units.LengthUnits.miles, Units.LengthUnits.metres), 3);
			Assert.Equal(4046.856, Units.ConvertMeasureUnits(1, Units.AreaUnits.acres, Units.AreaUnits.squaremetres), 3);
			// 2 lb × 0.45359237 kg/lb = 0.90718474 kg, which rounds to 0.907185.
			Assert.Equal(0.907185, Units.ConvertMeasureUnits(2, Units.MassUnits.pounds, Units.MassUnits.kilograms), 6);
			Assert.Equal(3.785412, Units.ConvertMeasureUnits(1, Units.VolumeUnits.gallonsliquidUS, Units.VolumeUnits.litres), 6);
			// Temperature has an offset as well as a factor: 100 × 9/5 + 32 = 212. Converting a
			// unit to itself gives the input back.
			Assert.Equal(212, Units.ConvertMeasureUnits(100, Units.TemperatureUnits.degreesCelsius, Units.TemperatureUnits.degreesFahrenheit), 12);
			Assert.Equal(100, Units.ConvertMeasureUnits(212, Units.TemperatureUnits.degreesFahrenheit, Units.TemperatureUnits.degreesCelsius), 12);
			Assert.Equal(-40, Units.ConvertMeasureUnits(-40, Units.TemperatureUnits.degreesCelsius, Units.TemperatureUnits.degreesCelsius), 12);
		}

		[Fact]
		public void Cryptography_RoundTripsOnlyWithItsPassword()
		{
			string text = "The quick brown fox", encrypted = Cryptography.Encrypt(text, "secret");
			Assert.NotEqual(text, encrypted);
			Assert.Equal(text, Cryptography.Decrypt(encrypted, "secret"));
			// A wrong password may throw CryptographicException or give other text; either way the
			// test passes as long as the original text is not returned.
			string wrong;
			try
			{
				wrong = Cryptography.Decrypt(encrypted, "other");
			}
			catch (CryptographicException)
			{
				wrong = null;
			}
			Assert.NotEqual(text, wrong);

			// Non-ASCII text and password must round-trip.
			string accented = "na\u00efve caf\u00e9";
			Assert.Equal(accented, Cryptography.Decrypt(Cryptography.Encrypt(accented, "p\u00e4ss"), "p\u00e4ss"));
			// Passwords that differ only in one non-ASCII letter must give different ciphertexts.
			Assert.NotEqual(Cryptography.Encrypt(text, "p\u00e4ss"), Cryptography.Encrypt(text, "p\u00f6ss"));
		}

		[Fact]
		public void Shapes_AreasVolumesAndPerimeters()
		{
			Assert.Equal(4 * Math.PI, Circle.GetAreaFromRadius(2), 12);
			// A circumference of 2π gives r = 1, so the area is π.
			Assert.Equal(Math.PI, Circle.GetAreaFromCircumference(2 * Math.PI), 12);
			Assert.Equal(2 * Math.PI, Circle.GetCircumferenceFromRadius(1), 12);
			Assert.Equal(2 * Math.PI, Circle.GetCircumferenceFromArea(Math.PI), 12);
			Assert.Equal(2, Circle.GetRadiusFromArea(4 * Math.PI), 12);
			Assert.Equal(1, Circle.GetRadiusFromCircumference(2 * Math.PI), 12);
			// π r² h / 3 = π · 1 · 3 / 3 = π.
			Assert.Equal(Math.PI, Cone.GetVolume(1, 3), 12);
			Assert.Equal(8, Cube.GetVolume(2), 12);
			Assert.Equal(2 * Math.PI, Cylinder.GetVolume(1, 2), 12);
			// 72 = 6² × 2, and the pyramid with the same arguments is a third of it, 24.
			Assert.Equal(72, Prism.GetVolume(6, 2), 12);
			Assert.Equal(24, Pyramid.GetVolume(6, 2), 12);
			// Named in full because System.Drawing, also imported, has its own Rectangle.
			Assert.Equal(10, Bricks.Shapes.Rectangle.GetPerimeter(2, 3), 12);
			Assert.Equal(6, Bricks.Shapes.Rectangle.GetArea(2, 3), 12);
			Assert.Equal(4 * Math.PI / 3, Sphere.GetVolumeFromRadius(1), 12);
			Assert.Equal(9, Square.GetAreaFromSide(3), 12);
			Assert.Equal(12, Square.GetPerimeterFromSide(3), 12);
			Assert.Equal(3, Square.GetSideFromPerimeter(12), 12);
			Assert.Equal(3, Square.GetSideFromArea(9), 12);
			// With sides 3 and 4, GetSlope gives √(9 + 16) = 5, and the area is 3 · 4 / 2 = 6.
			Assert.Equal(5, Triangle.GetSlope(3, 4), 12);
			Assert.Equal(6, Triangle.GetArea(3, 4), 12);
		}

		[Fact]
		public void Circle_CollidesWhenTouchingNotWhenApart()
		{
			Circle a = new Circle(), b = new Circle();
			a.Radius = 1;
			b.Radius = 2;
			b.CentreX = 3;
			// a stays at the origin, so the centres are 3 apart and the radii add up to 3:
			// touching counts as a collision.
			Assert.True(a.CollidesWith(b));
			b.CentreY = 0.5;
			// Now the distance is √(9 + 0.25) ≈ 3.04, which is more than 3, so there is no
			// collision.
			Assert.False(a.CollidesWith(b));
		}
	}
}
