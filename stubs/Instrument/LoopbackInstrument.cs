// Stands in for the gas chromatograph: answers the driver's control protocol on 127.0.0.1 and streams run data to its data port.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Instrument
{
    /// <summary>
    /// A small loopback instrument. Every number on the wire is big-endian, as the driver's
    /// NetworkHelper reverses each field; strings are one byte per character, zero padded.
    /// </summary>
    internal sealed class LoopbackInstrument
    {
        // Mirrors GC430Constants.TcpPort (GC430Socket connects to this port).
        private const int DefaultControlPort = 3900;
        // Used only until the driver writes parameter 185; must differ from the control port.
        private const int DefaultDataPort = 3901;
        // Mirrors GC430Constants.MagicNumber.
        private const uint MagicNumber = 821571832;
        // Mirror ServiceStatus (SUCCESS, FAILURE).
        private const uint Success = 0, Failure = 1;

        // Mirror ServiceId.
        private const uint EstablishConnection = 1, BreakConnection = 10, CheckComponentPresent = 110, DetermineComponentType = 115;
        private const uint ReadParameter = 200, WriteParameter = 205, ReadParameterInformation = 210, PresetProgram = 220;
        private const uint ReadProgramInformation = 225, InsertStep = 230, RemoveStep = 235, ExecuteCommand = 300;
        private const uint ReadParameters = 400, WriteParameters = 500;

        // Mirror CommandId.
        private const int StartRun = 2, StopRun = 3, TurnColumnOvenOff = 4, TurnColumnOvenOn = 5, Inject = 8;
        private const int FindTrayOrientation = 24, FindTrayOrientationClear = 34, StartSendingDataStream = 48, StopSendingDataStream = 49;

        // Mirror StatusParametersId (AnalysisPhase, GCCurrentRuntime, PowerStatus, GCSetRuntime,
        // UpdateTrayPositionComplete, LogTime, LogFault, LogFaultProgram, Signal) and the ids
        // HardwareLayer writes for the data socket (184 address, 185 port) and the simulation's data
        // rate code (186).
        private const int AnalysisPhase = 0, CurrentRuntime = 1, OvenPower = 19, SetRuntime = 85, TrayOrientationDone = 149;
        private const int LogTime = 166, LogFault = 167, LogFaultProgram = 5, DataAddress = 184, DataPort = 185, DataRate = 186;
        private const int Signal = 215;

        // Mirror MethodParametersId: the oven program and its parameters.
        private const int OvenProgram = 0, InitialHoldTime = 16, InitialTemperature = 17, StepTemperature = 23, StepHoldTime = 24, StepRampRate = 25;

        // HardwareLayer.IsInstrumentAllowedToControl takes phase 3 or 4 as "in run"; 2 is the
        // simulation's idle value.
        private const int PhaseIdle = 2, PhaseRunning = 4;

        // Mirror the driver's DataPacketHeaderId (Header, RawData). The trailer id
        // is neither, so the driver skips the 16-byte LastDataPacket.
        private const uint PacketIdHeader = 0, PacketIdRawData = 1, PacketIdTrailer = 2;

        // Mirror DataPacketType.
        private const int BeginRun = 4, InRun = 5, EndRun = 6, RunHeader = 7, RunTrailer = 8;

        private const int MaximumSteps = 25;
        private const int RecordsPerPacket = 64;

        // Parameter values of the driver's simulation (ParameterGenerator, ConfigurationGenerator):
        // "id=value", or "actual<nominal,nominal=value" for a set point read back as its actual value.
        // A value with a decimal point is a real parameter. The last line adds what the driver needs
        // at Connect (LockStatus 269 unlocked, RemoteControlEnable 252 on) and an empty error log.
        private const string CommonTable =
            "1=0.0 84=0 21=1 15=0 81=1 95=1 0=2 88=0.0 12=1.0 303=200.0 304=60.0 19=1 13<17,22=50 85=60.0 297=0 298=50.0 " +
            "299=10.0 8=10.0 7=250.0 263<180=0 264<183=0 79=7.0 206=0 18=450.0 5=0 43=450.0 10=0 168=450.0 " +
            "139=8 141=0 134=2 137=90 138=30.0 140=1256 136=1000000 105=1 106=90 107=90 121=0 122=0 129=0 132=0 133=0 143=1 " +
            "120=1 123=5 130=5.0 131=5.0 163=2.0 162=1 114=3 115=1 113=0 116=6 118=5.0 145=5.0 117=2 119=1 108=0 109=0 " +
            "111=0.0 112=0 110=1.0 144=5.0 124=1 127=0.0 128=0 125=1.0 126=5.0 " +
            "45=1 40=0 87<44=1 38<42,46=50 60=1 36=1 9=30.0 3<6=20 57=0.25 58=10.0 59=0 257<189=0 75<71=0 74<70=20 " +
            "73=20.0 34=5.0 35=120.0 26<52,55=10 " +
            "174=1 254=0 262<169=1 172<170,171=50 208<207=1 215=0.0 214<213=0 186=8 177=4 201=1 202=0 198<195,192=30 199<196,193=25 " +
            "252=1 269=0 149=0 166=0.0 167=-1";
        private const string SslFidTable = "305=1 2=2 142=1 27=40.0 211<255=9 200<197,194=300";
        private const string OnColumnTcdTable = "305=2 2=1 142=2 27<285,33=40 288<275=1 293=2.0 294=26 292=236.0 280=1 290<278=200 279=0 289<277=1";

        // ComponentId -> type, for the components present (ConfigurationGenerator); the others are absent.
        // SID=1, Injector=2, InjectorEFC=3, Detector=6, DetectorEFC=7, ExternalEvents=9, AnalogOut=10.
        private static readonly int[,] SslFidComponents = { { 1, 0 }, { 2, 1 }, { 3, 0 }, { 6, 0 }, { 7, 0 }, { 10, 0 } };
        private static readonly int[,] OnColumnTcdComponents = { { 9, 0 }, { 1, 1 }, { 2, 2 }, { 3, 3 }, { 6, 1 }, { 7, 3 }, { 10, 0 } };

        // Data rate code (parameter 186) to points per second, as in SimulationHardwareLayer.
        private static readonly Dictionary<int, double> Frequencies = new Dictionary<int, double> { { 64, 1.25 }, { 32, 2.5 }, { 16, 5.0 }, { 8, 10.0 }, { 4, 20.0 }, { 2, 40.0 }, { 1, 80.0 } };

        private readonly object m_Lock = new object();
        private readonly object m_DataLock = new object();
        private readonly Dictionary<long, double> m_Values = new Dictionary<long, double>();
        private readonly HashSet<int> m_RealIds = new HashSet<int>();
        private readonly List<int[]> m_Groups = new List<int[]>();
        private readonly Dictionary<int, int> m_Components = new Dictionary<int, int>();
        private readonly Dictionary<int, int> m_ProgramSteps = new Dictionary<int, int>();
        private readonly DateTime m_PowerOn = DateTime.Now;
        private readonly int m_ControlPort;
        private readonly int m_DefaultDataPort;
        private TcpListener m_Listener;
        private TcpClient m_Control;
        private TcpClient m_Data;
        private Thread m_RunThread;
        private volatile bool m_StreamOn;
        private volatile bool m_StopRequested;
        private volatile bool m_Quit;
        private int m_LogCount;
        private uint m_NextHandle = 1;

        private LoopbackInstrument(string configuration, int controlPort, int dataPort)
        {
            m_ControlPort = controlPort;
            m_DefaultDataPort = dataPort;
            bool tcd = configuration == "OnColumnTCD";
            Load(CommonTable);
            Load(tcd ? OnColumnTcdTable : SslFidTable);
            int[,] components = tcd ? OnColumnTcdComponents : SslFidComponents;
            for (int i = 0; i < components.GetLength(0); i++)
            {
                m_Components[components[i, 0]] = components[i, 1];
            }
        }

        public static int Main(string[] args)
        {
            string configuration = "SSLFID";
            int controlPort = DefaultControlPort;
            int dataPort = DefaultDataPort;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : string.Empty;
                bool valid = args[i] == "--config" && (value == "SSLFID" || value == "OnColumnTCD")
                    || args[i] == "--port" && int.TryParse(value, out controlPort)
                    || args[i] == "--data-port" && int.TryParse(value, out dataPort);
                if (!valid)
                {
                    Console.Error.WriteLine("usage: mono Instrument.exe [--config SSLFID|OnColumnTCD] [--port 3900] [--data-port 3901]");
                    return 2;
                }
                if (args[i] == "--config")
                {
                    configuration = value;
                }
            }

            var instrument = new LoopbackInstrument(configuration, controlPort, dataPort);
            instrument.Run();
            return 0;
        }

        private void Run()
        {
            m_Listener = new TcpListener(IPAddress.Loopback, m_ControlPort);
            m_Listener.Start();
            Say("listening on 127.0.0.1:{0}, configuration {1}; commands: set ID VALUE, error CODE, quit",
                m_ControlPort, m_Components.ContainsKey(9) ? "OnColumnTCD" : "SSLFID");
            var server = new Thread(Serve) { IsBackground = true };
            server.Start();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                int id;
                double value;
                if (words.Length == 1 && words[0] == "quit")
                {
                    break;
                }
                else if (words.Length == 3 && words[0] == "set" && int.TryParse(words[1], out id)
                    && double.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    lock (m_Lock)
                    {
                        Write(id, 0, value);
                    }
                    Say("parameter {0} = {1}", id, value.ToString(CultureInfo.InvariantCulture));
                }
                else if (words.Length == 2 && words[0] == "error" && int.TryParse(words[1], out id))
                {
                    lock (m_Lock)
                    {
                        m_LogCount++;
                        Write(LogTime, 0, (DateTime.Now - m_PowerOn).TotalMinutes);
                        Write(LogFault, 0, id);
                    }
                    Say("error {0} logged ({1} in log)", id, m_LogCount);
                }
                else if (words.Length > 0)
                {
                    Say("unknown command; use: set ID VALUE, error CODE, quit");
                }
            }

            // Shut down: stop the run, the listener, the control and the data connections.
            Thread runThread;
            lock (m_Lock)
            {
                m_Quit = true;
                m_StopRequested = true;
                runThread = m_RunThread;
            }
            if (runThread != null)
            {
                runThread.Join(3000);
            }
            m_Listener.Stop();
            TcpClient control = m_Control;
            if (control != null)
            {
                control.Close();
            }
            server.Join(3000);
            CloseData();
            Say("stopped");
        }

        #region Control connection

        private void Serve()
        {
            while (!m_Quit)
            {
                TcpClient client;
                try
                {
                    client = m_Listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                m_Control = client;
                Say("driver connected from {0}", client.Client.RemoteEndPoint);
                try
                {
                    client.NoDelay = true;
                    NetworkStream stream = client.GetStream();
                    byte[] header = new byte[20];
                    while (ReadFull(stream, header))
                    {
                        // Header: MagicNumber, ClientID, ServiceID, SequenceNumber, Size (payload bytes).
                        uint service = GetU(header, 8);
                        uint size = GetU(header, 16);
                        if (GetU(header, 0) != MagicNumber)
                        {
                            Say("warning: magic number {0} in request, expected {1}", GetU(header, 0), MagicNumber);
                        }
                        if (size > 1 << 20)
                        {
                            break;
                        }
                        byte[] data = new byte[size];
                        if (!ReadFull(stream, data))
                        {
                            break;
                        }

                        byte[] reply;
                        lock (m_Lock)
                        {
                            reply = Handle(service, data);
                        }

                        // The answer repeats the request's header with the size of the answer.
                        byte[] frame = new byte[header.Length + reply.Length];
                        Array.Copy(header, frame, header.Length);
                        PutU(frame, 16, (uint)reply.Length);
                        Array.Copy(reply, 0, frame, header.Length, reply.Length);
                        stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
                finally
                {
                    client.Close();
                    m_Control = null;
                }
                Say("driver disconnected");
                CloseData();
            }
        }

        private byte[] Handle(uint service, byte[] data)
        {
            // Requests start with the connection handle; the fields below are named after the
            // driver's request structures.
            data = Pad(data, 32);
            switch (service)
            {
                case EstablishConnection:
                    {
                        // LogOnRequest: handle, type, module (1 byte), service name (80 bytes) at 9, ...
                        uint handle = m_NextHandle++;
                        m_StreamOn = false;
                        CloseData();
                        Say("log on, service '{0}', handle {1}", GetString(data, 9, 80), handle);
                        // LogOnResponse: status, handle, ethernet address (20 characters).
                        byte[] reply = new byte[28];
                        PutU(reply, 0, Success);
                        PutU(reply, 4, handle);
                        // The ethernet address in the log-on answer is always this fixed all-zero
                        // text, whereas an instrument on a network reports its own hardware
                        // address there.
                        Encoding.ASCII.GetBytes("00:00:00:00:00:00", 0, 17, reply, 8);
                        return reply;
                    }
                case BreakConnection:
                    Say("break connection");
                    m_StreamOn = false;
                    return Words(Success);
                case CheckComponentPresent:
                    // CheckComponentPresentRequest: handle, channel, component category.
                    return Words(Success, m_Components.ContainsKey((int)GetU(data, 8)) ? 1u : 0u);
                case DetermineComponentType:
                    {
                        int type;
                        m_Components.TryGetValue((int)GetU(data, 8), out type);
                        return Words(Success, (uint)type);
                    }
                case ReadParameter:
                    {
                        // ReadParameterRequest: handle, method, channel, step, id.
                        // ReadParameterResponse: status, real, natural.
                        double value = Read((int)GetU(data, 16), GetU(data, 12));
                        byte[] reply = new byte[16];
                        PutU(reply, 0, Success);
                        PutD(reply, 4, value);
                        PutU(reply, 12, (uint)ToNatural(value));
                        return reply;
                    }
                case WriteParameter:
                    // WriteParameterRequest: handle, method, channel, step, id, real, natural.
                    Write((int)GetU(data, 16), GetU(data, 12), Pick(GetD(data, 20), (int)GetU(data, 28)));
                    return Words(Success);
                case ReadParameterInformation:
                    return Information((int)GetU(data, 16));
                case PresetProgram:
                    // PresetProgramRequest: handle, method, channel, program.
                    m_ProgramSteps[(int)GetU(data, 12)] = 1;
                    return Words(Success);
                case InsertStep:
                case RemoveStep:
                    {
                        // AddRemoveProgramStepRequest: handle, method, channel, program, step.
                        int program = (int)GetU(data, 12);
                        int steps;
                        m_ProgramSteps.TryGetValue(program, out steps);
                        steps = service == InsertStep ? steps + 1 : Math.Max(0, steps - 1);
                        if (steps > MaximumSteps)
                        {
                            return Words(Failure);
                        }
                        m_ProgramSteps[program] = steps;
                        return Words(Success);
                    }
                case ReadProgramInformation:
                    {
                        // ProgramInformationResponse: status, total steps, maximum steps. Program 5
                        // is the error log (HardwareLayer.GetError).
                        int program = (int)GetU(data, 12);
                        int steps;
                        m_ProgramSteps.TryGetValue(program, out steps);
                        return Words(Success, (uint)(program == LogFaultProgram ? m_LogCount : steps), MaximumSteps);
                    }
                case ExecuteCommand:
                    // ExecuteCommandRequest: handle, channel, command.
                    Execute((int)GetU(data, 8));
                    return Words(Success);
                case ReadParameters:
                    {
                        // ParametersRequest (handle, count), then per item: method, channel, step, id.
                        // ParametersResponse (status, count), then per item: real, natural, status.
                        int count = (int)Math.Min(GetU(data, 4), (uint)(data.Length - 8) / 16);
                        byte[] reply = new byte[8 + count * 16];
                        PutU(reply, 0, Success);
                        PutU(reply, 4, (uint)count);
                        for (int i = 0; i < count; i++)
                        {
                            double value = Read((int)GetU(data, 8 + i * 16 + 12), GetU(data, 8 + i * 16 + 8));
                            PutD(reply, 8 + i * 16, value);
                            PutU(reply, 8 + i * 16 + 8, (uint)ToNatural(value));
                            PutU(reply, 8 + i * 16 + 12, Success);
                        }
                        return reply;
                    }
                case WriteParameters:
                    {
                        // ParametersRequest (handle, count), then per item: method, channel, step, id,
                        // real, natural. The answer is ParametersResponse and one status per item.
                        int count = (int)Math.Min(GetU(data, 4), (uint)(data.Length - 8) / 28);
                        byte[] reply = new byte[8 + count * 4];
                        PutU(reply, 0, Success);
                        PutU(reply, 4, (uint)count);
                        for (int i = 0; i < count; i++)
                        {
                            int offset = 8 + i * 28;
                            Write((int)GetU(data, offset + 12), GetU(data, offset + 8), Pick(GetD(data, offset + 16), (int)GetU(data, offset + 24)));
                            PutU(reply, 8 + i * 4, Success);
                        }
                        Say("wrote {0} parameter(s)", count);
                        return reply;
                    }
                default:
                    Say("unknown service {0}", service);
                    return Words(Failure);
            }
        }

        private byte[] Information(int id)
        {
            // ParameterInfoResponse: status, category, data type (0 integer, 1 real), static limits
            // used, static upper, static lower, current upper, current lower, default, static
            // precision, current precision, units. The simulation gives parameter 6 an upper limit of 100.
            byte[] reply = new byte[76];
            PutU(reply, 0, Success);
            PutU(reply, 8, m_RealIds.Contains(id) ? 1u : 0u);
            PutD(reply, 32, id == 6 ? 100 : 0);
            PutD(reply, 48, Read(id, 0));
            return reply;
        }

        private void Execute(int command)
        {
            Say("command {0}", command);
            switch (command)
            {
                case StartRun:
                case Inject:
                    BeginRunStream();
                    break;
                case StopRun:
                    m_StopRequested = true;
                    break;
                case TurnColumnOvenOff:
                case TurnColumnOvenOn:
                    Write(OvenPower, 0, command == TurnColumnOvenOn ? 1 : 0);
                    break;
                case FindTrayOrientationClear:
                case FindTrayOrientation:
                    Write(TrayOrientationDone, 0, command == FindTrayOrientation ? 1 : 0);
                    break;
                case StartSendingDataStream:
                    m_StreamOn = true;
                    ConnectData();
                    break;
                case StopSendingDataStream:
                    m_StreamOn = false;
                    break;
            }
        }

        #endregion

        #region Parameters

        private void Load(string table)
        {
            foreach (string entry in table.Split(' '))
            {
                string[] idAndValue = entry.Split('=');
                string[] ids = idAndValue[0].Split('<', ',');
                double value = double.Parse(idAndValue[1], CultureInfo.InvariantCulture);
                var group = new int[ids.Length];
                for (int i = 0; i < ids.Length; i++)
                {
                    group[i] = int.Parse(ids[i], CultureInfo.InvariantCulture);
                    m_Values[Key(group[i], 0)] = value;
                    if (idAndValue[1].Contains("."))
                    {
                        m_RealIds.Add(group[i]);
                    }
                }
                if (group.Length > 1)
                {
                    m_Groups.Add(group);
                }
            }
        }

        private double Read(int id, uint step)
        {
            double value;
            m_Values.TryGetValue(Key(id, step), out value);
            return value;
        }

        private void Write(int id, uint step, double value)
        {
            m_Values[Key(id, step)] = value;
            // Writing a set point moves its actual value (and its other set point ids) at once.
            if (step == 0)
            {
                foreach (int[] group in m_Groups)
                {
                    if (Array.IndexOf(group, id) > 0)
                    {
                        foreach (int member in group)
                        {
                            m_Values[Key(member, 0)] = value;
                        }
                    }
                }
            }
        }

        private static long Key(int id, uint step)
        {
            return ((long)step << 32) | (uint)id;
        }

        /// <summary>
        /// The driver fills one value slot and leaves the other 0 (ParametersToWrite), or puts the
        /// same number in both (the data socket details).
        /// </summary>
        private static double Pick(double real, int natural)
        {
            return real != 0 ? real : natural;
        }

        private static int ToNatural(double value)
        {
            return (int)Math.Round(Math.Max(int.MinValue, Math.Min(int.MaxValue, value)));
        }

        #endregion

        #region Run data

        private void BeginRunStream()
        {
            if (m_RunThread != null && m_RunThread.IsAlive)
            {
                return;
            }
            ConnectData();
            m_StopRequested = false;
            Write(AnalysisPhase, 0, PhaseRunning);
            Write(CurrentRuntime, 0, 0);
            double rate;
            if (!Frequencies.TryGetValue(ToNatural(Read(DataRate, 0)), out rate))
            {
                rate = 10;
            }
            // The run lasts the oven program when the driver has sent one, else parameter 85.
            int steps;
            if (m_ProgramSteps.TryGetValue(OvenProgram, out steps))
            {
                double minutes = Read(InitialHoldTime, 0);
                double temperature = Read(InitialTemperature, 0);
                for (uint step = 0; step < steps; step++)
                {
                    double ramp = Read(StepRampRate, step);
                    minutes += (ramp > 0 ? Math.Abs(Read(StepTemperature, step) - temperature) / ramp : 0) + Read(StepHoldTime, step);
                    temperature = Read(StepTemperature, step);
                }
                Write(SetRuntime, 0, minutes);
            }
            double seconds = Read(SetRuntime, 0) * 60;
            Say("run started: {0} s at {1} points/s", seconds.ToString(CultureInfo.InvariantCulture), rate.ToString(CultureInfo.InvariantCulture));
            m_RunThread = new Thread(() => StreamRun(rate, seconds)) { IsBackground = true };
            m_RunThread.Start();
        }

        private void StreamRun(double rate, double seconds)
        {
            // FirstDataPacket: type, detector sources, record size, frequency, LSB in microvolts.
            SendPacket(PacketIdHeader, Ints(RunHeader, 1, 20, (int)Math.Round(rate), 1));
            SendPacket(PacketIdRawData, RawPacket(BeginRun, 0, 0, rate));
            DateTime start = DateTime.Now;
            int sent = 0;
            bool end = false;
            while (!end)
            {
                Thread.Sleep(250);
                double elapsed = Math.Min((DateTime.Now - start).TotalSeconds, seconds);
                lock (m_Lock)
                {
                    end = elapsed >= seconds || m_StopRequested;
                    Write(CurrentRuntime, 0, elapsed / 60);
                    Write(Signal, 0, Level(elapsed));
                }
                int due = (int)(rate * elapsed);
                while (due - sent > (end ? RecordsPerPacket : 0))
                {
                    int count = Math.Min(RecordsPerPacket, due - sent);
                    SendPacket(PacketIdRawData, RawPacket(InRun, sent, count, rate));
                    sent += count;
                }
                if (end)
                {
                    lock (m_Lock)
                    {
                        Write(AnalysisPhase, 0, PhaseIdle);
                        Write(CurrentRuntime, 0, 0);
                    }
                    SendPacket(PacketIdRawData, RawPacket(EndRun, sent, due - sent, rate));
                    // LastDataPacket: type, bunch size, begin and end run time (seconds).
                    SendPacket(PacketIdTrailer, Ints(RunTrailer, RecordsPerPacket, 0, (int)elapsed));
                    sent = due;
                }
            }
            Say("run ended: {0} points", sent);
        }

        /// <summary>
        /// RawDataPacket: type, record count, then 64 records of (record type, 4 readings).
        /// </summary>
        private static byte[] RawPacket(int type, int first, int count, double rate)
        {
            byte[] packet = new byte[8 + RecordsPerPacket * 20];
            PutU(packet, 0, (uint)type);
            PutU(packet, 4, (uint)count);
            for (int i = 0; i < count; i++)
            {
                PutU(packet, 8 + i * 20 + 4, (uint)Level((first + i) / rate));
            }
            return packet;
        }

        /// <summary>
        /// A plain signal: a baseline with a peak at 5 seconds, repeated every 30 seconds.
        /// </summary>
        private static int Level(double time)
        {
            double offset = time % 30 - 5;
            return 1000 + (int)Math.Round(100000 * Math.Exp(-offset * offset / 8));
        }

        private void ConnectData()
        {
            lock (m_DataLock)
            {
                if (m_Data != null)
                {
                    return;
                }
            }
            int port = ToNatural(Read(DataPort, 0));
            if (port <= 0)
            {
                port = m_DefaultDataPort;
            }
            if (port == m_ControlPort)
            {
                Say("warning: data port {0} is the control port; not connecting", port);
                return;
            }
            // Parameter 184 holds the address bytes as an int; the stand-in stays on loopback.
            byte[] address = BitConverter.GetBytes(ToNatural(Read(DataAddress, 0)));
            var client = new TcpClient();
            try
            {
                client.NoDelay = true;
                client.Connect(IPAddress.Loopback, port);
            }
            catch (SocketException ex)
            {
                client.Close();
                Say("data connection to 127.0.0.1:{0} failed: {1}", port, ex.Message);
                return;
            }
            lock (m_DataLock)
            {
                m_Data = client;
            }
            Say("data connection to 127.0.0.1:{0} (driver gave {1})", port, new IPAddress(address));
        }

        private void CloseData()
        {
            lock (m_DataLock)
            {
                if (m_Data != null)
                {
                    m_Data.Close();
                    m_Data = null;
                }
            }
        }

        /// <summary>
        /// Sends a DataPacketHeader (magic, packet id, bytes to follow), then the packet, in one write.
        /// </summary>
        private void SendPacket(uint packetId, byte[] packet)
        {
            lock (m_DataLock)
            {
                if (m_Data == null || !m_StreamOn)
                {
                    return;
                }
                try
                {
                    NetworkStream stream = m_Data.GetStream();
                    byte[] frame = new byte[12 + packet.Length];
                    PutU(frame, 0, MagicNumber);
                    PutU(frame, 4, packetId);
                    PutU(frame, 8, (uint)packet.Length);
                    Array.Copy(packet, 0, frame, 12, packet.Length);
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException || ex is InvalidOperationException)
                {
                    Say("data connection lost: {0}", ex.Message);
                    m_Data.Close();
                    m_Data = null;
                }
            }
        }

        #endregion

        #region Bytes

        private static bool ReadFull(NetworkStream stream, byte[] buffer)
        {
            int index = 0;
            while (index < buffer.Length)
            {
                int count = stream.Read(buffer, index, buffer.Length - index);
                if (count <= 0)
                {
                    return false;
                }
                index += count;
            }
            return true;
        }

        private static byte[] Pad(byte[] data, int length)
        {
            if (data.Length < length)
            {
                Array.Resize(ref data, length);
            }
            return data;
        }

        private static uint GetU(byte[] data, int offset)
        {
            return (uint)(data[offset] << 24 | data[offset + 1] << 16 | data[offset + 2] << 8 | data[offset + 3]);
        }

        private static double GetD(byte[] data, int offset)
        {
            return BitConverter.Int64BitsToDouble((long)GetU(data, offset) << 32 | GetU(data, offset + 4));
        }

        private static string GetString(byte[] data, int offset, int length)
        {
            int end = Array.IndexOf(data, (byte)0, offset, length);
            return Encoding.ASCII.GetString(data, offset, (end < 0 ? offset + length : end) - offset);
        }

        private static void PutU(byte[] data, int offset, uint value)
        {
            data[offset] = (byte)(value >> 24);
            data[offset + 1] = (byte)(value >> 16);
            data[offset + 2] = (byte)(value >> 8);
            data[offset + 3] = (byte)value;
        }

        private static void PutD(byte[] data, int offset, double value)
        {
            long bits = BitConverter.DoubleToInt64Bits(value);
            PutU(data, offset, (uint)(bits >> 32));
            PutU(data, offset + 4, (uint)bits);
        }

        private static byte[] Words(params uint[] words)
        {
            byte[] data = new byte[words.Length * 4];
            for (int i = 0; i < words.Length; i++)
            {
                PutU(data, i * 4, words[i]);
            }
            return data;
        }

        private static byte[] Ints(params int[] values)
        {
            return Words(Array.ConvertAll(values, v => (uint)v));
        }

        private static void Say(string format, params object[] args)
        {
            Console.WriteLine("instrument: " + string.Format(CultureInfo.InvariantCulture, format, args));
        }

        #endregion
    }
}
