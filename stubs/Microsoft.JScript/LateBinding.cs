// Stand-in for Microsoft.JScript: late binding of members by name, as JScript code reaches them.
// CLR members are found by reflection, case-sensitively; strings, numbers and any IList answer the
// JScript String, Number and Array members.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
    public sealed class LateBinding
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;
        readonly string name;
        public object obj;

        public LateBinding(string name) { this.name = name; }

        public LateBinding(string name, object obj) { this.name = name; this.obj = obj; }

        /// <summary>The member's value; null (undefined) when there is no such member.</summary>
        public object GetNonMissingValue()
        {
            if (name == "length" && (obj is string || obj is IList))
                return obj is string ? ((string)obj).Length : ((IList)obj).Count;
            MemberInfo member = Find(obj, name);
            if (member is PropertyInfo) return Unwrap(() => ((PropertyInfo)member).GetValue(obj, null));
            if (member is FieldInfo) return ((FieldInfo)member).GetValue(obj);
            return null;
        }

        /// <summary>Sets the member, converted to its type; a member the object lacks is ignored.</summary>
        public void SetValue(object value)
        {
            if (name == "length" && obj is IList) { ArrayPrototype.SetLength((IList)obj, Convert.ToInt32(value)); return; }
            MemberInfo member = Find(obj, name);
            if (member is PropertyInfo)
            {
                PropertyInfo property = (PropertyInfo)member;
                Unwrap(() => { property.SetValue(obj, Convert.CoerceTo(value, property.PropertyType), null); return null; });
            }
            else if (member is FieldInfo)
                ((FieldInfo)member).SetValue(obj, Convert.CoerceTo(value, ((FieldInfo)member).FieldType));
        }

        /// <summary>obj.name(args), or obj.name[args] with brackets.</summary>
        public object Call(object[] args, bool construct, bool brackets, VsaEngine engine)
        {
            if (brackets) return CallValue(null, GetNonMissingValue(), args, construct, true, engine);
            // A string answers only the names StringPrototype.Call lists, and others such as
            // toUpperCase throw, though JScript strings have them.
            if (obj is string) return StringPrototype.Call((string)obj, name, args);
            // Of Number's methods only toString is handled; toFixed and the rest fall through to
            // the CLR type's members and throw, though JScript numbers have them.
            if (Convert.IsNumber(obj) && name == "toString") return NumberPrototype.toString(obj, args.Length > 0 ? args[0] : null);
            // Other JScript Array methods, such as join or pop, are looked up on the CLR list type
            // instead, so they throw unless that type has them.
            if (obj is IList && IsArrayMember(name)) return ArrayPrototype.Call((IList)obj, name, args);
            MethodInfo method = Choose(obj.GetType().GetMethods(Members).Where(m => m.Name == name), args);
            if (method != null) return Invoke(method, obj, args);
            MemberInfo member = Find(obj, name);
            if (member == null) throw new JScriptException("Object doesn't support this property or method: " + name);
            // A property or field called with arguments indexes its value: Groups(1), ChildNodes(i).
            return CallValue(null, GetNonMissingValue(), args, construct, false, engine);
        }

        /// <summary>val(args) or val[args]: an element of an array or list, else the default indexer.</summary>
        public static object CallValue(object thisob, object val, object[] args, bool construct, bool brackets, VsaEngine engine)
        {
            IList list = val as IList;
            if (list != null && args.Length == 1 && (Convert.IsNumber(args[0]) || val is ArrayObject))
            {
                double index = Convert.ToNumber(args[0]);
                return index >= 0 && index < list.Count && index == Math.Floor(index) ? list[(int)index] : null;
            }
            if (val == null || val is DBNull) throw new JScriptException("Object expected");
            MethodInfo getter = Choose(Indexers(val).Select(p => p.GetGetMethod()), args);
            if (getter == null) throw new JScriptException("Object doesn't support this action");
            return Invoke(getter, val, args);
        }

        /// <summary>obj[args] = value.</summary>
        public static void SetIndexedPropertyValueStatic(object obj, object[] args, object value)
        {
            IList list = obj as IList;
            if (list != null && args.Length == 1 && Convert.IsNumber(args[0]))
            {
                ArrayPrototype.SetElement(list, Convert.ToInt32(args[0]), value);
                return;
            }
            if (obj == null || obj is DBNull) throw new JScriptException("Object expected");
            MethodInfo setter = Choose(Indexers(obj).Select(p => p.GetSetMethod()).Where(m => m != null), args.Concat(new[] { value }).ToArray());
            if (setter == null) throw new JScriptException("Object doesn't support this action");
            Invoke(setter, obj, args.Concat(new[] { value }).ToArray());
        }

        static bool IsArrayMember(string name) { return name == "push" || name == "splice" || name == "slice"; }

        static PropertyInfo[] Indexers(object target)
        {
            return target.GetType().GetProperties(Members).Where(p => p.GetIndexParameters().Length > 0).ToArray();
        }

        // The most derived property or field of that name.
        static MemberInfo Find(object target, string name)
        {
            if (target == null || target is DBNull) throw new JScriptException("Object required");
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MemberInfo member = type.GetMember(name, MemberTypes.Property | MemberTypes.Field, Members | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => !(m is PropertyInfo) || ((PropertyInfo)m).GetIndexParameters().Length == 0);
                if (member != null) return member;
            }
            return null;
        }

        // The overload whose parameters take the arguments best: same count, then exact types.
        static MethodInfo Choose(System.Collections.Generic.IEnumerable<MethodInfo> methods, object[] args)
        {
            MethodInfo best = null;
            int bestScore = -1;
            foreach (MethodInfo method in methods)
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length != args.Length) continue;
                int score = 1;
                for (int i = 0; i < args.Length && score > 0; i++)
                    score += Fit(parameters[i].ParameterType, args[i]);
                if (score > bestScore) { best = method; bestScore = score; }
            }
            return bestScore > 0 ? best : null;
        }

        static int Fit(Type type, object arg)
        {
            if (arg != null && type.IsInstanceOfType(arg)) return type == typeof(object) ? 2 : 4;
            if (type == typeof(object)) return 2;
            if (Convert.IsNumber(arg) && (type == typeof(int) || type == typeof(double))) return 3;
            if (type == typeof(string) || type == typeof(int) || type == typeof(double) || type == typeof(bool)) return 1;
            return arg == null && !type.IsValueType ? 1 : -100;
        }

        static object Invoke(MethodInfo method, object target, object[] args)
        {
            ParameterInfo[] parameters = method.GetParameters();
            object[] converted = new object[args.Length];
            for (int i = 0; i < args.Length; i++) converted[i] = Convert.CoerceTo(args[i], parameters[i].ParameterType);
            return Unwrap(() => method.Invoke(target, converted));
        }

        static object Unwrap(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
