/*
 * Accepts one TCP client on a given port and passes each chunk of received bytes to OnData,
 * posting a new asynchronous receive after each chunk. Only one accept is ever posted, so all
 * reads come from the first client that connects. A zero-byte read or a SocketException raises
 * OnConnectionLost and ends receiving. Dispose closes both sockets, and a callback that then meets
 * ObjectDisposedException simply stops.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MELVIDOR.GC.Exception;
using RALVORA.Common.i18n;

namespace RALVORA.Driver.Hardware.Socket
{
    internal class GC430DataSocket : IDisposable
    {
        private System.Net.Sockets.Socket m_DriverSocket;
        private System.Net.Sockets.Socket m_ClientSocket;
        private byte[] m_SocketRxBuff;

        public GC430DataSocket()
        {
            m_DriverSocket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            m_DriverSocket.NoDelay = true;
            m_DriverSocket.Blocking = false;

            // Reads are capped at 32768 bytes. A longer packet arrives split over several OnData
            // calls, which GC430DataServiceBase joins again.
            m_SocketRxBuff = new byte[Constants.GC430Constants.BufferSize];
        }

        public void StartListen(int port)
        {
            try
            {
                var driverEndPoint = new IPEndPoint(IPAddress.Any, port);

                m_DriverSocket.Bind(driverEndPoint);
                // The backlog is one pending connection. Only one BeginAccept is posted below, so
                // a dropped client is not accepted again by this class.
                m_DriverSocket.Listen(1);

                AsyncCallback onSocketAccept = OnSocketAccept;

                m_DriverSocket.BeginAccept(onSocketAccept, m_DriverSocket);
            }
            catch (SocketException ex)
            {
                // The error code mapped to DataPortAlreadyOpen becomes a ConnectionFailedException
                // carrying both messages; any other SocketException is rethrown unchanged.
                if (ex.ErrorCode == 10048)
                    throw new ConnectionFailedException(ex, i18n.DataPortAlreadyOpen, AuditMessageResources.DataPortAlreadyOpen);
                throw;
            }
        }

        public event EventHandler<SocketDataEventArgs> OnData;
        public event EventHandler OnConnectionLost;

        #region Destructor

        ~GC430DataSocket()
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
            // Only Dispose() closes the sockets; nulling them afterwards makes a second call do
            // nothing.
            if (!cleanManaged) return;

            if (m_DriverSocket != null)
            {
                m_DriverSocket.Close();
                m_DriverSocket = null;
            }
            if (m_ClientSocket != null)
            {
                m_ClientSocket.Close();
                m_ClientSocket = null;
            }
        }

        #endregion

        private void OnSocketData(IAsyncResult arg)
        {
            // AsyncState is the client socket that was handed to BeginReceive, so each callback
            // continues on the same connection.
            var socket = arg.AsyncState as System.Net.Sockets.Socket;

            try
            {
                // A zero return means the peer closed the socket. It is reported as a lost
                // connection, and no new receive is posted.
                var rxnum = socket.EndReceive(arg);

                if (rxnum == 0)
                {
                    if (OnConnectionLost != null)
                        OnConnectionLost(this, new EventArgs());
                    return;
                }

                if (OnData != null)
                    OnData(this, new SocketDataEventArgs(m_SocketRxBuff.Take(rxnum).ToArray()));

                AsyncCallback onSocketData = OnSocketData;

                // The next receive is posted only after OnData returns, so handlers run one at a
                // time and see chunks in order.
                if (socket != null)
                    socket.BeginReceive(m_SocketRxBuff, 0, m_SocketRxBuff.Length, SocketFlags.None, onSocketData, socket);
            }
            catch (SocketException)
            {
                // A SocketException ends receiving the same way a closed peer does:
                // OnConnectionLost is raised and no new receive is posted.
                if (OnConnectionLost != null)
                    OnConnectionLost(this, new EventArgs());
            }
            catch (ObjectDisposedException)
            {
                // Connection disconnected, socket not available.
            }
        }

        private void OnSocketAccept(IAsyncResult arg)
        {
            var socket = arg.AsyncState as System.Net.Sockets.Socket;

            try
            {
                m_ClientSocket = socket.EndAccept(arg);
            }
            catch (ObjectDisposedException)
            {
                // Connection disconnected, socket not available.
                return;
            }

            AsyncCallback onSocketData = OnSocketData;

            // Reading starts only once a client has connected; from here on, OnSocketData keeps
            // the receive loop going by posting the next read itself.
            m_ClientSocket.BeginReceive(m_SocketRxBuff, 0, m_SocketRxBuff.Length, SocketFlags.None, onSocketData, m_ClientSocket);
        }
    }
}
