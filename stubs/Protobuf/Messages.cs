// Stand-in for Google.ProtocolBuffers (protobuf-csharp-port, lite runtime): the message and builder
// bases the generated ShooterRequest/ShooterResponse classes derive from, written from their calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace Google.ProtocolBuffers.Descriptors {
    // The generated files alias this namespace; lite messages use no descriptor.
    public sealed class FileDescriptor { }
}

namespace Google.ProtocolBuffers {
    public interface IMessageLite {
        bool IsInitialized { get; }
        int SerializedSize { get; }
        void WriteTo(ICodedOutputStream output);
        void PrintTo(TextWriter writer);
        IBuilderLite WeakCreateBuilderForType();
        byte[] ToByteArray();
    }

    public interface IBuilderLite {
        IBuilderLite WeakMergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry);
        IMessageLite WeakBuildPartial();
    }

    public abstract class GeneratedMessageLite<TMessage, TBuilder> : IMessageLite
        where TMessage : GeneratedMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder> {
        protected GeneratedMessageLite() { }
        protected abstract TMessage ThisMessage { get; }
        public abstract TMessage DefaultInstanceForType { get; }
        public abstract bool IsInitialized { get; }
        public abstract void WriteTo(ICodedOutputStream output);
        public abstract int SerializedSize { get; }
        public abstract void PrintTo(TextWriter writer);
        public abstract TBuilder ToBuilder();
        public abstract TBuilder CreateBuilderForType();

        IBuilderLite IMessageLite.WeakCreateBuilderForType() { return CreateBuilderForType(); }

        /// <summary>
        /// The library writes into an array of exactly SerializedSize bytes and checks that none is
        /// left unfilled; here the bytes go to a MemoryStream that only starts at that capacity,
        /// with no such check.
        /// </summary>
        public byte[] ToByteArray() {
            var ms = new MemoryStream(SerializedSize);
            WriteTo(new CodedOutputStream(ms));
            return ms.ToArray();
        }

        public sealed override string ToString() {
            var w = new StringWriter();
            PrintTo(w);
            return w.ToString();
        }

        protected static void PrintField(string name, bool hasValue, object value, TextWriter writer) {
            if (!hasValue) return;
            var m = value as IMessageLite;
            if (m != null) {
                writer.WriteLine(name + " {");
                m.PrintTo(writer);
                writer.WriteLine("}");
            }
            else if (value is string) writer.WriteLine(name + ": \"" + value + "\"");
            else writer.WriteLine(name + ": " + (value is bool ? value.ToString().ToLower() : value));
        }

        protected static void PrintField<T>(string name, IList<T> value, TextWriter writer) {
            foreach (T v in value) PrintField(name, true, v, writer);
        }
    }

    public abstract class GeneratedBuilderLite<TMessage, TBuilder> : IBuilderLite
        where TMessage : GeneratedMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder> {
        protected GeneratedBuilderLite() { }
        protected abstract TBuilder ThisBuilder { get; }
        protected abstract TMessage MessageBeingBuilt { get; }
        public abstract bool IsInitialized { get; }
        public abstract TBuilder Clear();
        public abstract TBuilder Clone();
        public abstract TMessage DefaultInstanceForType { get; }
        public abstract TMessage BuildPartial();
        public abstract TBuilder MergeFrom(TMessage other);
        public abstract TBuilder MergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry);

        public virtual TBuilder MergeFrom(ICodedInputStream input) {
            return MergeFrom(input, ExtensionRegistry.Empty);
        }

        // The lite runtime merges only messages of the builder's own type.
        public virtual TBuilder MergeFrom(IMessageLite other) {
            return ThisBuilder;
        }

        public TBuilder MergeFrom(ByteString data) { return MergeFrom(data.ToByteArray()); }
        public TBuilder MergeFrom(ByteString data, ExtensionRegistry er) { return MergeFrom(data.ToByteArray(), er); }
        public TBuilder MergeFrom(byte[] data) { return MergeFrom(data, ExtensionRegistry.Empty); }
        public TBuilder MergeFrom(byte[] data, ExtensionRegistry er) { return MergeFrom(new CodedInputStream(data), er); }
        public TBuilder MergeFrom(Stream input) { return MergeFrom(input, ExtensionRegistry.Empty); }

        public TBuilder MergeFrom(Stream input, ExtensionRegistry er) {
            var ms = new MemoryStream();
            input.CopyTo(ms);
            return MergeFrom(ms.ToArray(), er);
        }

        public TBuilder MergeDelimitedFrom(Stream input) { return MergeDelimitedFrom(input, ExtensionRegistry.Empty); }

        public TBuilder MergeDelimitedFrom(Stream input, ExtensionRegistry er) {
            byte[] data = new byte[CodedInputStream.ReadRawVarint32(input)];
            for (int n = 0, r; n < data.Length; n += r)
                if ((r = input.Read(data, n, data.Length - n)) <= 0) throw InvalidProtocolBufferException.Truncated();
            return MergeFrom(data, er);
        }

        public TMessage Build() {
            if (!IsInitialized) throw new UninitializedMessageException(typeof(TMessage).Name);
            return BuildPartial();
        }

        public TMessage BuildParsed() {
            if (!IsInitialized) throw new InvalidProtocolBufferException(typeof(TMessage).Name + " is missing required fields");
            return BuildPartial();
        }

        protected virtual bool ParseUnknownField(ICodedInputStream input, ExtensionRegistry extensionRegistry, uint tag, string fieldName) {
            return input.SkipField();
        }

        IBuilderLite IBuilderLite.WeakMergeFrom(ICodedInputStream input, ExtensionRegistry er) { return MergeFrom(input, er); }
        IMessageLite IBuilderLite.WeakBuildPartial() { return BuildPartial(); }
    }

    public sealed class ByteString {
        private readonly byte[] bytes;
        private ByteString(byte[] bytes) { this.bytes = bytes; }
        public static ByteString CopyFrom(byte[] bytes) { return new ByteString((byte[])bytes.Clone()); }
        public byte[] ToByteArray() { return (byte[])bytes.Clone(); }
    }

    /// <summary>
    /// Only the shared Empty registry exists here, with nothing to register; the library's registry
    /// can also be created and given extensions.
    /// </summary>
    public sealed class ExtensionRegistry {
        private static readonly ExtensionRegistry empty = new ExtensionRegistry();
        public static ExtensionRegistry Empty { get { return empty; } }
    }

    public class InvalidProtocolBufferException : IOException {
        public InvalidProtocolBufferException(string message) : base(message) { }
        public static InvalidProtocolBufferException InvalidTag() { return new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero)."); }
        public static InvalidProtocolBufferException Truncated() { return new InvalidProtocolBufferException("Protocol message ended in the middle of a field."); }
    }

    public class UninitializedMessageException : Exception {
        public UninitializedMessageException(string type) : base("Message missing required fields: " + type) { }
    }

    public static class ThrowHelper {
        public static void ThrowIfNull(object value, string name) {
            if (value == null) throw new ArgumentNullException(name);
        }
    }
}
