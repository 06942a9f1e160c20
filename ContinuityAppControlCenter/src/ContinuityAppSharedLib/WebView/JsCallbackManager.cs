/*
 * Keeps, per JS method name, a list of pending query ids, each with a flag saying whether it
 * should outlive one delivery. Add appends under a name and creates the list the first time that
 * name is seen. GetId returns every id stored for a name as an array and then drops the name
 * unless the last context added to it is persistent. RemoveId deletes the first context with a
 * given id from each name's list and then removes any name whose list has become empty.
 */
using System;
using System.Collections.Generic;

namespace ContinuityAppSharedLib.WebView
{
    public struct JsContext
    {
        public long Id;
        public bool Persistent;
        public JsContext(long id, bool persistent)
        {
            Id = id;
            Persistent = persistent;
        }
    }

    public class JsCallbackManager
    {
        private Dictionary<string, List<JsContext>> _jsNameIds = new();

        public void Add(string name, long queryId, bool persistent)
        {
            if (!_jsNameIds.TryGetValue(name, out var ids))
            {
                ids = new List<JsContext>();
                _jsNameIds.Add(name, ids);
            }
            ids?.Add(new JsContext(queryId, persistent));
        }

        public bool GetId(string name, out long[] ids)
        {
            ids = null;
            if (_jsNameIds.TryGetValue(name, out var contexts))
            {   
                if (contexts != null)
                {
                    bool persistent = false; 
                    ids = new long[contexts.Count];
                    for (int i = 0; i < contexts.Count; i++)
                    {
                        ids[i] = contexts[i].Id;
                        // This is overwritten on each pass, so after the loop it holds only the
                        // last context's flag; for example, contexts [A persistent, B not] give
                        // false and the whole name is removed.
                        persistent = contexts[i].Persistent;
                    }
                    if (!persistent)
                    {
                        _jsNameIds.Remove(name);
                    }
                    return true;
                }
            }
            return false;
        }

        public bool RemoveId(long id)
        {
            List<string> names = new List<string>();
            foreach (var item in _jsNameIds)
            {
                int index = -1;
                foreach (var ctx in item.Value)
                {
                    if (ctx.Id == id)
                    {
                        index = item.Value.IndexOf(ctx);
                        break;
                    }
                }
                if (index != -1)
                {
                    item.Value.RemoveAt(index);
                }
                if (item.Value.Count == 0)
                {
                    names.Add(item.Key);
                }
            }

            // Names are removed in a second pass because the dictionary cannot be modified while
            // it is being enumerated above.
            foreach (var item in names)
            {
                _jsNameIds.Remove(item);
            }

            return false;
        }
    }
}
