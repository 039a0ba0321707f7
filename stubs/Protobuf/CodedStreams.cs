// Stand-in for Google.ProtocolBuffers' coded streams (protobuf-csharp-port, lite runtime): the proto2
// binary wire format (varint tags and values, length-delimited strings and messages; unknown fields,
// fixed32/64 and groups included, are skipped) as the generated messages read and write it.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Google.ProtocolBuffers {
    public static class WireFormat {
        public const int Varint = 0, Fixed64 = 1, LengthDelimited = 2, StartGroup = 3, EndGroup = 4, Fixed32 = 5;
        public static bool IsEndGroupTag(uint tag) { return (tag & 7) == EndGroup; }
    }

    public interface ICodedInputStream {
        bool ReadTag(out uint fieldTag, out string fieldName);
        bool ReadString(ref string value);
        bool ReadInt32(ref int value);
        bool ReadInt64(ref long value);
        bool ReadUInt32(ref uint value);
        bool ReadBool(ref bool value);
        void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry);
        void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite;
        bool SkipField();
    }

    public interface ICodedOutputStream {
        void WriteString(int fieldNumber, string fieldName, string value);
        void WriteInt32(int fieldNumber, string fieldName, int value);
        void WriteInt64(int fieldNumber, string fieldName, long value);
        void WriteUInt32(int fieldNumber, string fieldName, uint value);
        void WriteBool(int fieldNumber, string fieldName, bool value);
        void WriteMessage(int fieldNumber, string fieldName, IMessageLite value);
        void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite;
    }

    public sealed class CodedInputStream : ICodedInputStream {
        private readonly byte[] buffer;
        private int pos, limit;
        private uint lastTag;

        public CodedInputStream(byte[] buffer) {
            this.buffer = buffer;
            limit = buffer.Length;
        }

        /// <summary>
        /// At the end of input this stub keeps the previous last tag, and it hands back a zero tag
        /// as read; the library resets the last tag to 0 and throws on a zero tag.
        /// </summary>
        public bool ReadTag(out uint fieldTag, out string fieldName) {
            fieldName = null;
            fieldTag = 0;
            if (pos >= limit) return false;
            fieldTag = lastTag = (uint)ReadVarint();
            return true;
        }

        public bool ReadString(ref string value) {
            int n = Length();
            value = Encoding.UTF8.GetString(buffer, pos, n);
            pos += n;
            return true;
        }

        public bool ReadInt32(ref int value) { value = (int)ReadVarint(); return true; }
        public bool ReadInt64(ref long value) { value = (long)ReadVarint(); return true; }
        public bool ReadUInt32(ref uint value) { value = (uint)ReadVarint(); return true; }
        public bool ReadBool(ref bool value) { value = ReadVarint() != 0; return true; }

        /// <summary>
        /// There is no nesting depth limit and no check that the nested message ended cleanly; the
        /// library counts recursion against a limit and throws on a stray end-group tag.
        /// </summary>
        public void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry) {
            int n = Length(), oldLimit = limit;
            limit = pos + n;
            builder.WeakMergeFrom(this, extensionRegistry);
            pos = limit;
            limit = oldLimit;
        }

        // Called once per element: a repeated field's next element comes back through ReadTag.
        public void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite {
            IBuilderLite builder = messageType.WeakCreateBuilderForType();
            ReadMessage(builder, registry);
            list.Add((T)builder.WeakBuildPartial());
        }

        public bool SkipField() {
            switch ((int)(lastTag & 7)) {
                case WireFormat.Varint: ReadVarint(); return true;
                case WireFormat.Fixed64: Skip(8); return true;
                case WireFormat.LengthDelimited: Skip(Length()); return true;
                case WireFormat.Fixed32: Skip(4); return true;
                // A group cut off by the end of input counts as skipped here, and a mismatched
                // end-group tag is passed over; the library throws in both cases.
                case WireFormat.StartGroup:
                    uint tag, end = lastTag + 1;
                    string name;
                    while (ReadTag(out tag, out name) && tag != end) SkipField();
                    return true;
                case WireFormat.EndGroup: return false;
                default: throw new InvalidProtocolBufferException("Protocol message tag had invalid wire type.");
            }
        }

        private void Skip(int n) {
            if (n < 0 || pos + n > limit) throw InvalidProtocolBufferException.Truncated();
            pos += n;
        }

        private int Length() {
            int n = (int)ReadVarint();
            Skip(n);
            pos -= n;
            return n;
        }

        private ulong ReadVarint() {
            ulong v = 0;
            for (int shift = 0; shift < 64; shift += 7) {
                if (pos >= limit) throw InvalidProtocolBufferException.Truncated();
                byte b = buffer[pos++];
                v |= (ulong)(b & 0x7f) << shift;
                if (b < 0x80) return v;
            }
            throw new InvalidProtocolBufferException("CodedInputStream encountered a malformed varint.");
        }

        /// <summary>
        /// Throws on any varint longer than five bytes, whereas the library reads on to ten bytes
        /// and keeps the low 32 bits.
        /// </summary>
        internal static int ReadRawVarint32(Stream input) {
            int v = 0;
            for (int shift = 0; shift < 35; shift += 7) {
                int b = input.ReadByte();
                if (b < 0) throw InvalidProtocolBufferException.Truncated();
                v |= (b & 0x7f) << shift;
                if (b < 0x80) return v;
            }
            throw new InvalidProtocolBufferException("CodedInputStream encountered a malformed varint.");
        }
    }

    public sealed class CodedOutputStream : ICodedOutputStream {
        /// <summary>
        /// Each byte goes straight to the stream, whereas the library's output stream buffers until
        /// flushed.
        /// </summary>
        private readonly Stream output;

        public CodedOutputStream(Stream output) { this.output = output; }

        public void WriteString(int fieldNumber, string fieldName, string value) {
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            WriteTag(fieldNumber, WireFormat.LengthDelimited);
            WriteVarint((ulong)bytes.Length);
            output.Write(bytes, 0, bytes.Length);
        }

        public void WriteInt32(int fieldNumber, string fieldName, int value) { WriteInt64(fieldNumber, fieldName, value); }
        public void WriteInt64(int fieldNumber, string fieldName, long value) { WriteTag(fieldNumber, WireFormat.Varint); WriteVarint((ulong)value); }
        public void WriteUInt32(int fieldNumber, string fieldName, uint value) { WriteInt64(fieldNumber, fieldName, value); }
        public void WriteBool(int fieldNumber, string fieldName, bool value) { WriteInt64(fieldNumber, fieldName, value ? 1 : 0); }

        public void WriteMessage(int fieldNumber, string fieldName, IMessageLite value) {
            WriteTag(fieldNumber, WireFormat.LengthDelimited);
            WriteVarint((ulong)value.SerializedSize);
            value.WriteTo(this);
        }

        public void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite {
            foreach (T m in list) WriteMessage(fieldNumber, fieldName, m);
        }

        private void WriteTag(int fieldNumber, int wireType) { WriteVarint((ulong)(fieldNumber << 3 | wireType)); }

        private void WriteVarint(ulong v) {
            for (; v >= 0x80; v >>= 7) output.WriteByte((byte)(v | 0x80));
            output.WriteByte((byte)v);
        }

        private static int VarintSize(ulong v) {
            int n = 1;
            for (; v >= 0x80; v >>= 7) n++;
            return n;
        }

        private static int TagSize(int fieldNumber) { return VarintSize((ulong)(fieldNumber << 3)); }

        public static int ComputeStringSize(int fieldNumber, string value) {
            int n = Encoding.UTF8.GetByteCount(value);
            return TagSize(fieldNumber) + VarintSize((ulong)n) + n;
        }

        public static int ComputeInt32Size(int fieldNumber, int value) { return ComputeInt64Size(fieldNumber, value); }
        public static int ComputeInt64Size(int fieldNumber, long value) { return TagSize(fieldNumber) + VarintSize((ulong)value); }
        public static int ComputeUInt32Size(int fieldNumber, uint value) { return TagSize(fieldNumber) + VarintSize(value); }
        public static int ComputeBoolSize(int fieldNumber, bool value) { return TagSize(fieldNumber) + 1; }

        public static int ComputeMessageSize(int fieldNumber, IMessageLite value) {
            int n = value.SerializedSize;
            return TagSize(fieldNumber) + VarintSize((ulong)n) + n;
        }
    }
}
