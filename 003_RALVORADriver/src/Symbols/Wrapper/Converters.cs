/*
 * Builds converters that pair small integer codes from the instrument with members of driver enums
 * for FID range, attenuation and syringe volume. Each factory seeds its converter with code 0 and
 * the first member through the constructor, then adds the remaining pairs in ascending code order.
 * EnumProperty holds such a converter in its EnumConverter property, calling ToHardware when
 * writing and ToDriver when reading.
 */
using RALVORA.Common.Hardware.Constants;

namespace RALVORA.Driver.Symbols.Wrapper
{
    internal static class Converters
    {
        public static MELVIDOR.GC.Converter.EnumConverter<int, FIDRange> CreateFIDRangeConverter()
        {
            // Four ranges use codes 0 to 3, so code 2 pairs with FIDRange3.
            var converter = new MELVIDOR.GC.Converter.EnumConverter<int, FIDRange>(0, FIDRange.FIDRange1);
            converter.Add(1, FIDRange.FIDRange2);
            converter.Add(2, FIDRange.FIDRange3);
            converter.Add(3, FIDRange.FIDRange4);
            return converter;
        }

        /// <summary>
        /// Eleven attenuation steps use codes 0 to 10; for example, code 3 pairs with
        /// Attenuation.Eight and code 10 with OneThousandFour.
        /// </summary>
        public static MELVIDOR.GC.Converter.EnumConverter<int, Attenuation> CreateAttenuationConverter()
        {
            var converter = new MELVIDOR.GC.Converter.EnumConverter<int, Attenuation>(0, Attenuation.One);
            converter.Add(1, Attenuation.Two);
            converter.Add(2, Attenuation.Four);
            converter.Add(3, Attenuation.Eight);
            converter.Add(4, Attenuation.Sixteen);
            converter.Add(5, Attenuation.ThirtyTwo);
            converter.Add(6, Attenuation.SixtyFour);
            converter.Add(7, Attenuation.OneHundredTwentyEight);
            converter.Add(8, Attenuation.TwoHundredFiftySix);
            converter.Add(9, Attenuation.FiveHundredTwelve);
            converter.Add(10, Attenuation.OneThousandFour);
            return converter;
        }

        /// <summary>
        /// Three syringe sizes use codes 0 to 2, so code 1 pairs with SyringeVol10uL.
        /// </summary>
        public static MELVIDOR.GC.Converter.EnumConverter<int, SyringeVolume> CreateSyringeVolumeConverter()
        {
            var converter = new MELVIDOR.GC.Converter.EnumConverter<int, SyringeVolume>(0, SyringeVolume.SyringeVol5uL);
            converter.Add(1, SyringeVolume.SyringeVol10uL);
            converter.Add(2, SyringeVolume.SyringeVol100uL);
            return converter;
        }
    }
}
