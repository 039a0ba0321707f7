// Stand-in for Google.ProtocolBuffers.Collections (protobuf-csharp-port): the list behind the generated
// messages' repeated fields, frozen by MakeReadOnly when its message is built.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Google.ProtocolBuffers.Collections {
    public interface IPopsicleList<T> : IList<T> {
        void Add(IEnumerable<T> collection);
    }

    public sealed class PopsicleList<T> : IPopsicleList<T> {
        private readonly List<T> items = new List<T>();
        private bool readOnly;

        public void MakeReadOnly() { readOnly = true; }

        private List<T> Items {
            get {
                if (readOnly) throw new NotSupportedException("List is read-only");
                return items;
            }
        }

        public void Add(IEnumerable<T> collection) { Items.AddRange(collection); }
        public void Add(T item) { Items.Add(item); }
        public void Clear() { Items.Clear(); }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return readOnly; } }
        public T this[int index] { get { return items[index]; } set { Items[index] = value; } }
        public int IndexOf(T item) { return items.IndexOf(item); }
        public void Insert(int index, T item) { Items.Insert(index, item); }
        public void RemoveAt(int index) { Items.RemoveAt(index); }
        public bool Remove(T item) { return Items.Remove(item); }
        public bool Contains(T item) { return items.Contains(item); }
        public void CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
