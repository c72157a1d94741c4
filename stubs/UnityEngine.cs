// Stand-in for the Unity engine (UnityEngine): the few types and members the library calls, so it
// builds and runs outside the engine. Objects live in memory only; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            if (!aLive || !bLive)
                return aLive == bLive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object obj ? this == obj : other == null && !this;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            // Marks the object destroyed at once, so it compares equal to null right away; Unity
            // delays the actual destruction until after the current Update loop.
            if (!ReferenceEquals(obj, null))
                obj.destroyed = true;
        }

        /// <summary>
        /// A new object of the same type with its serialized fields copied: collections and plain
        /// data objects are copied deeply (shared ones stay shared once), references to other
        /// UnityEngine.Object are kept, non-serialized fields keep their initial values.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copy = (T)new Copier(original).CopyObject(original);
            copy.name = original.name + "(Clone)";
            (copy as ScriptableObject)?.Wake();
            return copy;
        }

        class Copier
        {
            readonly Object root;
            readonly Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceComparer.Instance);

            public Copier(Object root)
            {
                this.root = root;
            }

            public object Copy(object value)
            {
                if (value == null || value is string || value is Delegate || value is Type || value.GetType().IsValueType)
                    return value;
                if (value is Object obj && !ReferenceEquals(obj, root))
                    return value;
                // Each source object is copied once and that copy reused, so shared references
                // stay shared; Unity copies plain serializable classes by value, duplicating a
                // shared one unless the field is marked SerializeReference.
                if (copies.TryGetValue(value, out var done))
                    return done;
                return CopyObject(value);
            }

            public object CopyObject(object value)
            {
                var type = value.GetType();
                if (value is Array array)
                {
                    var newArray = Array.CreateInstance(type.GetElementType(), array.Length);
                    copies[value] = newArray;
                    for (int i = 0; i < array.Length; i++)
                        newArray.SetValue(Copy(array.GetValue(i)), i);
                    return newArray;
                }
                var result = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : FormatterServices.GetUninitializedObject(type);
                copies[value] = result;
                // Dictionaries are copied entry by entry here, while Unity's serializer does not
                // serialize Dictionary fields.
                if (value is IDictionary dict)
                {
                    foreach (DictionaryEntry entry in dict)
                        ((IDictionary)result).Add(Copy(entry.Key), Copy(entry.Value));
                    return result;
                }
                if (value is IEnumerable items && type.IsGenericType)
                {
                    var add = type.GetMethod("Add", type.GetGenericArguments());
                    foreach (var item in items)
                        add.Invoke(result, new[] { Copy(item) });
                    return result;
                }
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // A field of any class type passes this filter; Unity serializes a field
                        // of a custom class only when that class is marked Serializable.
                        if (field.IsNotSerialized || field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField), true)))
                            continue;
                        field.SetValue(result, Copy(field.GetValue(value)));
                    }
                }
                return result;
            }
        }

        internal class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var obj = (ScriptableObject)Activator.CreateInstance(type, true);
            obj.name = "";
            obj.Wake();
            return obj;
        }

        // Runs Awake and then OnEnable, as the engine does when it creates or loads the object.
        internal void Wake()
        {
            Call("Awake");
            Call("OnEnable");
        }

        void Call(string message)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }
    }

    public class Sprite : Object { }

    public class GameObject : Object { }

    public class TextAsset : Object
    {
        /// <summary>
        /// Settable here, unlike Unity, where TextAsset.text is read-only.
        /// </summary>
        public string text { get; set; }
    }

    [Serializable]
    public class AnimationCurve { }

    public sealed class GUILayoutOption { }

    public enum SystemLanguage
    {
        ChineseSimplified,
        ChineseTraditional,
        English,
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output, with a text prefix for warnings and errors, unlike
        /// Unity, which records a log type and a stack trace in its console and log file.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
    }

    /// <summary>
    /// Set by the host: whether the game is playing, and whether it runs inside the editor.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Settable here, unlike Unity, where both properties are read-only.
        /// </summary>
        public static bool isPlaying { get; set; }
        public static bool isEditor { get; set; }
    }

    /// <summary>
    /// The host counts frames here.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Settable here; in Unity it is read-only.
        /// </summary>
        public static int frameCount { get; set; }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => a < b ? a : b;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f);
        public static Color red => new Color(1f, 0f, 0f);
    }

    [Serializable]
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? new Vector2(x / magnitude, y / magnitude) : new Vector2();

        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        /// <summary>
        /// The comparison here is exact; Unity's Vector2 == counts two vectors as equal when they
        /// differ by less than about 1e-5.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public override bool Equals(object other) => other is Vector2 v && this == v;
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2);
    }

    [Serializable]
    public struct Vector2Int
    {
        public int x, y;

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2Int zero => new Vector2Int(0, 0);
        public static Vector2Int one => new Vector2Int(1, 1);
        public static Vector2Int operator *(Vector2Int a, int d) => new Vector2Int(a.x * d, a.y * d);
        public override string ToString() => $"({x}, {y})";
    }

    [Serializable]
    public struct Vector3Int
    {
        public int x, y, z;

        public Vector3Int(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3Int zero => new Vector3Int(0, 0, 0);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public readonly float height;

        public SpaceAttribute(float height = 8f)
        {
            this.height = height;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MultilineAttribute : Attribute
    {
        public readonly int lines;

        public MultilineAttribute(int lines = 3)
        {
            this.lines = lines;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }
}

namespace UnityEngine.Events
{
    // Imported by the library without a type from it in use.
    internal static class UnusedNamespace { }
}

namespace UnityEngine.Serialization
{
    // Imported by the library without a type from it in use.
    internal static class UnusedNamespace { }
}
