// Stand-in for Microsoft.JScript: JScript's conversions and operators, as the converter calls them.
// JScript null is DBNull.Value here, and undefined is a CLR null or Missing.Value.
using System;
using System.Globalization;

namespace Microsoft.JScript
{
    public sealed class Convert
    {
        internal static bool IsUndefined(object v) { return v == null || v is Missing; }

        internal static bool IsNumber(object v)
        {
            switch (System.Convert.GetTypeCode(v))
            {
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        public static object ToObject(object value, Vsa.VsaEngine engine)
        {
            if (IsUndefined(value) || value is DBNull) throw new JScriptException("Object required");
            return value;
        }

        public static object ToForInObject(object value, Vsa.VsaEngine engine) { return value; }

        public static bool ToBoolean(object value, bool explicitConversion)
        {
            if (value is bool) return (bool)value;
            if (IsUndefined(value) || value is DBNull) return false;
            if (value is string) return ((string)value).Length != 0;
            if (IsNumber(value)) { double d = ToNumber(value); return d != 0 && !double.IsNaN(d); }
            return true;
        }

        public static double ToNumber(object value)
        {
            if (IsUndefined(value)) return double.NaN;
            if (value is DBNull) return 0;
            if (value is bool) return (bool)value ? 1 : 0;
            if (IsNumber(value)) return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            string s = (value is string ? (string)value : value.ToString()).Trim();
            if (s.Length == 0) return 0;
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                long hex;
                // A hex string that does not fit a long gives NaN here, and one of sixteen digits
                // with the top bit set comes out negative (0xFFFFFFFFFFFFFFFF gives -1). JScript
                // gives the large positive value in both cases.
                return long.TryParse(s.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex) ? hex : double.NaN;
            }
            if (s == "Infinity" || s == "+Infinity") return double.PositiveInfinity;
            if (s == "-Infinity") return double.NegativeInfinity;
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN;
        }

        public static int ToInt32(object value)
        {
            double d = ToNumber(value);
            if (double.IsNaN(d) || double.IsInfinity(d)) return 0;
            return unchecked((int)(long)Math.Truncate(d % 4294967296.0));
        }

        public static string ToString(object value, bool explicitOK)
        {
            if (value is string) return (string)value;
            if (IsUndefined(value)) return "undefined";
            if (value is DBNull) return "null";
            if (value is bool) return (bool)value ? "true" : "false";
            if (IsNumber(value)) return ToString(ToNumber(value));
            return value.ToString();
        }

        public static string ToString(double d)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
            // Exponent forms follow .NET, not JScript: 0.00001 comes out as 1e-05 and 1e15 as
            // 1e+15, where JScript writes 0.00001 and 1000000000000000.
            return d.ToString("R", CultureInfo.InvariantCulture).Replace("E+", "e+").Replace("E-", "e-");
        }

        public static object Coerce2(object value, TypeCode target, bool truncationPermitted)
        {
            return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        // The value converted to a CLR type the way JScript passes it to a typed member.
        internal static object CoerceTo(object value, Type type)
        {
            if (type == typeof(object) || type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return value == null ? null : ToString(value, true);
            if (type == typeof(bool)) return ToBoolean(value, true);
            if (type == typeof(int)) return ToInt32(value);
            if (type == typeof(double)) return ToNumber(value);
            if (value == null || value is DBNull) return null;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    public enum JSToken
    {
        BitwiseOr = 50,
        BitwiseAnd = 52,
        Equal = 53,
        NotEqual = 54,
        GreaterThan = 57,
        LessThan = 58,
        LessThanEqual = 59,
        GreaterThanEqual = 60,
    }

    /// <summary>JScript's loose ==, whatever the token: callers negate it for !=.</summary>
    public class Equality
    {
        public Equality(int operatorTok) { }

        public bool EvaluateEquality(object v1, object v2) { return JScriptEquals(v1, v2); }

        public static bool JScriptEquals(object v1, object v2)
        {
            bool empty1 = Convert.IsUndefined(v1) || v1 is DBNull, empty2 = Convert.IsUndefined(v2) || v2 is DBNull;
            if (empty1 || empty2) return empty1 && empty2;
            if (v1 is bool) v1 = Convert.ToNumber(v1);
            if (v2 is bool) v2 = Convert.ToNumber(v2);
            if (v1 is string && v2 is string) return string.Equals(v1, v2);
            if (Convert.IsNumber(v1) || Convert.IsNumber(v2))
            {
                if (Convert.IsNumber(v1) && Convert.IsNumber(v2) || v1 is string || v2 is string)
                    return Convert.ToNumber(v1) == Convert.ToNumber(v2);
                return Convert.ToNumber(v1.ToString()) == Convert.ToNumber(v2.ToString());
            }
            if (v1 is string || v2 is string) return v1.ToString() == v2.ToString();
            return ReferenceEquals(v1, v2) || v1.Equals(v2);
        }
    }

    public static class StrictEquality
    {
        public static bool JScriptStrictEquals(object v1, object v2)
        {
            if (Convert.IsNumber(v1) && Convert.IsNumber(v2)) return Convert.ToNumber(v1) == Convert.ToNumber(v2);
            if (Convert.IsUndefined(v1) || Convert.IsUndefined(v2)) return Convert.IsUndefined(v1) && Convert.IsUndefined(v2);
            if (v1 is string || v1 is bool || v1 is DBNull) return v1.Equals(v2);
            return ReferenceEquals(v1, v2);
        }
    }

    /// <summary>The sign of the result answers the comparison; NaN when a side is not a number.</summary>
    public class Relational
    {
        public Relational(int operatorTok) { }

        public double EvaluateRelational(object v1, object v2) { return JScriptCompare(v1, v2); }

        public static double JScriptCompare(object v1, object v2)
        {
            if (v1 is string && v2 is string) return string.CompareOrdinal((string)v1, (string)v2);
            return Convert.ToNumber(v1) - Convert.ToNumber(v2);
        }
    }

    public class BitwiseBinary
    {
        readonly int operatorTok;

        public BitwiseBinary(int operatorTok) { this.operatorTok = operatorTok; }

        public object EvaluateBitwiseBinary(object v1, object v2)
        {
            int a = Convert.ToInt32(v1), b = Convert.ToInt32(v2);
            switch ((JSToken)operatorTok)
            {
                case JSToken.BitwiseOr: return a | b;
                case JSToken.BitwiseAnd: return a & b;
            }
            // Only | and & are evaluated here, and any other token throws; JScript's BitwiseBinary
            // also handles ^ and the shift operators.
            throw new JScriptException("Unknown bitwise operator " + operatorTok);
        }
    }

    public class Plus
    {
        public object EvaluatePlus(object v1, object v2) { return DoOp(v1, v2); }

        public static object DoOp(object v1, object v2)
        {
            bool numeric1 = Convert.IsNumber(v1) || v1 is bool || Convert.IsUndefined(v1) || v1 is DBNull;
            bool numeric2 = Convert.IsNumber(v2) || v2 is bool || Convert.IsUndefined(v2) || v2 is DBNull;
            if (numeric1 && numeric2) return Convert.ToNumber(v1) + Convert.ToNumber(v2);
            return Convert.ToString(v1, true) + Convert.ToString(v2, true);
        }
    }

    public static class Typeof
    {
        public static string JScriptTypeof(object value)
        {
            if (Convert.IsUndefined(value)) return "undefined";
            if (value is string) return "string";
            if (value is bool) return "boolean";
            if (Convert.IsNumber(value)) return "number";
            if (value is Delegate) return "function";
            return "object";
        }
    }
}
