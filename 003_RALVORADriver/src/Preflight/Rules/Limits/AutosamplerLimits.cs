using MELVIDOR.GC.Math;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Driver.Symbols;
using System;
using System.Collections.Generic;

namespace RALVORA.Driver.Preflight.Rules.Limits
{
    /// <summary>
    /// Limits of autosampler properties
    /// </summary>
    internal static class AutosamplerLimits
    {
        /// <summary>
        /// The volume limit dictionary. 1st key contains the property name. 2nd key contains syringe volume.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<SyringeVolume, ParameterLimit>> m_VolumeLimitDictionary =
            new Dictionary<string, Dictionary<SyringeVolume, ParameterLimit>>
            {
                { "AirPlugAfterSample", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0, 5, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0, 10, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(0, 100, 0) }
                    }
                },

                { "FillStrokesVolume", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0, 5, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0, 10, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(0, 100, 0) }
                    }
                },

                { "FillPlungerSpeed", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0.1, 25, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0.1, 50, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(1, 100, 0) }
                    }
                },

                { "InjectPlungerSpeed", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0.1, 25, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0.1, 50, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(1, 100, 0) }
                    }
                },

                { "IntStdVolume", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0,     4.9, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0,       9, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(0,     99, 0) }
                    }
                },

                { "IntStdDrawupSpeed", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0.1, 25, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0.1, 50, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(1, 100, 0) }
                    }
                },

                { "SolventPlugVolume", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0, 5, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0, 10, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(0, 100, 0) }
                    }
                },

                { "SolventDrawupSpeed", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0.1, 25, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0.1, 50, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(1, 100, 0) }
                    }
                },

                { "DefaultCleanVolume", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0, 5, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0, 10, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(0, 100, 0) }
                    }
                },

                { "DefaultCleanDrawupSpeed", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL,  new ParameterLimit(0.1, 25, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0.1, 50, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(1, 100, 0) }
                    }
                },

                { "Volume", new Dictionary<SyringeVolume, ParameterLimit>()
                    {
                        { SyringeVolume.SyringeVol5uL, new ParameterLimit(0.1, 5, 1) },
                        { SyringeVolume.SyringeVol10uL, new ParameterLimit(0.1, 10, 1) },
                        { SyringeVolume.SyringeVol100uL, new ParameterLimit(1, 100, 0) }
                    }
                }
            };

        /// <summary>
        /// The vial range dictionary.
        /// </summary>
        private static readonly Dictionary<AutosamplerTrayOrientation, VialRange> m_VialRangeDictionary =
            new Dictionary<AutosamplerTrayOrientation, VialRange>()
            {
                { AutosamplerTrayOrientation.TrayVialForOperation, new VialRange(1, 10) },
                { AutosamplerTrayOrientation.TrayVialForStandOnSyringeRack, new VialRange(11, 16) },
                { AutosamplerTrayOrientation.TrayVialForPreScanOfSampleRack, new VialRange(17, 21) },
                { AutosamplerTrayOrientation.Tray99VialForOperation, new VialRange(0, 99) },
                { AutosamplerTrayOrientation.Unknown, new VialRange(int.MinValue, int.MaxValue) }
            };

        /// <summary>
        /// Gets the volume limit.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="volume">The syringe volume.</param>
        /// <returns>The limit (ParemeterLimit)</returns>
        public static ParameterLimit GetVolumeLimit(string parameterName, SyringeVolume volume)
        {
            // Returns null for an unknown property name or syringe size; callers must handle that
            // before reading Min or Max.
            if (m_VolumeLimitDictionary.ContainsKey(parameterName) && m_VolumeLimitDictionary[parameterName].ContainsKey(volume))
            {
                return m_VolumeLimitDictionary[parameterName][volume];
            }

            return null;
        }

        /// <summary>
        /// Determines whether the specified value is in volume limit for the specific property and syringe volume.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="volume">The syringe volume.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// <c>true</c> if the specified value is in volume limit for the specific property and syringe volume; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInVolumeLimit(string parameterName, SyringeVolume volume, IComparable value)
        {
            // Unlike GetVolumeLimit, an unknown name or syringe size throws KeyNotFoundException
            // here. The value must compare against a double, e.g. a boxed int makes CompareTo
            // throw.
            if (value.CompareTo(m_VolumeLimitDictionary[parameterName][volume].Min) < 0)
            {
                return false;
            }

            // Both bounds are inclusive: for FillPlungerSpeed with a 10 uL syringe, 0.1 and 50
            // pass, 50.1 fails.
            if (value.CompareTo(m_VolumeLimitDictionary[parameterName][volume].Max) > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the volume precision is respected.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="volume">The syringe volume.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the volume precision is respected; otherwise, <c>false</c> .</returns>
        public static bool IsVolumePrecisionRespected(string parameterName, SyringeVolume volume, double value)
        {
            // An unknown name or syringe size throws KeyNotFoundException.
            int precision = m_VolumeLimitDictionary[parameterName][volume].Precision;
            double rounded = Math.Round(value, precision);
            // With precision 1, a value of 2.3 rounds to itself and passes at once; 2.34 leaves a
            // difference of 0.04.
            double diffOriVsRounded = Math.Abs(value - rounded);
            // A small tolerance absorbs binary floating-point error, so 2.3 stored as 2.2999999
            // still counts as exact.
            if (MathHelper.Equals(0, diffOriVsRounded, MathHelper.Epsilon))
            {
                return true;
            }

            // A leftover difference passes only when it exceeds one unit of the last allowed
            // digit; with precision 1, 0.04 is not above 0.1, so 2.34 fails.
            return (MathHelper.Compare(diffOriVsRounded, Math.Pow(10, -precision), MathHelper.Epsilon) > 0);
        }

        /// <summary>
        /// Gets the default air plug volume.
        /// </summary>
        /// <returns>The value of the air gap</returns>
        public static double GetDefaultAirPlugVolume()
        {
            return 1;
        }

        /// <summary>
        /// Gets the air gap volume.
        /// </summary>
        /// <returns>The value of air gap</returns>
        public static double GetAirGapVolume()
        {
            return 1;
        }

        /// <summary>
        /// Determines whether [is total volume a sum of needed for preparation and volume to inject] is greater than syringe volume.
        /// </summary>
        /// <param name="injectionMode">The injection mode.</param>
        /// <param name="airPlugAfterSample">The air plug after sample.</param>
        /// <param name="sampleAirGap">if set to <c>true</c> [sample air gap].</param>
        /// <param name="intStdEnabled">if set to <c>true</c> [internal std enabled].</param>
        /// <param name="intStdVolume">The internal STD volume.</param>
        /// <param name="intStdAirGap">if set to <c>true</c> [internal STD air gap].</param>
        /// <param name="solventPlugVolume">The solvent plug volume.</param>
        /// <param name="solventAirGap">if set to <c>true</c> [solvent air gap].</param>
        /// <param name="injectionVolume">The injection volume.</param>
        /// <param name="syringeVolume">The syringe volume.</param>
        /// <param name="totalVolume">The total volume.</param>
        /// <returns><c>true</c> if total volume is greater than syringe volume; otherwise, <c>false</c> .</returns>
        public static bool IsTotalVolumeGreaterThanSyringeVolume(
            InjectionMode injectionMode,
            double airPlugAfterSample,
            bool sampleAirGap,
            bool intStdEnabled,
            double intStdVolume,
            bool intStdAirGap,
            double solventPlugVolume,
            bool solventAirGap,
            double injectionVolume,
            SyringeVolume syringeVolume,
            out double totalVolume)
        {
            // A null limit here makes the final comparison throw, so the syringe size must be one
            // of the three in the table.
            var injectionVolumeLimit = GetVolumeLimit("Volume", syringeVolume);
            var sampleAirGapVolume = GetAirGapVolume(sampleAirGap);
            var intStdAirGapVolume = GetAirGapVolume(intStdAirGap);
            var solventAirGapVolume = GetAirGapVolume(solventAirGap);

            // Must contains:
            totalVolume = injectionVolume;

            // The internal standard adds volume only in compatible modes and only when enabled,
            // together with its optional air gap.
            if (IsInternalStandardCompatibleMode(injectionMode))
            {
                if (intStdEnabled)
                {
                    totalVolume += intStdAirGapVolume;
                    totalVolume += intStdVolume;
                }
            }

            // DirectInjectionIntStd adds its own air plug, solvent plug and gaps; every other mode
            // adds the fixed default air plug instead.
            if (injectionMode == InjectionMode.DirectInjectionIntStd)
            {
                totalVolume += airPlugAfterSample;
                totalVolume += sampleAirGapVolume;
                totalVolume += solventPlugVolume;
                totalVolume += solventAirGapVolume;
            }
            else
            {
                // Example: standard mode, 8 uL injection, internal standard 1 uL with gap gives
                // 8+1+1+1 = 11, which exceeds a 10 uL syringe.
                totalVolume += GetDefaultAirPlugVolume();
            }

            // A total exactly equal to the syringe maximum is accepted.
            return totalVolume > injectionVolumeLimit.Max;
        }

        /// <summary>
        /// Determines whether vial position is out of range.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <param name="symbols">The autosampler symbols.</param>
        /// <returns><c>true</c> if vial position is out of range.; otherwise, <c>false</c> .</returns>
        public static bool IsVialPositionOutOfRange(int position, AutosamplerSymbols symbols)
        {
            // Without a tray orientation property the Unknown range applies, which accepts every
            // int position.
            var orientation = AutosamplerTrayOrientation.Unknown;
            if (symbols.TrayOrientationProperty != null)
            {
                orientation = symbols.TrayOrientationProperty.Value;
            }

            // Both range ends are inclusive, e.g. TrayVialForStandOnSyringeRack accepts 11 through 16.
            return position > m_VialRangeDictionary[orientation].Max ||
                position < m_VialRangeDictionary[orientation].Min;
        }

        /// <summary>
        /// Gets the air gap volume.
        /// </summary>
        /// <param name="isAirGapUsed">if set to <c>true</c> {air gap is used].</param>
        /// <returns>The value of the air gap volume</returns>
        private static double GetAirGapVolume(bool isAirGapUsed)
        {
            // Each air gap is either absent or a fixed 1 uL; no other size is ever returned.
            if (!isAirGapUsed)
            {
                return 0;
            }

            return GetAirGapVolume();
        }

        /// <summary>
        /// Determines whether [is internal standard compatible mode] [the specified mode].
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns>
        ///   <c>true</c> if [is internal standard compatible mode] [the specified mode]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsInternalStandardCompatibleMode(InjectionMode mode)
        {
            return mode == InjectionMode.SingleDrawIntStd || mode == InjectionMode.SandwichIntStd || mode == InjectionMode.DirectInjectionIntStd;
        }
    }
}
