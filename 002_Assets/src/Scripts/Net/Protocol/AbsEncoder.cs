/*
 * Base class for encoders that turn objects into bytes, with helpers that convert an int to and
 * from four little-endian bytes.
 */
namespace Jalrinor.Net.Protocol {
    /// <summary>
    /// 编码器抽象。
    /// </summary>
    public abstract class AbsEncoder {
        public abstract byte[] Encode(object obj);

        public static byte[] LittleEndian(int i) {
            byte[] b = new byte[4];
            b[0] = (byte)((0x000000ff) & i);
            b[1] = (byte)((0x0000ff00 & i) >> 8);
            b[2] = (byte)((0x00ff0000 & i) >> 16);
            b[3] = (byte)((0xff000000 & i) >> 24);
            return b;
        }

        /// <summary>
        /// bytes[0] is the lowest byte, so {0x05,0,0,0} gives 5; at least four bytes are required.
        /// </summary>
        public static int LittleEndian(byte[] bytes) {
            return ((bytes[3] << 24) | (bytes[2] << 16) | (bytes[1] << 8) | bytes[0]);
        }
    }

}
