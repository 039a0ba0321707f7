/*
 * A single-protocol codec built from UTF-8 string conversion. Any object is sent as the UTF-8
 * bytes of its ToString(), and received bytes come back as a string.
 */
using System.Text;

namespace Jalrinor.Net.Protocol {
    /// <summary>
    /// 默认协议。
    /// </summary>
    public class DefaultProtocol : SingleProtocol {

        public DefaultProtocol() : base(new DefaultEncoder(), new DefaultDecoder()) {

        }
    }
    /// <summary>
    /// 默认编码器。
    /// </summary>
    public class DefaultEncoder : AbsEncoder {
        public DefaultEncoder() {

        }
        /// <summary>
        /// A null obj throws here, because ToString is called on it.
        /// </summary>
        public override byte[] Encode(object obj) {
            return UTF8Encoding.UTF8.GetBytes(obj.ToString());
        }

    }
    /// <summary>
    /// 默认解码器。
    /// </summary>
    public class DefaultDecoder : AbsDecoder {
        public DefaultDecoder() {
        }
        public override object Decode(byte[] bytes) {
            return UTF8Encoding.UTF8.GetString(bytes);
        }
    }
}
