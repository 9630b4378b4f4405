// Stand-in for System.Windows.Forms.DataVisualization.Charting, written for running under Mono;
// it is not the real control. One collection type serves the chart areas, the series and the
// legends: elements are found by name or by position, and names are unique.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class NamedElementCollection<T> : IEnumerable<T> where T : class
    {
        private readonly List<T> items = new List<T>();
        private readonly Func<string, T> create;
        private readonly Func<T, string> nameOf;
        private readonly Action<T, bool> attach;

        internal NamedElementCollection(Func<string, T> create, Func<T, string> nameOf, Action<T, bool> attach)
        {
            this.create = create;
            this.nameOf = nameOf;
            this.attach = attach;
        }

        public int Count => items.Count;

        public T this[int index] => items[index];

        public T this[string name]
        {
            get
            {
                int index = IndexOf(name);
                if (index == -1)
                    throw new ArgumentException($"No element named '{name}' is in the collection.", nameof(name));
                return items[index];
            }
        }

        /// <summary>Gives the position of the element with this name, or -1 when there is none.</summary>
        public int IndexOf(string name)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (string.Equals(nameOf(items[i]), name, StringComparison.Ordinal))
                    return i;
            }
            return -1;
        }

        public T Add(string name)
        {
            T element = create(name);
            Add(element);
            return element;
        }

        public void Add(T element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            string name = nameOf(element);
            if (IndexOf(name) != -1)
                throw new ArgumentException($"An element named '{name}' is already in the collection.", nameof(element));
            items.Add(element);
            attach(element, true);
        }

        public bool Remove(T element)
        {
            if (!items.Remove(element))
                return false;
            attach(element, false);
            return true;
        }

        public void Clear()
        {
            foreach (T element in items)
                attach(element, false);
            items.Clear();
        }

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
