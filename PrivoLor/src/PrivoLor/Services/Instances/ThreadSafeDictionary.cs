/*
 * Wraps a Dictionary behind a single lock, so each call runs atomically. A read followed by a
 * write is still two separate locked steps.
 */
using System.Collections.Generic;

namespace PrivoLor.Services.Instances
{
    /// <summary>
    /// Every method takes the same lock object, so no two calls overlap on the underlying
    /// dictionary.
    /// </summary>
    public class ThreadSafeDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _dictionary = new();
        private readonly object _lockObject = new();

        public void AddOrUpdate(TKey key, TValue value)
        {
            lock (_lockObject)
            {
                _dictionary[key] = value;
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (_lockObject)
            {
                return _dictionary.TryGetValue(key, out value);
            }
        }

        public bool Remove(TKey key)
        {
            lock (_lockObject)
            {
                return _dictionary.Remove(key);
            }
        }

        public bool ContainsKey(TKey key)
        {
            lock (_lockObject)
            {
                return _dictionary.ContainsKey(key);
            }
        }

        public List<TKey> GetKeysSnapshot()
        {
            lock (_lockObject)
            {
                // Returns a copy, so the caller can iterate it while other threads change the
                // dictionary.
                return new List<TKey>(_dictionary.Keys);
            }
        }
    }
}
