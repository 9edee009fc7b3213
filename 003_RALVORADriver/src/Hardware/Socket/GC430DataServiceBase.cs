/*
 * Listens for a TCP data connection through GC430DataSocket, cuts the byte stream into alternating
 * header and body packets, and raises DataReceived with scaled detector readings. How a body is
 * decoded depends on the PacketID of the header before it: a header-type body sets the reading
 * multiplier, and a raw-data body is turned into readings. A run flag, set by BeginRun and cleared
 * by EndRun or ShortRun, decides which raw packets are reported. The parse state lives in the
 * instance between socket callbacks, so the bytes must arrive in order on one connection.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using RALVORA.Driver.Hardware.Helper;

namespace RALVORA.Driver.Hardware.Socket
{
    internal class GC430DataServiceBase : IDisposable
    {
        private GC430DataSocket m_DataSocket;
        /// <summary>
        /// Holds the latest header: its BytesToFollow sets how many bytes the next body takes, and
        /// its PacketID decides how that body is decoded.
        /// </summary>
        private DataPacketHeader m_LastDataPacketHeader = new DataPacketHeader();

        /// <summary>
        /// Bytes received and not yet handed on as a whole header or packet.
        /// </summary>
        private readonly List<byte> m_ReceivedBytes = new List<byte>();

        /// <summary>
        /// Multiplier for raw readings. It starts at 1, so readings pass through unscaled until a
        /// header-type body sets it.
        /// </summary>
        private int m_LSBMicroVolts;

        /// <summary>
        ///     Индикатор пришел ли пакет с заголовочными данными, или чтение данных не начиналось - неверно true.
        /// </summary>
        private bool m_IsHeaderPacketArrived;

        /// <summary>
        /// True from a BeginRun packet until an EndRun or ShortRun packet; raw packets outside that
        /// window are not reported.
        /// </summary>
        private bool m_IsRunInProgress;

        public GC430DataServiceBase()
        {
            m_DataSocket = new GC430DataSocket();
            m_LSBMicroVolts = 1;

            m_DataSocket.OnData += DataSocket_OnData;
        }

        public void StartListen(int port)
        {
            m_DataSocket.StartListen(port);
        }

        public event EventHandler<DataReceivedEventArgs> DataReceived;

        #region Destructor

        ~GC430DataServiceBase()
        {
            Dispose(false);
        }

        #endregion

        #region IDispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool cleanManaged)
        {
            // The finalizer path returns at once, so the socket is released only through
            // Dispose(). m_DataSocket is kept, so a second Dispose() repeats both steps;
            // GC430DataSocket.Dispose tolerates that because it nulls its sockets.
            if (!cleanManaged || m_DataSocket == null) return;
            m_DataSocket.OnData -= DataSocket_OnData;
            m_DataSocket.Dispose();
        }

        #endregion

        #region Private methodss

        /// <summary>
        ///     Обработчик полученных по сокету данных.
        /// </summary>
        /// <param name="sender">объект, вызвавший событие</param>
        /// <param name="e">данные события</param>
        private void DataSocket_OnData(object sender, SocketDataEventArgs e)
        {
            // TCP keeps no packet boundaries: the stream is cut into a header, then the packet of
            // the length the header gives.
            m_ReceivedBytes.AddRange(e.Data);
            // With no header pending, length is the size of DataPacketHeader; after a header it is
            // BytesToFollow. If a header says 100 bytes follow and only 60 have arrived, the loop
            // does not run and those 60 bytes wait in m_ReceivedBytes for the next call.
            int length = m_IsHeaderPacketArrived ? (int)m_LastDataPacketHeader.BytesToFollow : Marshal.SizeOf(typeof(DataPacketHeader));
            while (m_ReceivedBytes.Count >= length)
            {
                byte[] packet = m_ReceivedBytes.GetRange(0, length).ToArray();
                m_ReceivedBytes.RemoveRange(0, length);
                ProcessReceivedPacket(packet);
                // Recomputed after each packet because ProcessReceivedPacket flips
                // m_IsHeaderPacketArrived. Header and body lengths therefore alternate within one
                // call, and several packets arriving in one chunk are all handled.
                length = m_IsHeaderPacketArrived ? (int)m_LastDataPacketHeader.BytesToFollow : Marshal.SizeOf(typeof(DataPacketHeader));
            }
        }

        /// <summary>
        ///     Обрабатывает полученый пакет.
        /// </summary>
        /// <param name="data">данные из пакета</param>
        private void ProcessReceivedPacket(byte[] data)
        {
            var bytes = new List<byte>();
            bytes.AddRange(data);
            var counter = 0;
            if (data.Length == Marshal.SizeOf(typeof (DataPacketHeader)))
            {
                m_LastDataPacketHeader = NetworkHelper.ByteArrayToStructure<DataPacketHeader>(bytes.GetRange(counter, Marshal.SizeOf(typeof (DataPacketHeader))).ToArray());
                m_IsHeaderPacketArrived = true;
            }
            else if (m_IsHeaderPacketArrived)
            {
                // A PacketID other than Header or RawData leaves the body unused; the flag is
                // still cleared below, so the next bytes are read as a header again.
                switch (m_LastDataPacketHeader.PacketID)
                {
                    case (int) DataPacketHeaderId.Header:
                        ProcessHeaderPacket(data);
                        break;
                    case (int) DataPacketHeaderId.RawData:
                        ProcessDataPacket(data);
                        break;
                }
                m_IsHeaderPacketArrived = false;
            }
        }

        /// <summary>
        ///     Обрабатывет полученные данные детекторов.
        /// </summary>
        /// <param name="dataBytes">массив байт с данными</param>
        private void ProcessDataPacket(byte[] dataBytes)
        {
            var rawDataPacket = NetworkHelper.ByteArrayToStructure<RawDataPacket>(dataBytes);
            var packetType = (DataPacketType) rawDataPacket.PacketType;
            // Only these four types carry readings that get reported; a raw packet of any other
            // type is decoded but its readings are dropped.
            DataPacketType[] dataPacketTypes = { DataPacketType.BeginRun, DataPacketType.InRun, DataPacketType.EndRun, DataPacketType.ShortRun };
            var isLastRunPacket = (packetType == DataPacketType.EndRun || packetType == DataPacketType.ShortRun);

            // The flag is set before the check below, so the BeginRun packet's own readings are
            // sent.
            if (packetType == DataPacketType.BeginRun)
                m_IsRunInProgress = true;

            if (m_IsRunInProgress && dataPacketTypes.Contains(packetType))
            {
                var dataForAllDetectors = new List<int>();
                var records = rawDataPacket.DataRecords;
                // A null record array counts as empty, and the loop stops at the smaller of
                // ActualRecordCount and the array length: a count of 10 with 8 records reads 8.
                var recordLimit = records == null ? 0 : records.Length;
                for (int i = 0; i < rawDataPacket.ActualRecordCount && i < recordLimit; i++)
                {
                    var record = records[i];
                    // Only the first element of RawReadingSource is used for each record, scaled
                    // by m_LSBMicroVolts: a raw 250 with a multiplier of 4 gives 1000.
                    dataForAllDetectors.Add(record.RawReadingSource[0] * m_LSBMicroVolts);
                }
                SendData(isLastRunPacket, dataForAllDetectors);
            }
            // The flag is cleared after the data is sent, so the closing packet is still reported;
            // an EndRun or ShortRun that arrives outside a run simply leaves the flag false.
            if (isLastRunPacket)
            {
                m_IsRunInProgress = false;
            }
        }

        /// <summary>
        ///     Посылает событие с полученными данными всем детекторам.
        /// </summary>
        /// <param name="isLastRunPacket">последний ли пакет</param>
        /// <param name="dataForAllDetectors">данные всех детекторов</param>
        private void SendData(bool isLastRunPacket, List<int> dataForAllDetectors)
        {
            // With no subscriber, the decoded readings are dropped.
            if (DataReceived != null)
            {
                DataReceived(this, new DataReceivedEventArgs(dataForAllDetectors, isLastRunPacket));
            }
        }

        /// <summary>
        ///     Обрабатывает полученные заголовочные параметры.
        /// </summary>
        /// <param name="dataBytes">массив байт</param>
        private void ProcessHeaderPacket(byte[] dataBytes)
        {
            var firstDataPacket = NetworkHelper.ByteArrayToStructure<FirstDataPacket>(dataBytes);
            // The new multiplier applies only to raw packets decoded after this point; readings
            // already sent keep the old scale.
            m_LSBMicroVolts = firstDataPacket.LSBMicroVolts;
        }

        #endregion
    }
}
