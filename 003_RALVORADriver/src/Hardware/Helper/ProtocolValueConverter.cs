using System;
using System.Collections.Generic;
using System.Globalization;
using RALVORA.Common.Schema.ConfigurationParameters;


namespace RALVORA.Driver.Hardware.Helper
{
	/// <summary>
	/// Provides conversion functionality between the values
	/// returned by the instrument and virtual equivalents.
	/// </summary>
	internal static class ProtocolValueConverter
	{
        /// <summary>
        /// Converts a double to the nearest integer.
        /// </summary>
        public static int ConvertDoubleToInt(double value)
        {
            // Rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4; the cast throws no
            // exception but gives an unspecified result outside the int range.
            return (int)Math.Round(value);
        }

		#region To instrument

		/// <summary>
		/// Converts an integer version of a boolean into its boolean form.
		/// </summary>
		public static bool ConvertIntToBoolean(int receivedValue)
		{
		    bool convertedValue = false;

		    // Only exactly 1 maps to true; 0, 2, -1 and any other code all read as false.
		    if (1 == receivedValue)
		    {
		        convertedValue = true;
		    }

			return convertedValue;
		}

        /// <summary>
        /// Преобразование целого значения к заданному типу.
        /// </summary>
        /// <typeparam name="T">целевой тип</typeparam>
        /// <param name="value">целое значение</param>
        /// <returns>преобразованное значение</returns>
        public static T ConvertInteger<T>(int value) where T : struct, IConvertible
        {
            // Enum.ToObject accepts values with no named member, so out-of-range integers pass
            // through unchecked.
            if (typeof(T).IsEnum)
            { return (T)Enum.ToObject(typeof(T), value); }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

	    /// <summary>
	    /// Convert a remote boolean representation to an int.
	    /// </summary>
        public static int ConvertBooleanToValue(bool receivedValue)
        {
            int convertedValue;

            if (receivedValue)
            {
                convertedValue = 1;
            }
            else
            {
                convertedValue = 0;
            }

            return convertedValue;
        }

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="AutosamplerType"/> enumeration constant.
		/// </summary>
        public static AutosamplerType ConvertToAutosamplerType(bool present, int value)
		{
            var convertedValues = new Dictionary<int, AutosamplerType>
            {
                {0, AutosamplerType.CP8400},
                {1, AutosamplerType.CP8410}
            };

            var convertedValue = AutosamplerType.None;

            // An unknown code or an absent component both give None, so a present
            // autosampler reporting code 7 is indistinguishable from no autosampler.
            if (convertedValues.ContainsKey(value) && present)
            {
                convertedValue = convertedValues[value];
            }

            return convertedValue;
		}

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="InjectorType"/> enumeration constant.
		/// </summary>
        public static InjectorType ConvertToInjectorType(bool present, int value)
		{
		    var convertedValues = new Dictionary<int, InjectorType>
		    {
		        {1, InjectorType.SSL},
		        {2, InjectorType.OnColumn}
		    };

		    var convertedValue = InjectorType.None;

		    // Code 0 is not in the table, so a present injector reporting 0 comes back as
		    // None.
		    if (convertedValues.ContainsKey(value) && present)
            {
		        convertedValue = convertedValues[value];
		    }

		    return convertedValue;
		}

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="InjectorEFCType"/> enumeration constant.
		/// </summary>
        public static InjectorEFCType ConvertToInjectorEFCType(bool present, int value)
		{
		    var convertedValues = new Dictionary<int, InjectorEFCType>
		    {
		        {0, InjectorEFCType.Type21},
		        {1, InjectorEFCType.Type22},
		        {2, InjectorEFCType.Type23},
		        {3, InjectorEFCType.Type24},
		        {4, InjectorEFCType.Type25}
		    };

		    var convertedValue = InjectorEFCType.None;

		    // Code 4 is a valid entry here; anything above 4, or an absent injector, yields
		    // None.
		    if (convertedValues.ContainsKey(value) && present)
		    {
		        convertedValue = convertedValues[value];
		    }

		    return convertedValue;
		}

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="OutletPressure"/> enumeration constant.
		/// </summary>
        public static OutletPressure ConvertToOutletPressure(int value)
		{
		    var convertedValues = new Dictionary<int, OutletPressure>
		    {
		        {0, OutletPressure.Atm},
		        {1, OutletPressure.Vacuum}
		    };

		    // Unknown codes fall back to Atm, the same result as code 0.
		    var convertedValue = OutletPressure.Atm;

		    if (convertedValues.ContainsKey(value))
		    {
		        convertedValue = convertedValues[value];
		    }

		    return convertedValue;
		}

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="CarrierGasType"/> enumeration constant.
		/// </summary>
        public static CarrierGasType ConvertToCarrierGas(int value)
		{
			// Keys come from the enum's own underlying values, so the protocol codes must equal
			// the CarrierGasType numbering; renumbering the enum changes what the instrument codes
			// mean.
			var convertedValues = new Dictionary<int, CarrierGasType>
			{
				{(int)CarrierGasType.He, CarrierGasType.He},
				{(int)CarrierGasType.Ar, CarrierGasType.Ar},
				{(int)CarrierGasType.N2, CarrierGasType.N2},
				{(int)CarrierGasType.H2, CarrierGasType.H2}
			};

			// An unrecognised code silently becomes He rather than raising an error.
			var convertedValue = CarrierGasType.He;
			if (convertedValues.ContainsKey(value))
			{
				convertedValue = convertedValues[value];
			}

			return convertedValue;
		}

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="ColumnModeType"/> enumeration constant.
		/// </summary>
        public static ColumnModeType ConvertToColumnMode(int value)
		{
            var convertedValues = new Dictionary<int, ColumnModeType>
            {
                {(int)ColumnModeType.Standard, ColumnModeType.Standard},
                {(int)ColumnModeType.RapidMS, ColumnModeType.RapidMS}
            };

		    // Any code other than the two enum values is treated as Standard.
		    var convertedValue = ColumnModeType.Standard;

            if (convertedValues.ContainsKey(value))
            {
                convertedValue = convertedValues[value];
            }

            return convertedValue;
		}

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="DetectorType"/> enumeration constant.
		/// </summary>
        public static DetectorType ConvertToDetectorType(bool present, int value)
		{
		    var convertedValues = new Dictionary<int, DetectorType>
		    {
		        {0, DetectorType.FID},
		        {1, DetectorType.TCD}
		    };

		    var convertedValue = DetectorType.None;
		    // Both the presence flag and a known code are required; otherwise None is
		    // returned.
		    if (convertedValues.ContainsKey(value) && present)
            {
		        convertedValue = convertedValues[value];
		    }

		    return convertedValue;
		}

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="DetectorEFCType"/> enumeration constant.
		/// </summary>
        public static DetectorEFCType ConvertToDetectorEFCType(bool present, int value)
		{
		    var convertedValues = new Dictionary<int, DetectorEFCType>
		    {
		        {0, DetectorEFCType.Type11},
		        {1, DetectorEFCType.Type12},
		        {2, DetectorEFCType.Type13},
		        {3, DetectorEFCType.Type14},
		        {4, DetectorEFCType.Type15},
		        {5, DetectorEFCType.Type16}
		    };

		    var convertedValue = DetectorEFCType.None;

		    // Codes 0 to 5 are recognised; anything else, or an absent detector, yields
		    // None.
		    if (convertedValues.ContainsKey(value) && present)
            {
		        convertedValue = convertedValues[value];
		    }

		    return convertedValue;
		}

		/// <summary>
		/// Converts the value represented by the instrument into the
		/// <see cref="MakeupGasType"/> enumeration constant.
		/// </summary>
        public static MakeupGasType ConvertToMakeupGas(int value)
		{
		    // As with carrier gas, the protocol codes are assumed to match the MakeupGasType
		    // numbering.
		    var convertedValues = new Dictionary<int, MakeupGasType>
		    {
		        {(int)MakeupGasType.N2, MakeupGasType.N2},
		        {(int)MakeupGasType.He, MakeupGasType.He},
		        {(int)MakeupGasType.Ar, MakeupGasType.Ar}
		    };

            // Unknown makeup gas codes default to N2.
            var convertedValue = MakeupGasType.N2;
            if (convertedValues.ContainsKey(value))
            {
                convertedValue = convertedValues[value];
            }

            return convertedValue;
		}

        /// <summary>
        /// Converts the value represented by the instrument into the
        /// <see cref="PressureUnit"/> enumeration constant.
        /// </summary>
	    public static PressureUnit ConvertToPressureUnit(int value)
	    {
	        var convertedValues = new Dictionary<int, PressureUnit>
	        {
	            {0, PressureUnit.psi},
	            {1, PressureUnit.kPa},
	            {2, PressureUnit.bar}
	        };

            // Unknown codes default to psi, code 0.
            var convertedValue = PressureUnit.psi;

            if (convertedValues.ContainsKey(value))
            {
                convertedValue = convertedValues[value];
            }

	        return convertedValue;
	    }

        /// <summary>
        /// Converts the value represented by the <see cref="PressureUnit"/>
        /// enumeration constant into the instrument protocol's value equivalent. 
        /// </summary>
	    public static int ConvertFromPressureUnit(PressureUnit value)
	    {
	        // Must stay the exact inverse of the table in ConvertToPressureUnit so a value read
	        // and written back is unchanged.
	        var convertedValues = new Dictionary<PressureUnit, int>
	        {
	            {PressureUnit.psi, 0},
	            {PressureUnit.kPa, 1},
	            {PressureUnit.bar, 2}
	        };

	        // A PressureUnit outside the table is sent as 0, which the instrument reads as psi.
	        var convertedValue = 0;

	        if (convertedValues.ContainsKey(value))
	        {
	            convertedValue = convertedValues[value];
	        }

	        return convertedValue;
	    }

        #endregion
    }
}
