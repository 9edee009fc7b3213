using RALVORA.Common.Hardware.Constants;

namespace RALVORA.Driver.Symbols.Wrapper
{
    internal static class Converters
    {
        /// <summary>
        /// Device code 0 maps to FIDRange1, upward in order to 3 for FIDRange4.
        /// </summary>
        public static MELVIDOR.GC.Converter.EnumConverter<int, FIDRange> CreateFIDRangeConverter()
        {
            var converter = new MELVIDOR.GC.Converter.EnumConverter<int, FIDRange>(0, FIDRange.FIDRange1);
            converter.Add(1, FIDRange.FIDRange2);
            converter.Add(2, FIDRange.FIDRange3);
            converter.Add(3, FIDRange.FIDRange4);
            return converter;
        }

        public static MELVIDOR.GC.Converter.EnumConverter<int, Attenuation> CreateAttenuationConverter()
        {
            // Device codes run 0 to 10 for attenuation 1 to 1024, each step doubling: code n means
            // 2 to the power n.
            var converter = new MELVIDOR.GC.Converter.EnumConverter<int, Attenuation>(0, Attenuation.Att1);
            converter.Add(1, Attenuation.Att2);
            converter.Add(2, Attenuation.Att4);
            converter.Add(3, Attenuation.Att8);
            converter.Add(4, Attenuation.Att16);
            converter.Add(5, Attenuation.Att32);
            converter.Add(6, Attenuation.Att64);
            converter.Add(7, Attenuation.Att128);
            converter.Add(8, Attenuation.Att256);
            converter.Add(9, Attenuation.Att512);
            converter.Add(10, Attenuation.Att1024);
            return converter;
        }

        public static MELVIDOR.GC.Converter.EnumConverter<int, SyringeVolume> CreateSyringeVolumeConverter()
        {
            // Three syringe sizes, coded 0 to 2 in ascending size.
            var converter = new MELVIDOR.GC.Converter.EnumConverter<int, SyringeVolume>(0, SyringeVolume.Volume005);
            converter.Add(1, SyringeVolume.Volume010);
            converter.Add(2, SyringeVolume.Volume100);
            return converter;
        }
    }
}
