using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using RALVORA.Common.i18n;
using RALVORA.Driver.Hardware.Helper;
using MELVIDOR.GC.Exception;

namespace RALVORA.Driver.Hardware.Socket
{
    /// <summary>
    /// The communication class is used to send request to the instrument and to read the answer
    /// sent back to us.
    /// </summary>
    internal sealed class GC430Socket : IDisposable
    {
        #region Attributes
        /// <summary>
        /// Attribute that represents the network object used to communicate with the instrument.
        /// </summary>
        private TcpClient m_ClientSocket;

        private NetworkStream m_SocketStream;

        /// <summary>
        /// The sequence number that should always be incremented for each request. It will be inserted
        /// into the request message and will be compared to the sequence number of the answer. If they
        /// are different, then the answer is not for you. Skip it and wait for the next answer
        /// </summary>
        private uint m_SequenceNumber;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public GC430Socket()
        {
            m_ClientSocket = null;
            m_SocketStream = null;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The method tries to connect to the instrument.
        /// </summary>
        /// <exception cref="ConnectionFailedException">The instrument cannot be reached because the connection failed for some reason.</exception>
        public void Connect(string ipAddress)
        {
            // Disconnect before connecting again
            Disconnect();

            // A new client is created on every call; Disconnect only releases the previous one
            // when it still reports Connected, so a dropped client is simply replaced here.
            m_ClientSocket = new TcpClient();
            try
            {
                // Connect to the IP address specified by the configuration
                // The instrument listens to port 3900 on all its IP addresses configured (ethernet, PCI)
                m_ClientSocket.Connect(IPAddress.Parse(ipAddress), Constants.GC430Constants.TcpPort);

                // Ensure that our request will be sent immediately, not waiting for Nagle optimization.
                m_ClientSocket.NoDelay = true;

                // Set a timeout for both sending and receiving a request
                m_ClientSocket.ReceiveTimeout = 5000;
                // Socket-level and stream-level timeouts are both set to 5000 ms so a blocked
                // write or read cannot hang the driver indefinitely.
                m_ClientSocket.SendTimeout = 5000;
                m_SocketStream = m_ClientSocket.GetStream();
                m_SocketStream.ReadTimeout = 5000;
                m_SocketStream.WriteTimeout = 5000;
            }
            catch (SocketException ex)
            {
                // Control if a an exception is thrown when trying to connect to the instrument
                // Thus we can log a meaningful message to the user about what happen
                string localizableErrorMessage = string.Format(CultureInfo.CurrentCulture, i18n.ConnectionFailedDueToTheFollowingReasonX, ex.Message);
                // The audit text is formatted with the invariant culture so logs read the same on
                // every workstation, while the first text follows the user's culture.
                string notLocalizableErrorMessage = string.Format(CultureInfo.InvariantCulture, AuditMessageResources.ConnectionFailedDueToTheFollowingReasonX, ex.Message);
                throw new ConnectionFailedException(ex, localizableErrorMessage, notLocalizableErrorMessage);
            }
        }

        /// <summary>
        /// The method will send the request to the instrument.
        /// It will block the caller until the answer has been sent back thanks to the timeout defined above.
        /// </summary>
        /// <param name="serviceId">The service id that is going to be enclosed into the request</param>
        /// <param name="data">The parameters</param>
        /// <param name="response">The response in bytes. It corresponds to a response structure specific for each service id.</param>
        /// <param name="responseLength">The length of the data returned</param>
        /// <exception cref="HardwareException">
        /// GC430Socket.SendRequest An error occured while sending data to the instrument.
        /// </exception>
        public void SendRequest(Constants.ServiceId serviceId, byte[] data, out byte[] response, out int responseLength)
        {
            // A null client or stream means Connect was never called or failed; the request is refused
            // instead of sending nothing.
            if (m_ClientSocket == null || m_SocketStream == null)
            {
                throw new HardwareException(i18n.NotConnectedToTheInstrumentPleaseConnectBeforeSendingRequests,
                    AuditMessageResources.NotConnectedToTheInstrumentPleaseConnectBeforeSendingRequests);
            }

            // Building the header consumes the next sequence number, so every call, even one
            // that later fails, advances the counter.
            Header header = BuildHeader((uint)serviceId, data.Length);

            // Microsoft Service Pack 3 for VS 2010 is mandatory to have the right behaviour of the Marshal.SizeOf method.
            int headerSize = System.Runtime.InteropServices.Marshal.SizeOf(header);

            // The request is the marshalled header immediately followed by the payload; for a
            // 20-byte header and 8 bytes of data the buffer is 28 bytes.
            byte[] request = new byte[headerSize + data.Length];
            // The header is written in network byte order, fields reversed by NetworkHelper,
            // into the first headerSize bytes.
            NetworkHelper.StructureToByteArray(ref header, request);
            Array.Copy(data, 0, request, headerSize, data.Length);

            // Ensure that no data is ready to be written
            Flush();
            // Stale bytes were drained just before, so the next bytes read should belong to
            // this request's reply.
            m_SocketStream.Write(request, 0, request.Length);

            // The reply is matched against the sequence number just sent, not the counter,
            // which has already moved on.
            Read(header.SequenceNumber, out response, out responseLength);
        }

        /// <summary>
        /// The method tries to read the instrument response.
        /// It will block the caller until the answer has been sent back.
        /// </summary>
        /// <param name="response">The response in bytes. It corresponds to a response structure specific for each service id.</param>
        /// <param name="dataSize">The current length of the answer</param>
        /// <exception cref="HardwareException">An error occured while reading data from the instrument.</exception>
        private void Read(uint expectedSequenceNumber, out byte[] response, out int dataSize)
        {
            // Outputs start empty so a thrown exception never leaves a partial previous response
            // visible.
            dataSize = 0;
            response = null;

            int count = 0;
            // At most 4 replies with a foreign sequence number are consumed before giving up.
            const int NumberOfRetry = 4;
            bool skipData = false;

            // Retry to read 4 times
            // Read is not blocking, so we can't use an infinite loop
            do
            {
                // Read again the header
                // we should have zero byte in the buffer, otherwize we should read the right number of byte
                ReadHeader(out dataSize, expectedSequenceNumber, out skipData);

                // Read the request
                ReadData(out response, dataSize);

                // Skip the data in case of sequence number error
                if (!skipData)
                {
                    // A reply with the expected sequence number ends the loop; response and
                    // dataSize hold its payload.
                    break;
                }

                // Increment the count
                count++;
            }
            while (count < NumberOfRetry);

            // Still set after the loop means all 4 replies carried other sequence numbers,
            // reported as a missing response.
            if (skipData)
            {
                throw new HardwareException(i18n.TheResponseFromTheInstrumentWasNotReceivedWithinTheExpectedDelay,
                    AuditMessageResources.TheResponseFromTheInstrumentWasNotReceivedWithinTheExpectedDelay);
            }
        }

        /// <summary>
        /// Reads exactly one header and reports its payload size even when the sequence number does
        /// not match, so the caller can still consume and discard that payload and stay aligned
        /// with the stream.
        /// </summary>
        private void ReadHeader(out int dataSize, uint requestSequenceNumber, out bool skipData)
        {
            skipData = false;
            // Header size comes from the marshalled layout, the same value used when building
            // requests.
            int headerSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Header));
            byte[] headerBuffer = new byte[headerSize];

            // Read the header
            ReadWithTimeout(headerBuffer, headerSize, 1500);

            // Transform the answer into the Header structure
            Header header = NetworkHelper.ByteArrayToStructure<Header>(headerBuffer);

            // Size is unsigned; anything above int.MaxValue cannot be used as an array length and
            // is rejected before the cast below.
            if (header.Size > int.MaxValue)
            {
                string localizableErrorMessage = string.Format(CultureInfo.CurrentCulture, i18n.TheFollowingErrorOccuredWhileReadingDataFromTheInstrumentX, header.Size);
                string notLocalizableErrorMessage = string.Format(CultureInfo.InvariantCulture, AuditMessageResources.TheFollowingErrorOccuredWhileReadingDataFromTheInstrumentX, header.Size);
                throw new HardwareException(localizableErrorMessage, notLocalizableErrorMessage);
            }

            // Control if the answer corresponds to the right request with the sequence number
            dataSize = (int)header.Size;
            // A mismatch is not an error here; the payload still has to be read so the next header
            // starts at the right byte.
            if (header.SequenceNumber != requestSequenceNumber)
            {
                skipData = true;
                // Jump to the data part and skip this data
            }
        }

        /// <summary>
        /// Reads dataSize bytes in slices of at most 64 KiB; a zero size yields an empty array
        /// without reading.
        /// </summary>
        private void ReadData(out byte[] response, int dataSize)
        {
            // In case of EepromLockStatusResponse or EepromReadResponse,
            // the unused bytes are not sent over the network.
            // So we should only handle the right number of bytes written in the structure.
            // The buffer grows in chunks as the data is received.
            const int ReadChunkSize = 65536;
            // For example a 150000-byte payload is read as 65536, 65536 and 18928 bytes, growing
            // the array after each slice.
            response = new byte[Math.Min(dataSize, ReadChunkSize)];

            // Read the request
            ReadWithTimeout(response, response.Length, 1500);

            // Each slice is read fully or throws, so the loop always advances and ends when the
            // array reaches dataSize.
            while (response.Length < dataSize)
            {
                byte[] chunk = new byte[Math.Min(dataSize - response.Length, ReadChunkSize)];
                ReadWithTimeout(chunk, chunk.Length, 1500);
                int received = response.Length;
                Array.Resize(ref response, received + chunk.Length);
                Array.Copy(chunk, 0, response, received, chunk.Length);
            }
        }

        /// <summary>
        /// The method tries to read the instrument response until the response has been entirely read or
        /// when the timeout is elapsed.
        /// </summary>
        /// <param name="response">The response in bytes. It corresponds to a response structure specific for each service id.</param>
        /// <param name="responseLength">The length of the expected response (not the current, because we are waiting for it)</param>
        /// <param name="timeout">The maximum time to wait while waiting for the response.</param>
        /// <exception cref="HardwareException">GC430Socket.ReadAnswer The response from the instrument was not received within the expected time delay.</exception>
        private void ReadWithTimeout(byte[] response, int responseLength, int timeout)
        {
            // The deadline is computed once, so the timeout covers the whole buffer, not each Read
            // call.
            int index = 0;
            DateTime deadline = DateTime.Now.AddMilliseconds(timeout);

            do
            {
                // Read is called only when bytes are pending, otherwise the thread sleeps 10 ms,
                // so polling never blocks past the deadline.
                if (m_SocketStream.DataAvailable)
                {
                    try
                    {
                        // Read may return fewer bytes than asked; index accumulates them until the
                        // buffer is full.
                        index += m_SocketStream.Read(response, index, responseLength - index);
                    }
                    catch (ArgumentNullException ex)
                    {
                        string localizableErrorMessage = string.Format(CultureInfo.CurrentCulture, i18n.TheFollowingErrorOccuredWhileReadingDataFromTheInstrumentX, ex.Message);
                        string notLocalizableErrorMessage = string.Format(CultureInfo.InvariantCulture, AuditMessageResources.TheFollowingErrorOccuredWhileReadingDataFromTheInstrumentX, ex.Message);
                        throw new HardwareException(ex, localizableErrorMessage, notLocalizableErrorMessage);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        string localizableErrorMessage = string.Format(CultureInfo.CurrentCulture, i18n.TheFollowingErrorOccuredWhileReadingDataFromTheInstrumentX, ex.Message);
                        string notLocalizableErrorMessage = string.Format(CultureInfo.InvariantCulture, AuditMessageResources.TheFollowingErrorOccuredWhileReadingDataFromTheInstrumentX, ex.Message);
                        throw new HardwareException(ex, localizableErrorMessage, notLocalizableErrorMessage);
                    }
                    catch (System.IO.IOException ex)
                    {
                        string localizableErrorMessage = string.Format(CultureInfo.CurrentCulture, i18n.TheFollowingErrorOccuredWhileReadingDataFromTheInstrumentX, ex.Message);
                        string notLocalizableErrorMessage = string.Format(CultureInfo.InvariantCulture, AuditMessageResources.TheFollowingErrorOccuredWhileReadingDataFromTheInstrumentX, ex.Message);
                        throw new HardwareException(ex, localizableErrorMessage, notLocalizableErrorMessage);
                    }
                }
                else
                {
                    // Short sleep keeps polling from spinning a core while waiting for the
                    // instrument.
                    System.Threading.Thread.Sleep(10);
                }
            }
            while (index < response.Length && DateTime.Now < deadline);

            // Leaving the loop on deadline with bytes missing is turned into a timeout exception
            // here.
            CheckResponseLength(response, index);
        }

        private static void CheckResponseLength(byte[] response, int bytesRead)
        {
            // Fewer bytes than the buffer length means the deadline passed before the full
            // response arrived.
            if (bytesRead < response.Length)
            {
                throw new HardwareException(i18n.TheResponseFromTheInstrumentWasNotReceivedWithinTheExpectedDelay,
                    AuditMessageResources.TheResponseFromTheInstrumentWasNotReceivedWithinTheExpectedDelay);
            }
        }

        /// <summary>
        /// Discards any bytes already waiting, such as late replies to earlier requests, so they
        /// are not taken for the next answer.
        /// </summary>
        private void Flush()
        {
            byte[] buffer = new byte[250];
            int totalSize = 0;
            while (m_SocketStream.DataAvailable)
            {
                int size = m_SocketStream.Read(buffer, 0, buffer.Length);
                totalSize += size;
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// The method closes the network stream and the socket.<para/>
        /// This method <strong>shouldn't attempt to call the instrument</strong> because we are called by the Dispose method.
        /// </summary>
        private void Disconnect()
        {
            // The stream is released first and nulled so a later Disconnect or Dispose does
            // nothing twice.
            if (m_SocketStream != null)
            {
                m_SocketStream.Dispose();
                m_SocketStream = null;
            }

            // The client is closed and nulled only while still connected.
            if (m_ClientSocket != null && m_ClientSocket.Connected)
            {
                m_ClientSocket.Close();
                m_ClientSocket = null;
            }
        }

        /// <summary>
        /// SequenceNumber uses post-increment: the first request carries 0, the next 1, and the
        /// uint wraps to 0 after its maximum.
        /// </summary>
        private Header BuildHeader(uint serviceID, int length)
        {
            // Size is the payload length only, without the header; Convert.ToUInt32 throws on a
            // negative length.
            return new Header()
            {
                MagicNumber = Constants.GC430Constants.MagicNumber,
                ClientID = Constants.GC430Constants.ClientId,
                ServiceID = serviceID,
                SequenceNumber = m_SequenceNumber++,
                Size = Convert.ToUInt32(length)
            };
        }

        public bool IsConnected
        {
            get
            {
                // Reflects the socket's last known state; a drop may only show after a failed read
                // or write.
                return (m_ClientSocket != null && m_ClientSocket.Connected);
            }
        }

        public string LocalIPAddress
        {
            get
            {
                // Throws if called before Connect, since the client is null then.
                return (m_ClientSocket.Client.LocalEndPoint as IPEndPoint).Address.ToString();
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Dispose is called either by the external user of the class or by the
        /// garbage collector. This way we don't have to search for a possible unreleased
        /// ressource that will create a memory leak.
        /// </summary>
        public void Dispose()
        {
            // Shares Disconnect, so disposing never sends anything to the instrument.
            Disconnect();
        }
        #endregion
    }
}
