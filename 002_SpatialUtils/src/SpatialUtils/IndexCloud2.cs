/*
 * Same two-way map between items and sequential indices as IndexCloud, but without the class
 * constraint, so value types can be indexed too.
 */
using System.Collections.Generic;
using System.Linq;

namespace SpatialUtils
{
    public sealed class IndexCloud2<T>
    {
        private readonly Dictionary<T, int> _indexCloud;

        private readonly object _lock = new object();

        private int _lastIdx;

        public IndexCloud2()
        {
            _indexCloud = new Dictionary<T, int>();
        }

        public IndexCloud2(IEnumerable<T> items)
        {
            _indexCloud = new Dictionary<T, int>();
            // Idx materializes its Select with ToList, so every item is indexed here even though
            // the returned list is discarded.
            Idx(items);
        }

        public IEnumerable<int> Idx(IEnumerable<T> items)
        {
            var indices = items.Select(Idx)
                .ToList();

            return indices;
        }

        public T Item(int idx)
        {
            lock (_lock)
            {
                // For a value-type T, an unknown index returns default(T), which cannot be told
                // apart from a stored default value.
                var item = _indexCloud.FirstOrDefault(ic => ic.Value == idx);
                return item.Key;
            }
        }


        public int Idx(T item)
        {
            var idx = -1;
            lock (_lock)
            {
                if (!_indexCloud.TryGetValue(item, out idx))
                {
                    // Post-increment hands out the current counter and then advances it, so three
                    // new items get 0, 1 and 2, and a repeated item keeps its first index.
                    idx = _lastIdx++;
                    _indexCloud.Add(item, idx);
                }
            }

            return idx;
        }

        public int GetId(T item)
        {
            var idx = -1;
            lock (_lock)
            {
                if (!_indexCloud.TryGetValue(item, out idx))
                    idx = -1;
            }

            return idx;
        }

        public int GetLength()
        {
            return _indexCloud.Count;
        }

        public List<T> ToList()
        {
            List<T> items;
            lock (_lock)
            {
                // Sorting on the stored index returns items in first-indexed order and skips
                // removed ones; for example, after indexing a, b and c and removing 1, the list is
                // a, c.
                items = _indexCloud.OrderBy(kv => kv.Value)
                    .Select(kv => kv.Key)
                    .ToList();
            }

            return items;
        }

        public void Remove(int idx)
        {
            lock (_lock)
            {
                // Matching keys are copied into a list first, because the dictionary cannot be
                // changed while it is being enumerated; an unknown index removes nothing.
                var items = _indexCloud.Where(ic => ic.Value == idx)
                    .Select(ic => ic.Key)
                    .ToList();

                foreach (var item in items)
                    _indexCloud.Remove(item);
            }
        }

        public IReadOnlyDictionary<T, int> AsDictionary()
        {
            // A copy is returned, so later indexing or removal does not show in the result.
            return new Dictionary<T, int>(_indexCloud);
        }
    }
}
