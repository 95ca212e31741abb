using System;

namespace Bricks.Math {
	/// <summary>
	/// Provides methods for conversions.
	/// </summary>
	public class Units {
		/// <summary>
		/// Denotes an area unit.
		/// </summary>
		public enum AreaUnits {
			/// <summary>
			/// Barn.
			/// </summary>
			barns,
			/// <summary>
			/// Circular mil.
			/// </summary>
			circularmils,
			/// <summary>
			/// Circular inch.
			/// </summary>
			circularinches,
			/// <summary>
			/// Square millimetre.
			/// </summary>
			squaremm,
			/// <summary>
			/// Square inch.
			/// </summary>
			squareinches,
			/// <summary>
			/// Square centimetre.
			/// </summary>
			squarecm,
			/// <summary>
			/// Square foot.
			/// </summary>
			squarefeet,
			/// <summary>
			/// Square metre.
			/// </summary>
			squaremetres,
			/// <summary>
			/// Square yard.
			/// </summary>
			squareyards,
			/// <summary>
			/// Are (square decametre).
			/// </summary>
			ares,
			/// <summary>
			/// Acre.
			/// </summary>
			acres,
			/// <summary>
			/// Hectare (square hectometre).
			/// </summary>
			hectares,
			/// <summary>
			/// Square mile.
			/// </summary>
			squaremiles,
			/// <summary>
			/// Square kilometres.
			/// </summary>
			squarekm,
			/// <summary>
			/// Square US survey foot.
			/// </summary>
			sqUSsurveyfeet,
			/// <summary>
			/// US township.
			/// </summary>
			UStownships,
			/// <summary>
			/// Square of timber (100 square feet).
			/// </summary>
			squaresoftimber,
		}
		/// <summary>
		/// Denotes a length unit.
		/// </summary>
		public enum LengthUnits {
			/// <summary>
			/// Inch.
			/// </summary>
			inches,
			/// <summary>
			/// Ångström.
			/// </summary>
			angstroms,
			/// <summary>
			/// Foot.
			/// </summary>
			feet,
			/// <summary>
			/// Nanometre.
			/// </summary>
			nanometres,
			/// <summary>
			/// Yard.
			/// </summary>
			yards,
			/// <summary>
			/// Micrometre.
			/// </summary>
			micrometres,
			/// <summary>
			/// Chain.
			/// </summary>
			chains,
			/// <summary>
			/// Millimetre.
			/// </summary>
			millimetres,
			/// <summary>
			/// Furlong.
			/// </summary>
			furlongs,
			/// <summary>
			/// Centimetre.
			/// </summary>
			centimetres,
			/// <summary>
			/// Mile.
			/// </summary>
			miles,
			/// <summary>
			/// Metre.
			/// </summary>
			metres,
			/// <summary>
			/// Fathom.
			/// </summary>
			fathoms,
			/// <summary>
			/// Kilometre.
			/// </summary>
			kilometres,
			/// <summary>
			/// Nautical mile.
			/// </summary>
			nauticalmiles,
			/// <summary>
			/// Light-year.
			/// </summary>
			lightyears,
			/// <summary>
			/// Astronomical unit.
			/// </summary>
			astrounits,
			/// <summary>
			/// Foot (US survey).
			/// </summary>
			USsurveyfeet,
			/// <summary>
			/// Parsec.
			/// </summary>
			parsecs,
		}
		/// <summary>
		/// Denotes a mass unit.
		/// </summary>
		public enum MassUnits {
			/// <summary>
			/// Troy ounce.
			/// </summary>
			troyounces,
			/// <summary>
			/// Carat (metric).
			/// </summary>
			caratsmetric,
			/// <summary>
			/// Microgram.
			/// </summary>
			micrograms,
			/// <summary>
			/// Grain.
			/// </summary>
			grains,
			/// <summary>
			/// Milligram.
			/// </summary>
			milligrams,
			/// <summary>
			/// Avoirdupois ounce.
			/// </summary>
			ouncesavoir,
			/// <summary>
			/// Gram (gramme).
			/// </summary>
			grams,
			/// <summary>
			/// Avoirdupois pound.
			/// </summary>
			pounds,
			/// <summary>
			/// Kilogram.
			/// </summary>
			kilograms,
			/// <summary>
			/// Stone.
			/// </summary>
			stones,
			/// <summary>
			/// Tonne (metric ton).
			/// </summary>
			tonnes,
			/// <summary>
			/// Hundredweight.
			/// </summary>
			hundredweights,
			/// <summary>
			/// Ton (UK).
			/// </summary>
			tonslongUK,
			/// <summary>
			/// Ton (US).
			/// </summary>
			tonsshortUS,
			/// <summary>
			/// Newton.
			/// </summary>
			newtons,
			/// <summary>
			/// Slug.
			/// </summary>
			slugs,
			/// <summary>
			/// Kilonewton.
			/// </summary>
			kilonewtons,
		}
		/// <summary>
		/// Denotes a temperate unit.
		/// </summary>
		public enum TemperatureUnits {
			/// <summary>
			/// Degree Celsius.
			/// </summary>
			degreesCelsius,
			/// <summary>
			/// Degrees Fahrenheit.
			/// </summary>
			degreesFahrenheit,
		}
		/// <summary>
		/// Denotes a volume unit.
		/// </summary>
		public enum VolumeUnits {
			/// <summary>
			/// Millilitre.
			/// </summary>
			millilitres,
			/// <summary>
			/// Cubic inch.
			/// </summary>
			cubicinches,
			/// <summary>
			/// Centilitre.
			/// </summary>
			centilitres,
			/// <summary>
			/// Cubic foot.
			/// </summary>
			cubicfeet,
			/// <summary>
			/// Decilitre.
			/// </summary>
			decilitres,
			/// <summary>
			/// Cubic yard.
			/// </summary>
			cubicyards,
			/// <summary>
			/// Litre.
			/// </summary>
			litres,
			/// <summary>
			/// Cubic metre.
			/// </summary>
			cubicmetres,
			/// <summary>
			/// Fluid ounce (UK).
			/// </summary>
			fluidouncesUK,
			/// <summary>
			/// Fluid ounce (US).
			/// </summary>
			fluidouncesUS,
			/// <summary>
			/// Gill (UK).
			/// </summary>
			gillsUK,
			/// <summary>
			/// Pint (US liquid measure).
			/// </summary>
			pintsliquidUS,
			/// <summary>
			/// Pint (UK).
			/// </summary>
			pintsUK,
			/// <summary>
			/// Gallon (US liquid measure).
			/// </summary>
			gallonsliquidUS,
			/// <summary>
			/// Gallon (UK).
			/// </summary>
			gallonsUK,
			/// <summary>
			/// Pint (US dry measure).
			/// </summary>
			pintsdryUS,
			/// <summary>
			/// Gallon (US dry measure).
			/// </summary>
			gallonsdryUS,
			/// <summary>
			/// Barrel (oil)
			/// </summary>
			barrelsoil,
			/// <summary>
			/// Bushel (U.S.)
			/// </summary>
			bushelsdryUS,
		}
		
		/// <summary>
		/// Each table holds how many of a unit make up one base unit: the kilogram, square metre,
		/// metre or cubic metre. The array index is the enum value, so the enum order and the table
		/// must stay in step.
		/// </summary>
		private static double[] lengthFactors;
		private static double[] areaFactors;
		private static double[] volumeFactors;
		private static double[] massFactors;
		/// <summary>
		/// The newton entries give weight under standard gravity, so 1 kg counts as 9.80665 N.
		/// </summary>
		private static void InitMassFactors() {
			// The size must cover every MassUnits member; a new member without a slot throws
			// IndexOutOfRangeException on conversion.
			massFactors = new double[17];
			massFactors[(int)MassUnits.troyounces] = 32.1507466;
			massFactors[(int)MassUnits.caratsmetric] = 5000;
			massFactors[(int)MassUnits.micrograms] = 1e+9;
			massFactors[(int)MassUnits.grains] = 15432.3584;
			massFactors[(int)MassUnits.milligrams] = 1e+6;
			massFactors[(int)MassUnits.ouncesavoir] = 35.2739619;
			massFactors[(int)MassUnits.grams] = 1000;
			massFactors[(int)MassUnits.pounds] = 2.20462262;
			massFactors[(int)MassUnits.kilograms] = 1;
			massFactors[(int)MassUnits.stones] = 0.157473044;
			massFactors[(int)MassUnits.tonnes] = 0.001;
			massFactors[(int)MassUnits.hundredweights] = 0.0196841306;
			massFactors[(int)MassUnits.tonslongUK] = 0.000984206528;
			massFactors[(int)MassUnits.tonsshortUS] = 0.00110231131;
			massFactors[(int)MassUnits.newtons] = 9.80665;
			massFactors[(int)MassUnits.slugs] = 0.0685217659;
			massFactors[(int)MassUnits.kilonewtons] = 0.00980665;
		}
		private static void InitAreaFactors() {
			areaFactors = new double[17];
			areaFactors[(int)AreaUnits.barns] = 1e+28;
			areaFactors[(int)AreaUnits.circularmils] = 1.97352524e+09;
			areaFactors[(int)AreaUnits.circularinches] = 1973.52524;
			areaFactors[(int)AreaUnits.squaremm] = 1e+6;
			areaFactors[(int)AreaUnits.squareinches] = 1550.0031;
			areaFactors[(int)AreaUnits.squarecm] = 1e+4;
			areaFactors[(int)AreaUnits.squarefeet] = 10.7639104;
			areaFactors[(int)AreaUnits.squaremetres] = 1;
			areaFactors[(int)AreaUnits.squareyards] = 1.19599005;
			areaFactors[(int)AreaUnits.ares] = 0.01;
			areaFactors[(int)AreaUnits.acres] = 0.000247105381;
			areaFactors[(int)AreaUnits.hectares] = 0.0001;
			areaFactors[(int)AreaUnits.squaremiles] = 3.86102159e-07;
			areaFactors[(int)AreaUnits.squarekm] = 1e-6;
			areaFactors[(int)AreaUnits.sqUSsurveyfeet] = 10.7638674;
			areaFactors[(int)AreaUnits.UStownships] = 1.072506e-08;
			areaFactors[(int)AreaUnits.squaresoftimber] = 0.107639104;
		}
		private static void InitLengthFactors() {
			// The size must cover every LengthUnits member.
			lengthFactors = new double[19];
			lengthFactors[(int)LengthUnits.inches] = 39.3700787;
			lengthFactors[(int)LengthUnits.angstroms] = 1e+10;
			lengthFactors[(int)LengthUnits.feet] = 3.2808399;
			lengthFactors[(int)LengthUnits.nanometres] = 1e+9;
			lengthFactors[(int)LengthUnits.yards] = 1.0936133;
			lengthFactors[(int)LengthUnits.micrometres] = 1e+6;
			lengthFactors[(int)LengthUnits.chains] = 0.0497096954;
			lengthFactors[(int)LengthUnits.millimetres] = 1000;
			lengthFactors[(int)LengthUnits.furlongs] = 0.00497096954;
			lengthFactors[(int)LengthUnits.centimetres] = 100;
			lengthFactors[(int)LengthUnits.miles] = 0.000621371192;
			lengthFactors[(int)LengthUnits.metres] = 1;
			lengthFactors[(int)LengthUnits.fathoms] = 0.546806649;
			lengthFactors[(int)LengthUnits.kilometres] = 0.001;
			lengthFactors[(int)LengthUnits.nauticalmiles] = 0.000539956803;
			lengthFactors[(int)LengthUnits.lightyears] = 1.05702658e-16;
			lengthFactors[(int)LengthUnits.astrounits] = 6.68455677e-12;
			lengthFactors[(int)LengthUnits.USsurveyfeet] = 3.28083333;
			lengthFactors[(int)LengthUnits.parsecs] = 3.2407799e-17;
		}
		private static void InitVolumeFactors() {
			// The size must cover every VolumeUnits member.
			volumeFactors = new double[20];
			volumeFactors[(int)VolumeUnits.millilitres] = 1e+6;
			volumeFactors[(int)VolumeUnits.cubicinches] = 61023.7441;
			volumeFactors[(int)VolumeUnits.centilitres] = 100000;
			volumeFactors[(int)VolumeUnits.cubicfeet] = 35.3146667;
			volumeFactors[(int)VolumeUnits.decilitres] = 10000;
			volumeFactors[(int)VolumeUnits.cubicyards] = 1.30795062;
			volumeFactors[(int)VolumeUnits.litres] = 1000;
			volumeFactors[(int)VolumeUnits.cubicmetres] = 1;
			volumeFactors[(int)VolumeUnits.fluidouncesUK] = 35195.0797;
			volumeFactors[(int)VolumeUnits.fluidouncesUS] = 33814.0227;
			volumeFactors[(int)VolumeUnits.gillsUK] = 7039.01595;
			volumeFactors[(int)VolumeUnits.pintsliquidUS] = 2113.37642;
			volumeFactors[(int)VolumeUnits.pintsUK] = 1759.75399;
			volumeFactors[(int)VolumeUnits.gallonsliquidUS] = 264.172052;
			volumeFactors[(int)VolumeUnits.gallonsUK] = 219.969248;
			volumeFactors[(int)VolumeUnits.pintsdryUS] = 1816.16597;
			volumeFactors[(int)VolumeUnits.gallonsdryUS] = 227.020746;
			volumeFactors[(int)VolumeUnits.barrelsoil] = 6.28981077;
			volumeFactors[(int)VolumeUnits.bushelsdryUS] = 28.3775933;
		}
		/// <summary>
		/// The tables are built on first use. Every overload works the same way: it divides by the
		/// source factor to reach the base unit, then multiplies by the target factor. For example,
		/// 2 pounds gives 2 / 2.20462262 * 1 ≈ 0.907 kg.
		/// </summary>
		public static double ConvertMeasureUnits(double Amount, MassUnits FromUnit, MassUnits ToUnit) {
			if(massFactors==null) {
				InitMassFactors();
			}
			return Amount/massFactors[(int)FromUnit]*massFactors[(int)ToUnit];
		}
		public static double ConvertMeasureUnits(double Amount, AreaUnits FromUnit, AreaUnits ToUnit) {
			if(areaFactors==null) {
				InitAreaFactors();
			}
			// For example, 1 acre gives 1 / 0.000247105381 * 1 ≈ 4046.9 square metres.
			return Amount/areaFactors[(int)FromUnit]*areaFactors[(int)ToUnit];
		}
		public static double ConvertMeasureUnits(double Amount, LengthUnits FromUnit, LengthUnits ToUnit) {
			if(lengthFactors==null) {
				InitLengthFactors();
			}
			// For example, 1 mile gives 1 / 0.000621371192 * 1000 ≈ 1609.3 millimetres.
			return Amount/lengthFactors[(int)FromUnit]*lengthFactors[(int)ToUnit];
		}
		public static double ConvertMeasureUnits(double Amount, VolumeUnits FromUnit, VolumeUnits ToUnit) {
			if(volumeFactors==null) {
				InitVolumeFactors();
			}
			return Amount/volumeFactors[(int)FromUnit]*volumeFactors[(int)ToUnit];
		}
		/// <summary>
		/// Temperature scales have different zero points, so this overload uses formulas instead of
		/// a factor table. Equal units return Amount unchanged.
		/// </summary>
		public static double ConvertMeasureUnits(double Amount, TemperatureUnits FromUnit, TemperatureUnits ToUnit) {
			if(FromUnit==TemperatureUnits.degreesCelsius) {
				if(ToUnit==Units.TemperatureUnits.degreesFahrenheit) {
					// For example, 100 °C gives 1.8 * 100 + 32 = 212 °F.
					return (9.0/5)*Amount+32;
				} else {
					return Amount;
				}
			} else {
			if(ToUnit==TemperatureUnits.degreesCelsius) {
				// For example, 212 °F gives (212 - 32) * 5 / 9 = 100 °C.
				return (Amount-32)*5/9;
			} else {
				return Amount;
			}
			}
		}
	}
}
