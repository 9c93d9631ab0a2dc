// Stand-in for Microsoft.JScript: the Array, String and Number members the converter calls, and the
// same members on any other IList, which the converter keeps frames and items in and uses as arrays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Microsoft.JScript
{
    public static class ArrayPrototype
    {
        public static object push(object thisob, params object[] args)
        {
            IList list = (IList)thisob;
            foreach (object arg in args) list.Add(arg);
            return list.Count;
        }

        internal static void SetLength(IList list, int length)
        {
            while (list.Count > length) list.RemoveAt(list.Count - 1);
            while (list.Count < length) list.Add(null);
        }

        internal static void SetElement(IList list, int index, object value)
        {
            if (index >= list.Count) { SetLength(list, index); list.Add(value); }
            else list[index] = value;
        }

        internal static object Call(IList list, string name, object[] args)
        {
            switch (name)
            {
                case "push":
                    return push(list, args);
                case "splice":
                    int start = Index(list, args[0]);
                    // Arguments after the count are not inserted here, unlike JScript's splice;
                    // only the removal is done.
                    int count = args.Length > 1 ? Math.Max(0, Math.Min(Convert.ToInt32(args[1]), list.Count - start)) : list.Count - start;
                    List<object> removed = new List<object>();
                    for (int i = 0; i < count; i++) { removed.Add(list[start]); list.RemoveAt(start); }
                    return new ArrayObject(removed);
                case "slice":
                    int from = args.Length > 0 ? Index(list, args[0]) : 0;
                    int to = args.Length > 1 ? Index(list, args[1]) : list.Count;
                    List<object> copy = new List<object>();
                    for (int i = from; i < to; i++) copy.Add(list[i]);
                    return new ArrayObject(copy);
            }
            throw new JScriptException("Array has no method " + name);
        }

        // A negative start counts from the end, and the result stays within the list.
        static int Index(IList list, object value)
        {
            int i = Convert.ToInt32(value);
            return i < 0 ? Math.Max(0, list.Count + i) : Math.Min(i, list.Count);
        }
    }

    public static class StringPrototype
    {
        public static object replace(object thisob, object regExp, object replacement)
        {
            string s = Convert.ToString(thisob, true);
            string with = Convert.ToString(replacement, true);
            RegExpObject re = regExp as RegExpObject;
            if (re != null) return re.regex.Replace(s, with, re.global ? -1 : 1);
            string what = Convert.ToString(regExp, true);
            int at = s.IndexOf(what, StringComparison.Ordinal);
            return at < 0 ? s : s.Substring(0, at) + with + s.Substring(at + what.Length);
        }

        internal static object Call(string s, string name, object[] args)
        {
            switch (name)
            {
                case "toString":
                    return s;
                case "substr":
                    int start = Convert.ToInt32(Arg(args, 0));
                    start = start < 0 ? Math.Max(0, s.Length + start) : Math.Min(start, s.Length);
                    int count = args.Length > 1 ? Math.Min(Convert.ToInt32(args[1]), s.Length - start) : s.Length - start;
                    return count <= 0 ? "" : s.Substring(start, count);
                // indexOf and lastIndexOf ignore a second, start-position argument here, unlike
                // JScript.
                case "indexOf":
                    return s.IndexOf(Convert.ToString(Arg(args, 0), true), StringComparison.Ordinal);
                case "lastIndexOf":
                    return s.LastIndexOf(Convert.ToString(Arg(args, 0), true), StringComparison.Ordinal);
                case "charAt":
                    double n = Convert.ToNumber(Arg(args, 0));
                    return n >= 0 && n < s.Length ? s[(int)n].ToString() : "";
                case "split":
                    // A limit argument is ignored, and an empty separator leaves the string whole,
                    // where JScript splits it into single characters.
                    return new ArrayObject(s.Split(new string[] { Convert.ToString(Arg(args, 0), true) }, StringSplitOptions.None));
                case "replace":
                    return replace(s, Arg(args, 0), Arg(args, 1));
                case "match":
                    // Only the first match and its groups come back even for a global RegExp,
                    // where JScript returns every match; a plain string argument throws here
                    // instead of becoming a RegExp.
                    return match(s, (RegExpObject)Arg(args, 0));
            }
            throw new JScriptException("String has no method " + name);
        }

        static object Arg(object[] args, int i) { return i < args.Length ? args[i] : null; }

        // null in JScript (DBNull here) when nothing matches.
        static object match(string s, RegExpObject re)
        {
            Match m = re.regex.Match(s);
            if (!m.Success) return DBNull.Value;
            List<object> found = new List<object>();
            foreach (Group g in m.Groups) found.Add(g.Success ? g.Value : null);
            return new ArrayObject(found);
        }
    }

    public static class NumberPrototype
    {
        // The converter passes no radix, so the number is written in base 10.
        public static string toString(object thisob, object radix)
        {
            return Convert.ToString(Convert.ToNumber(thisob));
        }
    }
}
