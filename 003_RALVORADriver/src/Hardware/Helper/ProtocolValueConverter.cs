using System;
using System.Collections.Generic;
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
                {0, AutosamplerType.HeadspaceStandardSampler},
                {1, AutosamplerType.HeadspaceColdSpotSampler}
            };

            var convertedValue = AutosamplerType.NotAvailable;

            // An unknown code or an absent component both give NotAvailable, so a present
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
		        {1, InjectorType.SplitSplitLessCff},
		        {2, InjectorType.SplitSplitLess}
		    };

		    var convertedValue = InjectorType.NotAvailable;

		    // Code 0 is not in the table, so a present injector reporting 0 comes back as
		    // NotAvailable.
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
		        {0, InjectorEFCType.SsMelvidorCff},
		        {1, InjectorEFCType.SsMelvidor},
		        {2, InjectorEFCType.PttscionCff},
		        {3, InjectorEFCType.PttscionEg},
		        {4, InjectorEFCType.UnknownCff}
		    };

		    var convertedValue = InjectorEFCType.NotAvailable;

		    // Code 4 is a valid entry here; anything above 4, or an absent injector, yields
		    // NotAvailable.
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
		        {0, OutletPressure.NotKnown},
		        {1, OutletPressure.Zero}
		    };

		    // Unknown codes fall back to NotKnown, the same result as code 0.
		    var convertedValue = OutletPressure.NotKnown;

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
				{(int)CarrierGasType.Helium, CarrierGasType.Helium},
				{(int)CarrierGasType.Argon, CarrierGasType.Argon},
				{(int)CarrierGasType.Nitrogen, CarrierGasType.Nitrogen},
				{(int)CarrierGasType.Hydrogen, CarrierGasType.Hydrogen}
			};

			// An unrecognised code silently becomes Helium rather than raising an error.
			var convertedValue = CarrierGasType.Helium;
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
                {(int)ColumnModeType.ConstantPressure, ColumnModeType.ConstantPressure},
                {(int)ColumnModeType.ConstantFlow, ColumnModeType.ConstantFlow}
            };

		    // Any code other than the two enum values is treated as ConstantPressure.
		    var convertedValue = ColumnModeType.ConstantPressure;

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
		        {0, DetectorType.FlameIonizationDetector},
		        {1, DetectorType.ElectronCaptureDetector}
		    };

		    var convertedValue = DetectorType.NotAvailable;
		    // Both the presence flag and a known code are required; otherwise NotAvailable is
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
		        {0, DetectorEFCType.FidMelvidorCff},
		        {1, DetectorEFCType.FidMelvidor},
		        {2, DetectorEFCType.EcdscionCff},
		        {3, DetectorEFCType.EcdscionEg},
		        {4, DetectorEFCType.RsdscionCff},
		        {5, DetectorEFCType.RsdscionEg}
		    };

		    var convertedValue = DetectorEFCType.NotAvailable;

		    // Codes 0 to 5 are recognised; anything else, or an absent detector, yields
		    // NotAvailable.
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
		        {(int)MakeupGasType.Nitrogen, MakeupGasType.Nitrogen},
		        {(int)MakeupGasType.HeliumHelium, MakeupGasType.HeliumHelium},
		        {(int)MakeupGasType.HeliumNitrogen, MakeupGasType.HeliumNitrogen}
		    };

            // Unknown makeup gas codes default to Nitrogen.
            var convertedValue = MakeupGasType.Nitrogen;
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
	            {0, PressureUnit.Psi},
	            {1, PressureUnit.Kpa},
	            {2, PressureUnit.Mpa}
	        };

            // Unknown codes default to Psi, code 0.
            var convertedValue = PressureUnit.Psi;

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
	            {PressureUnit.Psi, 0},
	            {PressureUnit.Kpa, 1},
	            {PressureUnit.Mpa, 2}
	        };

	        // A PressureUnit outside the table is sent as 0, which the instrument reads as Psi.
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
