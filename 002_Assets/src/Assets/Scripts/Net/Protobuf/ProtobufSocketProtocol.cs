/*
 * Protobuf codecs for the socket protocol layer. The encoder serializes a message object to bytes,
 * and the decoder builds a T by reflectively calling T's static ParseFrom(Stream). The abstract Yx
 * protocol frames each message as a header from the subclass followed by the encoded body, and on
 * receipt uses a length prefix to cut out the body.
 */
using System.Linq;
using System.IO;
using Jalrinor.Net.Protocol;
using Google.ProtocolBuffers;

namespace Jalrinor.Net.Protobuf {
    public abstract class ProtobufSocketProtocol : MultiProtocol{
        public ProtobufSocketProtocol() {

        }
    }
    public class ProtobufNetSocketEncoder<T> : AbsEncoder {

        public ProtobufNetSocketEncoder() {

        }
        public override byte[] Encode(object obj) {

            return ((IMessageLite)obj).ToByteArray();
        }
    }

    public class ProtobufNetSocketDecoder<T> : AbsDecoder {
        public ProtobufNetSocketDecoder() {
        }
        public override object Decode(byte[] bytes) {
            using (MemoryStream ms = new MemoryStream(bytes)) {
                // Looks up the public static ParseFrom(Stream) on T and invokes it with no
                // instance; a T without that overload fails here.
                return typeof(T).GetMethod("ParseFrom", new[] { typeof(Stream) }).Invoke(null, new object[] { ms });
            }
        }
    }

    public abstract class YxProtobufSocketProtocol : ProtobufSocketProtocol {
        public abstract byte[] GetHeader(object obj);

        public YxProtobufSocketProtocol() {
        }
        public override byte[] Encode(object obj) {
            var arrayHeader = GetHeader(obj);
            var arrayContent = FindEncoder(obj).Encode(obj);
            return arrayHeader.Concat(arrayContent).ToArray();
        }

        public override object Decode(byte[] bytes) {
            // The body length is the low 24 bits of the first four little-endian bytes, with the
            // top byte masked off; e.g. 05 00 00 07 reads as 0x07000005, and masking leaves 5, so
            // bytes 4 to 8 are decoded.
            var totalLength= AbsEncoder.LittleEndian(bytes.Take(4).ToArray())& 0x00ffffff;
            return FindDecoder(bytes).Decode(bytes.Skip(4).Take(totalLength).ToArray());
        }
    }
}
