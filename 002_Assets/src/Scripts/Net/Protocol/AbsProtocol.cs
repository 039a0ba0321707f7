namespace Jalrinor.Net.Protocol {
    /// <summary>
    /// 协议抽象。
    /// </summary>
    public abstract class AbsProtocol {
        /// <summary>
        /// Subclasses choose the encoder from the object and the decoder from the raw bytes.
        /// </summary>
        public abstract AbsEncoder FindEncoder(object obj);
        public abstract AbsDecoder FindDecoder(byte[] bytes);

        /// <summary>
        /// 协议编码。将对象转换为字节数组。
        /// </summary>
        /// <param name="obj">需要编码的对象.</param>
        /// <returns>Byte array.</returns>
        public virtual byte[] Encode(object obj) {
            return FindEncoder(obj).Encode(obj);
        }
        /// <summary>
        /// 协议解码，将字节数组转换为对象
        /// </summary>
        /// <returns>The decode.</returns>
        /// <param name="bytes">Bytes.</param>
        public virtual object Decode(byte[] bytes) {
            // By default the decoder gets the whole buffer unchanged.
            return FindDecoder(bytes).Decode(bytes);
        }
    }

}
