/*
 * Sets up a socket protocol with one protobuf encoder for TSend and one protobuf decoder for
 * TRecv. Each frame header is the message's serialized size written as little-endian bytes, and
 * the encoder and decoder lookups always return that single entry.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Jalrinor.Net.Protocol;

namespace Jalrinor.Net.Protobuf {
    /// <summary>
    /// Yx 协议: 发送 TSend, 接收 TRecv; 头为消息长度 (4 字节小端)。
    /// 客户端用 &lt;ShooterRequest, ShooterResponse&gt;。
    /// </summary>
    public class ProtobufMessageProtocol<TSend, TRecv> : YxProtobufSocketProtocol {
        public ProtobufMessageProtocol() {
            encoders = new List<AbsEncoder> { new ProtobufNetSocketEncoder<TSend>() };
            decoders = new List<AbsDecoder> { new ProtobufNetSocketDecoder<TRecv>() };
        }

        /// <summary>
        /// Casts obj to IMessageLite, so only protobuf messages can be sent; a 120-byte message
        /// gets the header bytes for 120.
        /// </summary>
        public override byte[] GetHeader(object obj) {
            return AbsEncoder.LittleEndian(((IMessageLite)obj).SerializedSize);
        }

        public override AbsEncoder FindEncoder(object obj) {
            return encoders[0];
        }

        public override AbsDecoder FindDecoder(byte[] bytes) {
            return decoders[0];
        }
    }
}
