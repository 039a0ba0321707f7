/*
 * Adds an AbsProtocol to the socket client so that objects are encoded before sending. Once the
 * peer closes, the whole received byte stream is decoded back into one object. SendMessage
 * encodes, sends and raises postEncode. OnRecv replaces the base receive handling: it appends
 * chunks into the shared buffer the same way, but when the connection ends it decodes everything
 * gathered and raises postDecode instead of postRecv.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using Jalrinor.Net.Protocol;

namespace Jalrinor.Net {
    /// <summary>
    /// 协议socket 客户端。
    /// </summary>
    public class ProtocolSocketClient : SocketClient {
        protected AbsProtocol protocol;

        //编码并发送后
        public event Action<object, byte[]> postEncode;
        //接收并解码后
        public event Action<byte[], object> postDecode;

        /// <summary>
        /// A null protocol falls back to DefaultProtocol, which sends ToString() as UTF-8 and
        /// decodes replies as strings.
        /// </summary>
        public ProtocolSocketClient(string key, string host, int port, AbsProtocol protocol = null, int timeoutMSec = TIMEOUT_MSEC) : base(key, host, port, timeoutMSec) {
            if (protocol == null) {
                this.protocol = new DefaultProtocol();
            }
            else {
                this.protocol = protocol;
            }
        }


        public virtual byte[] Encode(object obj) {
            return protocol.Encode(obj);
        }

        public virtual object Decode(byte[] bytes) {
            return protocol.Decode(bytes);
        }

        public virtual void SendMessage(object obj) {

            // Resets the shared receive offset so the reply to this message is accumulated from
            // the start of the buffer.
            stateObject.currentOffset = 0;
            var bytes = Encode(obj);
            // Send returns null without sending when the socket is already gone, but postEncode
            // below still fires.
            Send(bytes);
            try {
                // Exceptions from postEncode handlers are swallowed so they cannot reach the
                // caller.
                if (postEncode != null)
                    postEncode(obj, bytes);
            }
            catch (Exception) {
            }


        }

        protected override void OnRecv(IAsyncResult asyncRecv) {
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
                // This is the same overflow guard as in the base class. A chunk that would push
                // the total past 32768 bytes disconnects without decoding anything.
                if (read > stateObject.totalBuffer.Length - stateObject.currentOffset) {
                    Disconnect();
                    return;
                }
                if (read > 0) {
                    Array.Copy(stateObject.tmpBuffer, 0, stateObject.totalBuffer, stateObject.currentOffset, read);
                    stateObject.currentOffset += read;
                    Recv();
                }
                else {
                    // Zero bytes read means the peer closed its side. Disconnect runs before
                    // decoding, so postDecode handlers already see the DISCONNECTED state.
                    Disconnect();
                    var s = (StateObject)asyncRecv.AsyncState;
                    // Decodes only the first currentOffset bytes, which is all that was
                    // accumulated; e.g. chunks of 1000 and 500 bytes decode as 1500 bytes.
                    var obj = this.Decode(s.totalBuffer.Take(s.currentOffset).ToArray());
                    // Reset so that a later exchange starts writing at the beginning of the
                    // buffer.
                    s.currentOffset = 0;
                    try {
                        if (postDecode != null)
                            postDecode(s.totalBuffer, obj);
                    }
                    catch (Exception ex) {
                        // Handler exceptions are logged instead of propagating into the socket
                        // callback.
                        Dev.Log.E(ex);
                    }
                }
            }
        }

    }


}
