/*
 * Wraps a TCP socket. Connect resolves the host to its first IPv4 address, then starts an
 * asynchronous connect while blocking the caller until it succeeds, fails or times out. A
 * successful connect starts receiving, and received chunks are appended into a shared StateObject
 * buffer until the peer closes the connection; the client then disconnects and raises postRecv.
 * Socket failures log the error, report ERROR through NetWorkChanged and dispose the socket. Once
 * the socket is null, Send and Recv return null.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace Jalrinor.Net {
    /// <summary>
    /// TIMEOUT is set only by Connect when its wait expires; ERROR is set on lookup or socket
    /// exceptions.
    /// </summary>
    public enum NetworkState {
        CLOSED,
        CONNECTING,
        CONNECTED,
        DISCONNECTED,
        TIMEOUT,
        ERROR,
    }

    // Socket 简单封装.
    public class SocketClient : IDisposable, IClient<byte[]> {
        /// <summary>
        /// Treated as seconds, since every use multiplies it by 1000. The default of 30 gives a
        /// 30000 ms connect wait and 30000 ms socket send and receive timeouts.
        /// </summary>
        public const int TIMEOUT_MSEC = 30;
        protected string key;
        protected string host;
        protected int port;
        protected Socket socket;
        public NetworkState netWorkState;
        /// <summary>
        /// Signalled in the connect callback's finally block; Connect waits on it to bound the
        /// connect time.
        /// </summary>
        protected ManualResetEvent timeoutEvent = new ManualResetEvent(false);

        protected int timeoutMSec;

        /// <summary>
        /// Receive state shared by Recv and OnRecv. Each receive fills tmpBuffer (16384 bytes), and
        /// the data is appended to totalBuffer (32768 bytes) at currentOffset, which counts the
        /// bytes accumulated so far.
        /// </summary>
        protected class StateObject {
            public const int BUFFER_SIZE_TMP = 1024 * 16;
            public const int BUFFER_SIZE_TOTAL = 1024 * 32;
            public int currentOffset;
            internal byte[] tmpBuffer = new byte[BUFFER_SIZE_TMP];
            internal byte[] totalBuffer = new byte[BUFFER_SIZE_TOTAL];
        }

        /// <summary>
        /// One instance per client, reused for every receive; Send resets its offset.
        /// </summary>
        protected StateObject stateObject = new StateObject();

        public event Action<SocketClient, NetworkState> onNetWorkStateChange;
        public event Action<SocketClient> postSend;
        public event Action<SocketClient> postRecv;

        public SocketClient(string key, string host, int port, int timeoutMSec = TIMEOUT_MSEC) {
            this.key = key;
            this.host = host;
            this.port = port;
            this.timeoutMSec = timeoutMSec;
        }
        /// <summary>
        /// The state is stored before the event is raised, so handlers that read netWorkState see
        /// the new value.
        /// </summary>
        protected void NetWorkChanged(NetworkState state) {
            netWorkState = state;
            if (onNetWorkStateChange != null) {
                onNetWorkStateChange(this, state);
            }
        }

        public virtual void Connect(Action callback = null) {
            NetWorkChanged(NetworkState.CONNECTING);
            IPAddress ip = null;
            try {
                // GetHostEntry blocks the caller. A lookup exception ends the attempt with ERROR
                // and a dispose; a lookup that returns no IPv4 address instead throws to the
                // caller below.
                IPAddress[] addresses = System.Net.Dns.GetHostEntry(host).AddressList;
                foreach (IPAddress addr in addresses) {
                    if (addr.AddressFamily == AddressFamily.InterNetwork) { //只取ip4 地址
                        ip = addr;
                        break;
                    }
                }
            }
            catch (Exception e) {
                Dev.Log.E("a:" + e);
                NetWorkChanged(NetworkState.ERROR);
                Dispose();
                return;
            }
            if (ip == null) {
                throw new Exception("can not parse host : " + host);
            }
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            // Socket timeouts are in milliseconds, hence the factor of 1000.
            socket.ReceiveTimeout = timeoutMSec * 1000;
            socket.SendTimeout = timeoutMSec * 1000;
            {
                IPEndPoint hostEndPoint = new IPEndPoint(ip, port);
                // Reset before connecting so that a signal left over from an earlier Connect
                // cannot end this wait early.
                timeoutEvent.Reset();
                // On success the callback sets CONNECTED, starts the first receive and then
                // invokes the caller's callback.
                socket.BeginConnect(hostEndPoint, delegate (IAsyncResult result) {
                    try {
                        socket.EndConnect(result);
                        NetWorkChanged(NetworkState.CONNECTED);
                        Recv();
                        if (callback != null)
                            callback();
                    }
                    catch (SocketException e) {
                        Dev.Log.E("b:" + e);

                        // Keeps a TIMEOUT already reported by Connect instead of overwriting it
                        // with ERROR.
                        if (netWorkState != NetworkState.TIMEOUT)
                            NetWorkChanged(NetworkState.ERROR);
                        Dispose();
                    }
                    finally {
                        // Signalled on success and on failure alike, so the waiting Connect
                        // returns at once.
                        timeoutEvent.Set();
                    }
                }, socket);

                // Blocks for up to timeoutMSec*1000 ms. On expiry, the state check avoids
                // replacing a result the callback has just set.
                if (!timeoutEvent.WaitOne(timeoutMSec * 1000, false)) {
                    if (netWorkState != NetworkState.CONNECTED && netWorkState != NetworkState.ERROR) {
                        NetWorkChanged(NetworkState.TIMEOUT);
                        Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes first and then reports DISCONNECTED, so handlers see a socket that is already
        /// closed.
        /// </summary>
        public virtual void Disconnect() {
            Dispose();
            NetWorkChanged(NetworkState.DISCONNECTED);
        }


        public virtual IAsyncResult Send(byte[] buffer) {
            // Resets the shared receive offset so the reply to this send is accumulated from the
            // start of totalBuffer.
            stateObject.currentOffset = 0;
            if (socket != null) {
                return socket.BeginSend(buffer, 0, buffer.Length, 0, new AsyncCallback(OnSend), socket);
            }
            return null;
        }

        protected virtual void OnSend(IAsyncResult asyncSend) {
            if (socket != null) {
                // An ObjectDisposedException means the socket was closed in the meantime, and it
                // is ignored; a SocketException reports ERROR and disposes.
                try { socket.EndSend(asyncSend); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException e) {
                    Dev.Log.E("d:" + e);
                    NetWorkChanged(NetworkState.ERROR);
                    Dispose();
                    return;
                }
                // postSend fires only after EndSend returns without an exception.
                if (postSend != null) {
                    postSend(this);
                }
            }
        }


        public virtual IAsyncResult Recv() {
            if (socket != null) {
                // Each call reads up to 16384 bytes into tmpBuffer; OnRecv starts the next call
                // after each chunk, so receives run one after another.
                return socket.BeginReceive(stateObject.tmpBuffer, 0, stateObject.tmpBuffer.Length, 0, new AsyncCallback(OnRecv), stateObject);
            }
            return null;
        }

        protected virtual void OnRecv(IAsyncResult asyncRecv) {
            if (socket != null) {
                int read;
                try { read = socket.EndReceive(asyncRecv); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException e) {
                    Dev.Log.E("c:" + e);
                    NetWorkChanged(NetworkState.ERROR);
                    Dispose();
                    return;
                }
                // Overflow guard: a chunk larger than the space left in totalBuffer disconnects
                // without raising postRecv. E.g. at offset 30000 only 2768 bytes remain, so a
                // 3000-byte read is dropped.
                if (read > stateObject.totalBuffer.Length - stateObject.currentOffset) {
                    Disconnect();
                    return;
                }
                // A positive count is appended and the next receive is started. A count of zero
                // means the peer closed, which ends the accumulated data.
                if (read > 0) {
                    Array.Copy(stateObject.tmpBuffer, 0, stateObject.totalBuffer, stateObject.currentOffset, read);
                    stateObject.currentOffset += read;
                    Recv();
                }
                else {
                    Disconnect();
                    // postRecv receives only the client; the bytes stay in the protected
                    // stateObject up to currentOffset.
                    if (postRecv != null) {
                        postRecv(this);
                    }


                }
            }
        }

        /// <summary>
        /// Shutdown and Close exceptions are swallowed. The network state is not changed here, so
        /// callers report it themselves.
        /// </summary>
        public virtual void Dispose() {
            try {
                if (socket != null) {
                    socket.Shutdown(SocketShutdown.Both);
                    socket.Close();
                    socket = null;
                }
            }
            catch (Exception) {
            }


        }
    }


}
