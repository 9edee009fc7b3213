/*
 * Turns repeated snapshots of an instrument's error log (time, code and entry count) into events,
 * and raises one only when a snapshot differs from the one before it. Update keeps the last
 * snapshot in four fields. The first call after construction or Reset only records a baseline, so
 * an entry already present at that moment is not reported. A change with a positive entry count
 * goes to OnError. OnError drops the no-entries code, sends the vial-missing code to its own
 * event, and maps every other code to a severity and a localized message through two static tables
 * before raising Error.
 */
using System;
using System.Collections.Generic;
using RALVORA.Common.i18n;
using RALVORA.Driver.Hardware.Constants;

namespace RALVORA.Driver.Control.Errors
{
    /// <summary>
    /// State is kept per instance across Update calls, so an instance follows a single sequence of
    /// snapshots; calling Reset makes the next snapshot a fresh baseline instead of comparing it
    /// with stale values.
    /// </summary>
    internal class InstrumentErrorManager
    {
        public InstrumentErrorManager()
        {
            // Clears the initialized flag so that the first Update only records a baseline and
            // raises nothing.
            Reset();
        }

        /// <summary>
        /// Raised for each changed log entry except the no-entries and vial-missing codes. It
        /// carries the raw code, a severity from m_ErrorSeverityDictionary and a message from
        /// m_ErrorMessageDictionary; codes missing from those tables get ErrorSeverity.Unknown and
        /// ErrorResources.UnknownError.
        /// </summary>
        public event EventHandler<ErrorEventArgs> Error;

        /// <summary>
        /// Raised with empty EventArgs, instead of Error, when the changed entry has the
        /// vial-missing code; if nothing subscribes here, that code is not reported at all, not
        /// even through Error.
        /// </summary>
        public event EventHandler VialMissing;

        /// <summary>
        /// Only the flag is cleared; the stored values remain, but the next Update overwrites them
        /// before it compares anything, so they cannot trigger an event.
        /// </summary>
        public void Reset()
        {
            m_Initialized = false;
        }

        /// <summary>
        /// Raises at most one event per call. Worked example: after Reset, Update(10.0, a, 1) only
        /// sets the baseline; Update(10.0, a, 1) again changes nothing and raises nothing;
        /// Update(12.5, b, 2) differs and raises for code b; Update(13.0, c, 0) differs but has a
        /// count of zero, so nothing is raised, yet these values still become the new baseline.
        /// </summary>
        public void Update(double errorTime, int errorCode, int numberOfEventInLog)
        {
            if (!m_Initialized)
            {
                // On the first call the stored values equal the arguments, so the comparison below
                // sees no change and no event is raised for this call.
                m_LastErrorTime = errorTime;
                m_LastErrorCode = errorCode;
                m_LastNumberOfEventInLog = numberOfEventInLog;
                m_Initialized = true;
            }

            // When the count is zero or below there is nothing to report, so changes in time or
            // code are ignored on that call.
            if (numberOfEventInLog > 0)
            {
                // A difference in any one of the three values is enough. The time uses exact
                // double equality, so an entry counts as unchanged only if it comes back with the
                // identical time value. Only the code passed in this call is reported, even when
                // the count has grown by more than one.
                if (m_LastErrorTime != errorTime || m_LastErrorCode != errorCode || m_LastNumberOfEventInLog != numberOfEventInLog)
                {
                    // The raw integer code is wrapped here, and OnError decides which event, if
                    // any, it produces.
                    OnError(new InstrumentError(errorCode));
                }
            }

            // Stored on every call, including calls that raised nothing, so each comparison is
            // against the immediately preceding snapshot.
            m_LastErrorTime = errorTime;
            m_LastErrorCode = errorCode;
            m_LastNumberOfEventInLog = numberOfEventInLog;
        }

        /// <summary>
        /// Routes one code to at most one event. Each raising branch returns at once, and a code
        /// whose target event has no subscribers is dropped silently.
        /// </summary>
        private void OnError(InstrumentError error)
        {
            // Checked first, so the no-entries code never reaches either event, even though the
            // severity table lists it.
            if (error.Code == (int)ErrorCode.NoLogEntries)
            {
                return;
            }

            // This check comes before the Error branch, so the vial-missing code never reaches
            // Error with the Fatal severity that its table entry gives.
            if (error.Code == (int)ErrorCode.VialMissing)
            {
                if (VialMissing != null)
                {
                    VialMissing(this, new EventArgs());
                    return;
                }
            }
            else if (Error != null)
            {
                // Casting the int to ErrorCode succeeds for any value, including values the enum
                // does not name, so unknown codes reach both lookups and take the fallbacks
                // instead of throwing.
                var severity = m_ErrorSeverityDictionary.ContainsKey((ErrorCode)error.Code) ? m_ErrorSeverityDictionary[(ErrorCode)error.Code] : ErrorSeverity.Unknown;
                // Codes that have no entry in the message table get the generic
                // ErrorResources.UnknownError text.
                var message = m_ErrorMessageDictionary.ContainsKey((ErrorCode)error.Code) ? m_ErrorMessageDictionary[(ErrorCode)error.Code] : ErrorResources.UnknownError;

                // The event carries the raw integer code rather than the enum, so subscribers
                // receive undefined codes unchanged.
                Error(this, new ErrorEventArgs(error.Code, severity, message));
                return;
            }
        }

        /// <summary>
        /// Shared by all instances and never modified after static initialization. It assigns
        /// Fatal, Soft or NoError per code, and OnError falls back to ErrorSeverity.Unknown for any
        /// code missing here. Keys must stay unique, because a duplicate Add in the initializer
        /// throws and makes the class unusable.
        /// </summary>
        private static readonly Dictionary<ErrorCode, ErrorSeverity> m_ErrorSeverityDictionary = new Dictionary<ErrorCode, ErrorSeverity>()
        {
            { ErrorCode.NoLogEntries,                         ErrorSeverity.NoError     },
            { ErrorCode.FanUnpluggedDuringRun,                ErrorSeverity.Fatal       },
            { ErrorCode.InjectorTemperatureTooLow,            ErrorSeverity.Fatal       },
            { ErrorCode.ColumnTemperatureTooLow,              ErrorSeverity.Fatal       },
            { ErrorCode.MaxInjectorSetupTemperatureExceeded,  ErrorSeverity.Soft        },
            { ErrorCode.MaxColSetupTemperatureExceeded,       ErrorSeverity.Soft        },
            { ErrorCode.MaxInjectorTemperatureExceeded,       ErrorSeverity.Fatal       },
            { ErrorCode.MaxColTempExceeded,                   ErrorSeverity.Fatal       },
            { ErrorCode.InjectorTemperatureProbeShorted,      ErrorSeverity.Fatal       },
            { ErrorCode.ColumnTemperatureProbeShorted,        ErrorSeverity.Fatal       },
            { ErrorCode.InjectorTemperatureProbeOpened,       ErrorSeverity.Fatal       },
            { ErrorCode.ColumnTemperatureProbeOpened,         ErrorSeverity.Fatal       },
            { ErrorCode.InjectorResponseTooFast,              ErrorSeverity.Fatal       },
            { ErrorCode.ColumnResponseTooFast,                ErrorSeverity.Fatal       },
            { ErrorCode.InjectorResponseTooSlow,              ErrorSeverity.Fatal       },
            { ErrorCode.ColumnResponseTooSlow,                ErrorSeverity.Fatal       },
            { ErrorCode.InjectorThermalRunaway,               ErrorSeverity.Fatal       },
            { ErrorCode.ColumnThermalRunaway,                 ErrorSeverity.Fatal       },
            { ErrorCode.GasSaverTimeout,                      ErrorSeverity.Soft        },
            { ErrorCode.MainBoardFailure,                     ErrorSeverity.Fatal       },
            { ErrorCode.Failure,                              ErrorSeverity.Fatal       },
            { ErrorCode.CommunicationError,                   ErrorSeverity.Fatal       },
            { ErrorCode.TowerError,                           ErrorSeverity.Fatal       },
            { ErrorCode.CarrouselError,                       ErrorSeverity.Fatal       },
            { ErrorCode.SyringeSledError,                     ErrorSeverity.Fatal       },
            { ErrorCode.PlungerError,                         ErrorSeverity.Fatal       },
            { ErrorCode.SyringeMissing,                       ErrorSeverity.Fatal       },
            { ErrorCode.VialMissing,                          ErrorSeverity.Fatal       },
            { ErrorCode.SyringeVolumeExceeded,                ErrorSeverity.Fatal       },
            { ErrorCode.TowerSensorError,                     ErrorSeverity.Fatal       },
            { ErrorCode.CarSensorError,                       ErrorSeverity.Fatal       },
            { ErrorCode.SyringeSensorError,                   ErrorSeverity.Fatal       },
            { ErrorCode.PlungerSensorError,                   ErrorSeverity.Fatal       },
            { ErrorCode.StrokesExceedsLimit,                  ErrorSeverity.Soft        },
            { ErrorCode.OverMaxPlungerSpeed,                  ErrorSeverity.Fatal       },
            { ErrorCode.TrayMissing,                          ErrorSeverity.Fatal       },
            { ErrorCode.VialUnreachable,                      ErrorSeverity.Fatal       },
            { ErrorCode.VialSensorError,                      ErrorSeverity.Fatal       },
            { ErrorCode.InternalTemperatureExceeded,          ErrorSeverity.Fatal       },
            { ErrorCode.DetectorTemperatureProbeOpened,       ErrorSeverity.Fatal       },
            { ErrorCode.DetectorTemperatureProbeShorted,      ErrorSeverity.Fatal       },
            { ErrorCode.DetectorThermalRunaway,               ErrorSeverity.Fatal       },
            { ErrorCode.MaxDetectorTemperatureExceeded,       ErrorSeverity.Fatal       },
            { ErrorCode.DetectorTempTooLow,                   ErrorSeverity.Fatal       },
            { ErrorCode.MaxDetectorSetupTempExceeded,         ErrorSeverity.Soft        },
            { ErrorCode.DetectorResponseTooSlow,              ErrorSeverity.Fatal       },
            { ErrorCode.DetectorResponseTooFast,              ErrorSeverity.Fatal       },
            { ErrorCode.FlowExceeded,                         ErrorSeverity.Fatal       },
            { ErrorCode.FiveVoltOutOfRange,                   ErrorSeverity.Fatal       },
            { ErrorCode.MinusFiveVoltOutOfRange,              ErrorSeverity.Fatal       },
            { ErrorCode.BatteryVoltageOutOfRange,             ErrorSeverity.Fatal       },
            { ErrorCode.ADCCalibrationFailure,                ErrorSeverity.Fatal       },
            { ErrorCode.DIAGTemperatureError,                 ErrorSeverity.Fatal       },
            { ErrorCode.IOPCommunicationFailure,              ErrorSeverity.Fatal       },
            { ErrorCode.RunEndedBeforeInjection,              ErrorSeverity.Soft        },
            { ErrorCode.StartAfterInjectionFail,              ErrorSeverity.Soft        },
            { ErrorCode.DACCalibrationFailure,                ErrorSeverity.Soft        },
            { ErrorCode.FIDFlameout,                          ErrorSeverity.Soft        },
            { ErrorCode.StepMotorError,                       ErrorSeverity.Fatal       },
            { ErrorCode.TCDAirLeak,                           ErrorSeverity.Fatal       },
            { ErrorCode.CoolantSaverTimeoutExpired,           ErrorSeverity.Soft        },
            { ErrorCode.ColumnStandbyTimeoutExpired,          ErrorSeverity.Soft        }
        };

        /// <summary>
        /// Maps each reportable code to its text from ErrorResources. Each string is read once when
        /// the dictionary is built, so later changes to the resource culture do not change the
        /// messages stored here. There is no entry for the no-entries code, which OnError filters
        /// out before any lookup.
        /// </summary>
        private static readonly Dictionary<ErrorCode, string> m_ErrorMessageDictionary = new Dictionary<ErrorCode, string>()
        {
            { ErrorCode.FanUnpluggedDuringRun,                ErrorResources.FanUnpluggedDuringRun                  },
            { ErrorCode.InjectorTemperatureTooLow,            ErrorResources.InjTemperatureTooLow                   },
            { ErrorCode.ColumnTemperatureTooLow,              ErrorResources.ColTempTooLow                          },
            { ErrorCode.MaxInjectorSetupTemperatureExceeded,  ErrorResources.MaxInjSetupTempExceeded                },
            { ErrorCode.MaxColSetupTemperatureExceeded,       ErrorResources.MaxColSetupTempExceeded                },
            { ErrorCode.MaxInjectorTemperatureExceeded,       ErrorResources.MaxInjTempExceeded                     },
            { ErrorCode.MaxColTempExceeded,                   ErrorResources.MaxColTempExceeded                     },
            { ErrorCode.InjectorTemperatureProbeShorted,      ErrorResources.InjTemperatureProbeShorted             },
            { ErrorCode.ColumnTemperatureProbeShorted,        ErrorResources.ColTempProbeShorted                    },
            { ErrorCode.InjectorTemperatureProbeOpened,       ErrorResources.InjTemperatureProbeOpened              },
            { ErrorCode.ColumnTemperatureProbeOpened,         ErrorResources.ColTempProbeOpened                     },
            { ErrorCode.InjectorResponseTooFast,              ErrorResources.InjResponseTooFast                     },
            { ErrorCode.ColumnResponseTooFast,                ErrorResources.ColResponseTooFast                     },
            { ErrorCode.InjectorResponseTooSlow,              ErrorResources.InjResponseTooSlow                     },
            { ErrorCode.ColumnResponseTooSlow,                ErrorResources.ColResponseTooSlow                     },
            { ErrorCode.InjectorThermalRunaway,               ErrorResources.InjThermalRunaway                      },
            { ErrorCode.ColumnThermalRunaway,                 ErrorResources.ColThermalRunaway                      },
            { ErrorCode.GasSaverTimeout,                      ErrorResources.GasSaverTimeout                        },
            { ErrorCode.MainBoardFailure,                     ErrorResources.MainBoardFailure                       },
            { ErrorCode.Failure,                              ErrorResources.AutosamplerFailure                     },
            { ErrorCode.CommunicationError,                   ErrorResources.AutosamplerCommError                   },
            { ErrorCode.TowerError,                           ErrorResources.AutosamplerTowerError                  },
            { ErrorCode.CarrouselError,                       ErrorResources.AutosamplerCarrouselError              },
            { ErrorCode.SyringeSledError,                     ErrorResources.AutosamplerSyringeSledError            },
            { ErrorCode.PlungerError,                         ErrorResources.AutosamplerPlungerError                },
            { ErrorCode.SyringeMissing,                       ErrorResources.AutosamplerSyringeMissing              },
            { ErrorCode.VialMissing,                          ErrorResources.AutosamplerVialMissing                 },
            { ErrorCode.SyringeVolumeExceeded,                ErrorResources.AutosamplerSyringeVolExceeded          },
            { ErrorCode.TowerSensorError,                     ErrorResources.AutosamplerTowerSensorError            },
            { ErrorCode.CarSensorError,                       ErrorResources.AutosamplerCarSensorError              },
            { ErrorCode.SyringeSensorError,                   ErrorResources.AutosamplerSyringeSensorError          },
            { ErrorCode.PlungerSensorError,                   ErrorResources.AutosamplerPlungerSensorError          },
            { ErrorCode.StrokesExceedsLimit,                  ErrorResources.AutosamplerStrokesExceedsLimit         },
            { ErrorCode.OverMaxPlungerSpeed,                  ErrorResources.AutosamplerOverMaxPlungerSpeed         },
            { ErrorCode.TrayMissing,                          ErrorResources.AutosamplerTrayMissing                 },
            { ErrorCode.VialUnreachable,                      ErrorResources.AutosamplerVialUnreachable             },
            { ErrorCode.VialSensorError,                      ErrorResources.AutosamplerVialSensorError             },
            { ErrorCode.InternalTemperatureExceeded,          ErrorResources.InternalTempExceeded                   },
            { ErrorCode.DetectorTemperatureProbeOpened,       ErrorResources.DetTempProbeOpened                     },
            { ErrorCode.DetectorTemperatureProbeShorted,      ErrorResources.DetTempProbeShorted                    },
            { ErrorCode.DetectorThermalRunaway,               ErrorResources.DetThermalRunaway                      },
            { ErrorCode.MaxDetectorTemperatureExceeded,       ErrorResources.MaxDetTempExceeded                     },
            { ErrorCode.DetectorTempTooLow,                   ErrorResources.DetTempTooLow                          },
            { ErrorCode.MaxDetectorSetupTempExceeded,         ErrorResources.MaxDetSetupTempExceeded                },
            { ErrorCode.DetectorResponseTooSlow,              ErrorResources.DetResponseTooSlow                     },
            { ErrorCode.DetectorResponseTooFast,              ErrorResources.DetResponseTooFast                     },
            { ErrorCode.FlowExceeded,                         ErrorResources.FlowExceeded                           },
            { ErrorCode.FiveVoltOutOfRange,                   ErrorResources.FiveVoltOutOfRange                     },
            { ErrorCode.MinusFiveVoltOutOfRange,              ErrorResources.MinusFiveVoltOutOfRange                },
            { ErrorCode.BatteryVoltageOutOfRange,             ErrorResources.BatteryVoltageOutOfRange               },
            { ErrorCode.ADCCalibrationFailure,                ErrorResources.ADCCalibFailure                        },
            { ErrorCode.DIAGTemperatureError,                 ErrorResources.DiagTempError                          },
            { ErrorCode.IOPCommunicationFailure,              ErrorResources.IOPCommFailure                         },
            { ErrorCode.RunEndedBeforeInjection,              ErrorResources.RunEndedBeforeInj                      },
            { ErrorCode.StartAfterInjectionFail,              ErrorResources.StartAfterInjFail                      },
            { ErrorCode.DACCalibrationFailure,                ErrorResources.DACCalibFailure                        },
            { ErrorCode.FIDFlameout,                          ErrorResources.FIDFlameOut                            },
            { ErrorCode.StepMotorError,                       ErrorResources.StepMotorError                         },
            { ErrorCode.TCDAirLeak,                           ErrorResources.TCDAirLeak                             },
            { ErrorCode.CoolantSaverTimeoutExpired,           ErrorResources.CoolantSaverTimeoutExpired             },
            { ErrorCode.ColumnStandbyTimeoutExpired,          ErrorResources.ColumnStandbyTimeoutExpired            }
        };

        /// <summary>
        /// Time value of the previous snapshot, compared exactly in Update.
        /// </summary>
        private double m_LastErrorTime;
        /// <summary>
        /// Code of the previous snapshot, kept as an int so that it compares directly with the
        /// argument.
        /// </summary>
        private int m_LastErrorCode;
        /// <summary>
        /// Entry count of the previous snapshot; a change in the count alone is enough to raise an
        /// event, provided the new count is positive.
        /// </summary>
        private int m_LastNumberOfEventInLog;
        /// <summary>
        /// False after construction or Reset, which tells Update to take its arguments as the
        /// baseline instead of comparing them.
        /// </summary>
        private bool m_Initialized;
    }
}
