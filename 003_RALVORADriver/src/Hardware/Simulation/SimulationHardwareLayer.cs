/*
 * Simulates the instrument's hardware layer in memory, so that parameter reads and writes,
 * commands, ramps and timetables all go to one SimulatedParameters store, seeded at construction
 * for one of two detector set-ups. Inject or StartRun records the start time, marks the analysis
 * phase Running and arms a one-second timer. Each tick updates the elapsed runtime, generates the
 * points due since the previous tick and raises DataReceived. When the elapsed minutes exceed the
 * set runtime, which SendRamp derives from the oven program, the tick flags that batch as final
 * and calls StopRun. Every public access and every tick take m_Lock, so the timer thread and
 * callers never use the store at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MELVIDOR.GC.Ramp;
using RALVORA.Common;
using RALVORA.Common.Hardware;
using RALVORA.Common.Hardware.Constants;
using RALVORA.Common.Schema.ConfigurationParameters;
using RALVORA.Driver.Hardware.Constants;
using RALVORA.Driver.Hardware.Socket;

namespace RALVORA.Driver.Hardware.Simulation
{
    internal class SimulationHardwareLayer : IHardwareLayer
    {
        /// <summary>
        /// Guards m_SimulatedParameters, the run fields and the timer. Monitor locks are reentrant,
        /// so StopRun and StartRun can lock again when they are called from TimerCallback or
        /// Inject, which already hold the lock.
        /// </summary>
        private object m_Lock;
        private SimulatedParameters m_SimulatedParameters;
        /// <summary>
        /// Maps the AcquisitionFrequency parameter value to points per second; each halving of the
        /// key doubles the rate, so 8 gives 10 points per second. A value missing from the table
        /// makes the indexer in TimerCallback throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, double> m_FrequencyDictionary = new Dictionary<int, double> { { 64, 1.25 }, { 32, 2.5 }, { 16, 5.0 }, { 8, 10.0 }, { 4, 20.0 }, { 2, 40.0 }, { 1, 80.0 } };
        private Timer m_Timer;
        /// <summary>
        /// Wall-clock start of the current run; it stays DateTime.MinValue until the first
        /// StartRun.
        /// </summary>
        private DateTime m_StartRunTime;
        /// <summary>
        /// Count of points already sent in this run, so each tick emits only the new ones; StartRun
        /// resets it to 0.
        /// </summary>
        private int m_NumberOfPointsGenerated;

        public SimulationHardwareLayer(SimulationConfiguration simulationConfiguration)
        {
            m_StartRunTime = DateTime.MinValue;
            
            m_Lock = new object();
            m_SimulatedParameters = new SimulatedParameters();
            // Created disabled, with infinite due time and period; StartRun arms it to fire every
            // 1000 ms.
            m_Timer = new Timer(TimerCallback, new object(), Timeout.Infinite, Timeout.Infinite);

            // Any configuration other than SSLFID gets the on-column TCD set-up.
            if (simulationConfiguration == SimulationConfiguration.SSLFID)
            {
                ConfigurationGenerator.CreateSSLFIDConfiguration(m_SimulatedParameters);
                ParameterGenerator.CreateSSLFIDParameters(m_SimulatedParameters);
            }
            else
            {
                ConfigurationGenerator.CreateOnColumnTCDConfiguration(m_SimulatedParameters);
                ParameterGenerator.CreateOnColumnTCDParameters(m_SimulatedParameters);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread once per second after StartRun, and holds m_Lock for the
        /// whole tick.
        /// </summary>
        public void TimerCallback(object state)
        {
            lock (m_Lock)
            {
                // Data is produced only while state parameter 0 is Running; StopRun changes it,
                // which silences later ticks.
                if (m_SimulatedParameters.ReadInteger(StatusParametersId.AnalysisPhase) == (int)RunState.Running)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan difference = now - m_StartRunTime;

                    // Update the runtime. It is in minutes, .NET provides it in ms need to convert to minute
                    // for export rule.
                    m_SimulatedParameters.WriteDouble(StatusParametersId.GCCurrentRuntime, difference.TotalMinutes);
                    // With key 8 this gives 10.0 points per second.
                    double frequency = m_FrequencyDictionary[m_SimulatedParameters.ReadInteger(MethodParametersId.AcquisitionFrequency)];

                    // The point count comes from elapsed wall time and is truncated, so at 10
                    // points per second and 2.57 s elapsed it is 25.
                    int expectedPointCount = (int)(frequency * difference.TotalSeconds);

                    // GCSetRuntime is in minutes, as written by SendRamp; the run ends on the
                    // first tick strictly after it.
                    bool isRunFinished = difference.TotalMinutes > (m_SimulatedParameters.ReadDouble(StatusParametersId.GCSetRuntime));

                    // Generate Gaussian data only if event handler is subscribed
                    if (DataReceived != null)
                    {
                        double period = 1.0 / frequency; // In seconds
                        var gaussianData = new List<int>();
                        // Resumes at the first unsent index. Point times come from the index and
                        // the period, not from when the tick fires, so a late tick sends a larger
                        // batch with evenly spaced times.
                        for (int i = m_NumberOfPointsGenerated; i < expectedPointCount; i++)
                        {
                        	double time = i * period;
                            gaussianData.Add(GenerateGaussianData(time, 30.0, 1000000.0));
                        }
                        // This only advances while someone is subscribed, so points that fall due
                        // while nobody listens are sent in one batch to the next subscriber.
                        m_NumberOfPointsGenerated = expectedPointCount;
                        // Subscribers run while m_Lock is held, and the final batch of a run
                        // carries isRunFinished = true.
                        DataReceived(this, new DataReceivedEventArgs(gaussianData, isRunFinished));
                    }

                    if (isRunFinished)
                    {
                        StopRun();
                    }
                }
            }
        }

        /// <summary>
        /// Produces a train of peaks, one per width-long window, each centred in its window and
        /// half the height of the one before. The exponent uses a fixed spread of one time unit, so
        /// width only sets the spacing. With width 30 and height 1000000, t = 15 gives 1000000, t =
        /// 16 gives round(1000000 * e^-0.5) = 606531, t = 45 gives 500000, and t = 0 gives 0.
        /// </summary>
        private static int GenerateGaussianData(double retentionTime, double width, double height)
        {
            var n = (int)Math.Floor(retentionTime / width);
            var amp = height / Math.Pow(2.0, n);
            var val = (retentionTime % width) - width / 2.0;
            var res = Math.Pow(Math.E, -val * val / 2.0);
            return (int)Math.Round(res * amp);
        }

        #region IHardwareLayer

        public event EventHandler<DataReceivedEventArgs> DataReceived;
        public event EventHandler ConnectionLost
        {
            add
            {
                //not implemented - Connection is always working in simulation
            }
            remove
            {
            }
        }

        public void ActivateMethod()
        {
            //not implemented
        }

        public void ASFindHome()
        {
            //not implemented
        }

        public bool CheckIfComponentPresent(ComponentId componentId)
        {
            bool isComponentPresent;
            lock (m_Lock)
            {
                isComponentPresent = m_SimulatedParameters.CheckIfComponentPresent(componentId);
            }
            return isComponentPresent;
        }

        public void ClearAutoSamplerFault()
        {
            //not implemented
        }

        public void Connect(string deviceAddress, int dataPort)
        {
            //not implemented
        }

        public void Disconnect()
        {
            //not implemented
        }

        public void Dispose()
        {
            lock (m_Lock)
            {
                // The timer is disarmed before it is disposed, and both happen under the lock, so
                // no tick can be inside the locked callback body while the timer is torn down.
                m_Timer.Change(Timeout.Infinite, Timeout.Infinite);
                m_Timer.Dispose();
            }
        }

        public void ExecuteSimpleCommand(CommandId commandID)
        {
            lock (m_Lock)
            {
                // Only the two oven power commands change state; every other command is ignored.
                switch (commandID)
                {
                    case CommandId.TurnColumnOvenOff:
                        m_SimulatedParameters.WriteInteger(StatusParametersId.Oven.PowerStatus, 0);
                        break;
                    case CommandId.TurnColumnOvenOn:
                        m_SimulatedParameters.WriteInteger(StatusParametersId.Oven.PowerStatus, 1);
                        break;
                }
            }
        }

        public void FindTrayOrientation()
        {
            //not implemented
        }

        public Dictionary<int, ParameterInfoResponse> GetAllParametersInformation()
        {
            Dictionary<int, ParameterInfoResponse> dictionary;

            lock (m_Lock)
            {
                // The lock covers only fetching the dictionary; the caller uses it afterwards
                // without m_Lock.
                dictionary = m_SimulatedParameters.ParameterInformationDictionary;
            }

            return dictionary;
        }

        public ParameterInfoResponse GetParameterInformation(int parameterID)
        {
            ParameterInfoResponse response;
            lock (m_Lock)
            {
                response = m_SimulatedParameters.GetParameterInformation(parameterID);
            }
            return response;
        }

        public void Inject()
        {
            lock (m_Lock)
            {
                StartRun();
            }
        }

        public bool IsFindTrayOrientationOperationCompleted()
        {
            return true;
        }

        /// <summary>
        /// isMethod has no effect here or in the other read and write methods, because the
        /// simulation keeps one store.
        /// </summary>
        public double ReadDouble(int parameterId, bool isMethod = false)
        {
            double value;
            lock (m_Lock)
            {
                value = m_SimulatedParameters.ReadDouble(parameterId);
            }
            return value;
        }

        public T ReadEnum<T>(int parameterId, bool isMethod = false) where T : struct, IConvertible
        {
            T value;
            lock (m_Lock)
            {
                value = m_SimulatedParameters.ReadEnum<T>(parameterId);
            }
            return value;
        }

        public int ReadInteger(int parameterId, bool isMethod = false)
        {
            int value;
            lock (m_Lock)
            {
                value = m_SimulatedParameters.ReadInteger(parameterId);
            }
            return value;
        }

        public int ReadTypeOfComponent(ComponentId componentId)
        {
            int type;
            lock (m_Lock)
            {
                type = m_SimulatedParameters.ReadTypeOfComponent(componentId);
            }
            return type;
        }

        public T ReadTypeOfComponent<T>(ComponentId componentId) where T : struct, IConvertible
        {
            // Ignores componentId and returns default(T).
            return default(T);
        }

        public void SendRamp(GCRamp ramp)
        {
            lock (m_Lock)
            {
                // An empty ramp changes nothing; a non-empty one sets the initial value from its
                // first step's hardware value.
                if (ramp.Steps.Any())
                {
                    m_SimulatedParameters.WriteDouble(ramp.RampParametersId.InitialValueParameterId, ramp.Steps.First().HardwareValue);
                    // Only the oven program sets the run length that TimerCallback compares
                    // against.
                    if (ramp.RampParametersId.ProgramId == MethodParametersId.OvenProgram)
                    {
                        m_SimulatedParameters.WriteDouble(StatusParametersId.GCSetRuntime, ComputeRampRuntime(ramp));
                    }
                }
            }
        }

        public void SendTimetable(GCTimetable timetable)
        {
            lock (m_Lock)
            {
                if (timetable.Steps.Any())
                {
                    // Only the first step's parameters are applied; later steps are not replayed.
                    foreach (GCTimetableStepParameter parameter in timetable.Steps.First().Parameters)
                    {
                        SendTimetableParameter(parameter);
                    }
                }
            }
        }

        public void StartRun()
        {
            lock (m_Lock)
            {
                // Calling this during a run restarts it: the clock and the point count reset, and
                // the timer's next tick is again 1000 ms away.
                m_StartRunTime = DateTime.Now;
                m_NumberOfPointsGenerated = 0;
                m_SimulatedParameters.WriteInteger(StatusParametersId.AnalysisPhase, (int)RunState.Running);
                m_Timer.Change(1000, 1000);
            }
        }

        public void StopRun()
        {
            lock (m_Lock)
            {
                // Runtime reads as 0 once stopped, not as the final elapsed value.
                m_SimulatedParameters.WriteInteger(StatusParametersId.AnalysisPhase, (int)RunState.Ready);
                m_SimulatedParameters.WriteDouble(StatusParametersId.GCCurrentRuntime, 0.0);
            }
        }

        public void WriteDouble(int parameterId, double value, bool isMethod = false)
        {
            lock (m_Lock)
            {
                m_SimulatedParameters.WriteDouble(parameterId, value);
            }
        }

        public void WriteEnum<T>(int parameterId, T value, bool isMethod = false) where T : struct, IConvertible
        {
            lock (m_Lock)
            {
                m_SimulatedParameters.WriteEnum(parameterId, value);
            }
        }

        public void WriteInteger(int parameterId, int value, bool isMethod = false)
        {
            lock (m_Lock)
            {
                m_SimulatedParameters.WriteInteger(parameterId, value);
            }
        }

        public void GetError(out double time, out int errorCode, out int numberOfEventInLog)
        {
            // Not implemented
            time = 0;
            errorCode = 0;
            numberOfEventInLog = 0;
        }

        public void ReadParameters(IEnumerable<ParameterToRead> parametersInRequest, out Dictionary<int, ParameterReceivedFromInstrument> response)
        {
            response = new Dictionary<int, ParameterReceivedFromInstrument>();
            // Each requested ID is read both as an integer and as a double, each through its own
            // locked call. A repeated ID makes Dictionary.Add throw ArgumentException, and every
            // entry reports SUCCESS.
            foreach (ParameterToRead parameter in parametersInRequest)
            {
                response.Add((int)parameter.ParameterID, new ParameterReceivedFromInstrument()
                {
                    NaturalValue = ReadInteger((int)parameter.ParameterID),
                    RealValue = ReadDouble((int)parameter.ParameterID),
                    ServiceStatus = (uint)Constants.ServiceStatus.SUCCESS
                });
            }
        }

        #endregion

        /// <summary>
        /// Expects at least one step; SendRamp only calls it after checking Any. It adds the last
        /// step's time and hold time, then, when that step has a positive rate and a predecessor,
        /// the time to ramp between the two values. For example, Time 5, HoldTime 2 and values 100
        /// then 200 at rate 20 give 5 + 2 + 100 / 20 = 12.
        /// </summary>
        private static double ComputeRampRuntime(GCRamp ramp)
        {
            double rampRuntime = ramp.Steps.Last().Time + ramp.Steps.Last().HoldTime;
            if (ramp.Steps.Last().Rate > 0 && ramp.Steps.Count > 1)
            {
                double difference = Math.Abs(ramp.Steps.Last().Value - ramp.Steps.ElementAt(ramp.Steps.Count - 2).Value);
                rampRuntime += difference / ramp.Steps.Last().Rate;
            }
            return rampRuntime;
        }

        private void SendTimetableParameter(GCTimetableStepParameter parameter)
        {
            // Values of any type other than int, double or bool are skipped; bools are stored as 1
            // or 0.
            if (parameter.Value is int)
            {
                m_SimulatedParameters.WriteInteger(parameter.ParameterId.InitialValueParameterId, (int)parameter.Value);
            }
            if (parameter.Value is double)
            {
                m_SimulatedParameters.WriteDouble(parameter.ParameterId.InitialValueParameterId, (double)parameter.Value);
            }
            if (parameter.Value is bool)
            {
                m_SimulatedParameters.WriteInteger(parameter.ParameterId.InitialValueParameterId, (bool)parameter.Value ? 1 : 0);
            }
        }
    }
}
