// Stand-in for Unity's Addressables (UnityEngine.AddressableAssets, UnityEngine.ResourceManagement):
// an in-memory catalog that the host fills, as the game's build would (address -> asset, with
// labels; an atlas address holds a list of sprites).
// Loads complete at once; a key the catalog lacks gives a null Result. Loads are counted per
// asset: the last release unloads it (it reads as destroyed until loaded again).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public enum MergeMode
        {
            Union,
            Intersection,
        }

        class Entry
        {
            public object asset;
            public string[] labels;
        }

        static readonly Dictionary<string, Entry> catalog = new Dictionary<string, Entry>();

        /// <summary>
        /// Puts an asset into the catalog under an address, with any labels.
        /// </summary>
        public static void AddToCatalog(string address, object asset, params string[] labels)
        {
            catalog[address] = new Entry { asset = asset, labels = labels };
        }

        public static void ClearCatalog()
        {
            catalog.Clear();
        }

        // The assets an address or a label stands for.
        static IEnumerable<object> Find(object key)
        {
            var name = key as string;
            if (name == null)
                return Enumerable.Empty<object>();
            if (catalog.TryGetValue(name, out var entry))
                return new[] { entry.asset };
            return catalog.Values.Where(e => e.labels.Contains(name)).Select(e => e.asset);
        }

        static readonly Dictionary<object, int> held = new Dictionary<object, int>(Object.ReferenceComparer.Instance);

        static T Hold<T>(T asset)
        {
            if (asset != null)
            {
                held.TryGetValue(asset, out var count);
                held[asset] = count + 1;
                if (asset is Object obj)
                    obj.destroyed = false;
            }
            return asset;
        }

        public static AsyncOperationHandle<T> LoadAssetAsync<T>(object key)
        {
            return new AsyncOperationHandle<T>(Hold(Find(key).OfType<T>().FirstOrDefault()));
        }

        public static AsyncOperationHandle<IList<T>> LoadAssetsAsync<T>(IEnumerable keys, Action<T> callback, MergeMode mode)
        {
            List<T> result = null;
            foreach (var key in keys)
            {
                var found = Find(key).OfType<T>().ToList();
                result = result == null ? found
                    : mode == MergeMode.Union ? result.Union(found).ToList()
                    : result.Intersect(found).ToList();
            }
            result = result ?? new List<T>();
            foreach (var asset in result)
            {
                Hold(asset);
                callback?.Invoke(asset);
            }
            return new AsyncOperationHandle<IList<T>>(result);
        }

        public static void Release<T>(T obj)
        {
            if (obj == null || !held.TryGetValue(obj, out var count))
            {
                Debug.LogError("Addressables.Release was called on an object that Addressables was not previously aware of");
                return;
            }
            if (count > 1)
                held[obj] = count - 1;
            else
            {
                held.Remove(obj);
                Object.Destroy(obj as Object);
            }
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Debug.LogWarningFormat(format, args);
        }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public struct AsyncOperationHandle<T>
    {
        public T Result { get; }

        public AsyncOperationHandle(T result)
        {
            Result = result;
        }

        public T WaitForCompletion() => Result;

        /// <summary>
        /// The load is already complete, so a handler runs as soon as it is added.
        /// </summary>
        public event Action<AsyncOperationHandle<T>> Completed
        {
            add => value?.Invoke(this);
            remove { }
        }
    }
}
