/*
 * Checks each sample of a batch against the autosampler's limits during batch preflight and
 * reports problems as error audit messages on the device. The handlers are attached only when the
 * device has an autosampler device, and Dispose detaches them under the same test. At batch begin
 * the autosampler settings are copied from the device symbols into the m_Current fields. Each
 * later sample whose program has an Inject command then has its position and volume read, with
 * script assignments taking precedence over the sample's own fields, and goes through the vial
 * range, summed volume and injection volume checks. The sum check passes those fields by ref to
 * script updates, so a change made for one sample remains for later samples until the next batch
 * begin.
 */
using System;
using System.Linq;
using Dionex.Chromeleon.Symbols;
using RALVORA.Common;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.i18n;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Helper;
using RALVORA.Driver.Preflight.Rules;
using RALVORA.Driver.Preflight.Rules.Limits;

namespace RALVORA.Driver.Preflight
{
    /// <summary>
    /// Validate hardware properties common to every sample.
    /// </summary>
    internal class SamplePreflightController : IDisposable
    {
        private readonly MelvidorGCDevice m_Device;
        /// <summary>
        /// Working copies of the autosampler settings, filled at batch begin and then adjusted by
        /// sample scripts in CheckSumOfVolume; the int air gap and enable fields are turned into
        /// booleans with ConvertIntToBoolean for the volume limit check.
        /// </summary>
        private double m_CurrentAirPlugAfterSample;
        private double m_CurrentIntStdVolume;
        private double m_CurrentSolventPlugVolume;
        private int m_CurrentSampleAirGap;
        private int m_CurrentIntStdAirGap;
        private int m_CurrentSolventAirGap;
        private int m_CurrentIntStdEnabled;
        /// <summary>
        /// Taken once per batch; no sample script updates it, so both volume checks use the syringe
        /// from set-up.
        /// </summary>
        private SyringeVolume m_CurrentSyringeVolume;
        private InjectionMode m_CurrentInjectionMode;

        public SamplePreflightController(MelvidorGCDevice device)
        {
            m_Device = device;
            // Without an autosampler device no handler is attached, so no preflight check runs.
            if (m_Device.AutosamplerSymbols != null && m_Device.AutosamplerSymbols.AutosamplerDevice != null)
            {
                m_Device.ChromeleonDevice.OnBatchPreflightBegin += ChromeleonDevice_OnBatchPreflightBegin;
                m_Device.ChromeleonDevice.OnBatchPreflightSample += ChromeleonDevice_OnBatchPreflightSample;
            }
        }

        public void Dispose()
        {
            if (m_Device.AutosamplerSymbols != null && m_Device.AutosamplerSymbols.AutosamplerDevice != null)
            {
                m_Device.ChromeleonDevice.OnBatchPreflightBegin -= ChromeleonDevice_OnBatchPreflightBegin;
                m_Device.ChromeleonDevice.OnBatchPreflightSample -= ChromeleonDevice_OnBatchPreflightSample;
            }
        }

        private static bool IsContainingInjectCommand(System.Collections.Generic.IEnumerable<ICommandStep> commandSteps)
        {
            // Matches the command name exactly, including case.
            return commandSteps.Any(step => step.Command.Name == "Inject");
        }

        private static bool IsContainingInjectBlankRunBroadcast(System.Collections.Generic.IEnumerable<IBroadcastStep> broadcastSteps)
        {
            return broadcastSteps.Any(step => step.Broadcast == Broadcast.BlnkRun);
        }

        /// <summary>
        /// Returns true with the last script assignment of Position if there is one. Otherwise it
        /// parses the sample's Position text, and text that is not an integer returns false, so the
        /// caller skips the range check. The helper's warning message is discarded.
        /// </summary>
        private static bool GetInjectionPosition(SamplePreflightEventArgs args, out int position)
        {
            position = 0;
            string warningMessage;
            if (RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps("Position", args.SamplePreflight.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>(), out position, out warningMessage))
            {
                return true;
            }

            return int.TryParse(args.SamplePreflight.Position, out position);
        }

        /// <summary>
        /// Uses the same precedence for Volume, but falls back to the sample's InjectVolume with no
        /// failure case.
        /// </summary>
        private static double GetInjectionVolume(SamplePreflightEventArgs args)
        {
            double volume = 0;
            string warningMessage;

            if (RulesHelper.GetLastAssignedValueFromPropertyAssignmentSteps("Volume", args.SamplePreflight.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>(), out volume, out warningMessage))
            {
                return volume;
            }

            return args.SamplePreflight.InjectVolume;
        }

        /// <summary>
        /// Must run before the sample events of a batch, since they read these copies; running
        /// again at the next batch discards changes made by earlier scripts.
        /// </summary>
        private void ChromeleonDevice_OnBatchPreflightBegin(BatchPreflightEventArgs args)
        {
            // Keep values configured in set-up.
            m_CurrentSyringeVolume = m_Device.AutosamplerSymbols.SyringeVolumeProperty.Value;
            m_CurrentAirPlugAfterSample = m_Device.AutosamplerSymbols.AirPlugAfterSampleProperty.ChromeleonSymbol.Value.Value;
            m_CurrentIntStdAirGap = m_Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdAirGapProperty.ChromeleonSymbol.Value.Value;
            m_CurrentIntStdVolume = m_Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdVolumeProperty.ChromeleonSymbol.Value.Value;
            m_CurrentSampleAirGap = m_Device.AutosamplerSymbols.SampleAirGapProperty.ChromeleonSymbol.Value.Value;
            m_CurrentSolventAirGap = m_Device.AutosamplerSymbols.AutosamplerSolventPlugSymbols.SolventAirGapProperty.ChromeleonSymbol.Value.Value;
            m_CurrentSolventPlugVolume = m_Device.AutosamplerSymbols.AutosamplerSolventPlugSymbols.SolventPlugVolumeProperty.ChromeleonSymbol.Value.Value;
            m_CurrentIntStdEnabled = m_Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdEnableProperty.ChromeleonSymbol.Value.Value;
            m_CurrentInjectionMode = m_Device.AutosamplerSymbols.InjectionModeProperty.Value;
        }

        private void ChromeleonDevice_OnBatchPreflightSample(SamplePreflightEventArgs args)
        {
            var commandSteps = args.SamplePreflight.RunContext.ProgramSteps.OfType<ICommandStep>();
            // Samples whose program has no Inject command get no checks at all.
            if (IsContainingInjectCommand(commandSteps))
            {
                int position;
                if (GetInjectionPosition(args, out position))
                {
                    CheckVialIsCorrespoundingToCarousel(position);
                }

                // Both volume checks run even when the position could not be read.
                double volume = GetInjectionVolume(args);
                CheckSumOfVolume(args.SamplePreflight, volume);
                CheckInjectionVolume(volume);
            }
        }

        private void CheckVialIsCorrespoundingToCarousel(int position)
        {
            // The symbols are checked for null before the range test, so a device without tray
            // orientation skips this check.
            if (m_Device.AutosamplerSymbols != null &&
                m_Device.AutosamplerSymbols.TrayOrientationProperty != null &&
                AutosamplerLimits.IsVialPositionOutOfRange(position, m_Device.AutosamplerSymbols))
            {
                var trayOrientation = m_Device.AutosamplerSymbols.TrayOrientationProperty;
                m_Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.VialXIsOutsideOfTheRangeYAllowed, position, SymbolHelper.IntValueToString(trayOrientation.ChromeleonSymbol, (int)trayOrientation.Value));
            }
        }

        private void CheckSumOfVolume(ISamplePreflight samplePreflight, double injectionVolume)
        {
            var broadcastSteps = samplePreflight.RunContext.ProgramSteps.OfType<IBroadcastStep>();
            // Skipped only when the program broadcasts a blank run and the sample type is Sample.
            // Every other sample type is checked even with that broadcast, and a skipped sample
            // leaves the stored settings unchanged.
            if (!IsContainingInjectBlankRunBroadcast(broadcastSteps) || samplePreflight.SampleType != SampleType.Sample)
            {
                var propertyAssignments = samplePreflight.RunContext.ProgramSteps.OfType<IPropertyAssignmentStep>();
                RulesHelper.UpdateValueFromScript(m_Device.AutosamplerSymbols.AirPlugAfterSampleProperty, propertyAssignments, ref m_CurrentAirPlugAfterSample);
                RulesHelper.UpdateValueFromScript(m_Device.AutosamplerSymbols.SampleAirGapProperty, propertyAssignments, ref m_CurrentSampleAirGap);
                RulesHelper.UpdateValueFromScript(m_Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdVolumeProperty, propertyAssignments, ref m_CurrentIntStdVolume);
                RulesHelper.UpdateValueFromScript(m_Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdAirGapProperty, propertyAssignments, ref m_CurrentIntStdAirGap);
                RulesHelper.UpdateValueFromScript(m_Device.AutosamplerSymbols.AutosamplerSolventPlugSymbols.SolventPlugVolumeProperty, propertyAssignments, ref m_CurrentSolventPlugVolume);
                RulesHelper.UpdateValueFromScript(m_Device.AutosamplerSymbols.AutosamplerSolventPlugSymbols.SolventAirGapProperty, propertyAssignments, ref m_CurrentSolventAirGap);
                RulesHelper.UpdateValueFromScript(m_Device.AutosamplerSymbols.AutosamplerInternalStandardSymbols.IntStdEnableProperty, propertyAssignments, ref m_CurrentIntStdEnabled);
                RulesHelper.UpdateValueFromScript(m_Device.AutosamplerSymbols.InjectionModeProperty, propertyAssignments, ref m_CurrentInjectionMode);
                
                double totalVolume;
                // The limit helper returns the computed total through totalVolume, so the message
                // can report it.
                if (AutosamplerLimits.IsTotalVolumeGreaterThanSyringeVolume(m_CurrentInjectionMode,
                    m_CurrentAirPlugAfterSample,
                    ProtocolValueConverter.ConvertIntToBoolean(m_CurrentSampleAirGap),
                    ProtocolValueConverter.ConvertIntToBoolean(m_CurrentIntStdEnabled),
                    m_CurrentIntStdVolume,
                    ProtocolValueConverter.ConvertIntToBoolean(m_CurrentIntStdAirGap),
                    m_CurrentSolventPlugVolume,
                    ProtocolValueConverter.ConvertIntToBoolean(m_CurrentSolventAirGap),
                    injectionVolume,
                    m_CurrentSyringeVolume,
                    out totalVolume))
                {
                    m_Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.TheSumOfIndividualVolumesExceedsSyringeVolume, totalVolume);
                }
            }
        }

        private void CheckInjectionVolume(double injectionVolume)
        {
            // A syringe volume with no limit defined skips both checks. Otherwise range and
            // precision are tested separately, so one volume can raise both errors.
            var limit = AutosamplerLimits.GetVolumeLimit("Volume", m_CurrentSyringeVolume);
            if (limit != null)
            {
                if (!AutosamplerLimits.IsInVolumeLimit("Volume", m_CurrentSyringeVolume, injectionVolume))
                {
                    m_Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.InjectionVolumeIsSetOutsideOfAllowedRangeYZW, limit.Min, limit.Max, RALVORA.Common.i18n.i18n.MicroLiter);
                }

                if (!AutosamplerLimits.IsVolumePrecisionRespected("Volume", m_CurrentSyringeVolume, injectionVolume))
                {
                    m_Device.PublishDeviceAuditMessage(AuditLevel.Error, AuditMessageResources.InjectionVolumeXshouldHaveDecimals, limit.Precision);
                }
            }
        }
    }
}
