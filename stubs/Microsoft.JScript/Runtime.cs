// Stand-in for Microsoft.JScript, the JScript.NET runtime, which Mono lacks and no registry serves.
// It holds only the types and members that the converter calls, written from those callers:
// engines, scopes, errors, arrays, the String/Number members, the operators and late binding.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript.Vsa
{
    public class VsaEngine
    {
        static readonly VsaEngine shared = new VsaEngine();
        static readonly GlobalScope stackTop = new GlobalScope(null, shared);

        // Engines hold no state of their own, so one serves every caller.
        public static VsaEngine CreateEngineWithType(RuntimeTypeHandle type) { return shared; }

        public RegExpConstructor GetOriginalRegExpConstructor() { return new RegExpConstructor(); }

        public ScriptObject ScriptObjectStackTop() { return stackTop; }
    }
}

namespace Microsoft.JScript
{
    public interface INeedEngine
    {
        VsaEngine GetEngine();
        void SetEngine(VsaEngine engine);
    }

    public interface IActivationObject
    {
        object GetDefaultThisObject();
    }

    public abstract class ScriptObject
    {
        public virtual object this[int index] { get { return null; } set { } }
        public virtual object this[double index] { get { return this[(int)index]; } set { this[(int)index] = value; } }
    }

    public class GlobalScope : ScriptObject, IActivationObject
    {
        public VsaEngine engine;

        public GlobalScope(GlobalScope parent, VsaEngine engine) { this.engine = engine; }

        public object GetDefaultThisObject() { return this; }
    }

    public static class Import
    {
        public static void JScriptImport(string name, VsaEngine engine) { }
    }

    public static class Package
    {
        public static void JScriptPackage(string name, VsaEngine engine) { }
    }

    public sealed class Missing
    {
        public static readonly Missing Value = new Missing();
        Missing() { }
    }

    public class ErrorObject
    {
        public object description = "";
        public object number = 0;
    }

    public class ErrorConstructor
    {
        public ErrorObject CreateInstance() { return new ErrorObject(); }
    }

    public static class GlobalObject
    {
        public static readonly ErrorConstructor Error = new ErrorConstructor();
    }

    internal class JScriptException : Exception
    {
        internal readonly object value;

        internal JScriptException(object value)
            : base(value is ErrorObject ? Convert.ToString(((ErrorObject)value).description, true) : "JScript error " + Convert.ToString(value, true))
        {
            this.value = value;
        }
    }

    public static class Throw
    {
        public static Exception JScriptThrow(object value) { return value as Exception ?? new JScriptException(value); }
    }

    public static class Try
    {
        public static object JScriptExceptionValue(object e, VsaEngine engine)
        {
            JScriptException js = e as JScriptException;
            return js != null ? js.value : e;
        }
    }

    public static class ForIn
    {
        /// <summary>
        /// A JScript for...in over an array enumerates its index keys, but this stub casts to
        /// IEnumerable, so for an ArrayObject it yields the stored values.
        /// </summary>
        public static IEnumerator JScriptGetEnumerator(object coll) { return ((IEnumerable)coll).GetEnumerator(); }
    }

    public class RegExpObject
    {
        internal readonly Regex regex;
        internal readonly bool global;

        internal RegExpObject(Regex regex, bool global) { this.regex = regex; this.global = global; }

        /// <summary>
        /// JScript's RegExp toString appends the g, i and m flags after the closing slash; this
        /// stub prints only the pattern between slashes.
        /// </summary>
        public override string ToString() { return "/" + regex + "/"; }
    }

    public class RegExpConstructor
    {
        public object Construct(string pattern, bool ignoreCase, bool global, bool multiline)
        {
            RegexOptions options = RegexOptions.ECMAScript;
            if (ignoreCase) options |= RegexOptions.IgnoreCase;
            if (multiline) options |= RegexOptions.Multiline;
            return new RegExpObject(new Regex(pattern, options), global);
        }
    }

    /// <summary>A JScript array: a list that grows when written past its end.</summary>
    public class ArrayObject : ScriptObject, IList
    {
        internal readonly List<object> items;

        internal ArrayObject(IEnumerable<object> values) { items = new List<object>(values); }

        public int length
        {
            get { return items.Count; }
            set { ArrayPrototype.SetLength(items, value); }
        }

        public override object this[int index]
        {
            get { return index >= 0 && index < items.Count ? items[index] : null; }
            set { ArrayPrototype.SetElement(items, index, value); }
        }

        public override string ToString()
        {
            return string.Join(",", items.ConvertAll(v => v == null || v is DBNull ? "" : Convert.ToString(v, true)));
        }

        object IList.this[int index] { get { return this[index]; } set { this[index] = value; } }
        int IList.Add(object value) { items.Add(value); return items.Count - 1; }
        void IList.Clear() { items.Clear(); }
        bool IList.Contains(object value) { return items.Contains(value); }
        int IList.IndexOf(object value) { return items.IndexOf(value); }
        void IList.Insert(int index, object value) { items.Insert(index, value); }
        void IList.Remove(object value) { items.Remove(value); }
        void IList.RemoveAt(int index) { items.RemoveAt(index); }
        bool IList.IsFixedSize { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        int ICollection.Count { get { return items.Count; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return items; } }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class Globals
    {
        public static ArrayObject ConstructArrayLiteral(object[] values) { return new ArrayObject(values); }
    }
}
