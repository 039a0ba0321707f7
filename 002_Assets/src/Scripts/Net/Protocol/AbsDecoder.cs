/*
 * Base class for decoders that turn bytes into an object.
 */
namespace Jalrinor.Net.Protocol {
    /// <summary>
    /// 解码器抽象。
    /// </summary>
    public abstract class AbsDecoder {
        public abstract object Decode(byte[] bytes);
    }

}
