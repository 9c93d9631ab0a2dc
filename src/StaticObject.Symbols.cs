/*
 * Converts option-file text between raw characters and semicolon-prefixed code words, converts
 * between DateTime values and millisecond timestamps since the Unix epoch, and seeds
 * StaticObject's fields. symbols2subst and subst2symbols each create a JScript engine, compile
 * their global regular expressions into static fields on ImportScope the first time those fields
 * are null, and then run JScript replace once per pattern in array order, feeding each result into
 * the next pass. Because the compiled patterns live in shared static fields, later calls reuse
 * them. timestamp2datetime and datetime2timestamp form a pair that counts milliseconds from the
 * same epoch, and the first returns a UTC DateTime.
 */
using System;
using Microsoft.JScript;
using System.Xml.Serialization;

namespace OptfileConverter3018
{
    public partial class StaticObject: Microsoft.JScript.INeedEngine
    {
       /// <summary>
       /// Fills AlphaNumeric with a 36-element JScript array of the digits followed by the
       /// uppercase letters, so index 11 holds "B". Stores an option-file XML skeleton whose header
       /// and configuration elements are all present but whose attributes are mostly empty. Resets
       /// the three data fields to DBNull.Value rather than null.
       /// </summary>
       private  void InitializeFields() {AlphaNumeric = Microsoft.JScript.Globals.ConstructArrayLiteral(new object[]{"0","1","2","3","4","5","6","7","8","9","A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"});EmptyOptfileXML = @"<?xml version=""1.0"" encoding=""UTF-8"" ?><pmp:option-file xmlns:pmp=""urn:dorvitro""><pmp:header><pmp:version value="""" pmpost=""3,57,5,198"" /><pmp:history created="""" lm="""" author="""" customer="""" mtool="""" controller="""" csoft="""" /></pmp:header><pmp:configuration><pmp:config-nc-file-extension value="""" /><pmp:config-units linear="""" angular="""" /><pmp:config-spline value=""0"" /><pmp:config-number-formatting decimalSeparator="""" exponentLetter="""" /><pmp:config-separator value="""" /><pmp:config-trim-spaces value="""" /><pmp:config-line-end value="""" /><pmp:config-arc-tolerance mode="""" value="""" /><pmp:config-use-zero-tool-length-in-kinematics value="""" /><pmp:config-wp-definition value="""" /><pmp:config-frame-number output="""" start="""" end="""" step="""" /><pmp:config-arcs origin="""" min="""" max="""" /><pmp:config-circular interpolation_xy=""""  interpolation_xz=""""  interpolation_yz="""" quadrant="""" linSource="""" minRadius="""" maxRadius="""" /><pmp:config-feedrates min="""" maxRapid="""" maxCutting="""" /><pmp:config-multiaxis linearization="""" /><pmp:config-multiaxis-feedrate calculation="""" coefficient="""" /><pmp:config-multiaxis-drilling mxsDrillEnable="""" mxsDrillAvoidACC="""" /><pmp:config-mtd-type value="""" /><pmp:config-mtd-path value="""" /><pmp:config-mtd-listing value="""" /><pmp:config-multiaxis-tolerance source="""" linear="""" angular="""" /><pmp:config-drill-clear-plane origin="""" negative="""" /><pmp:config-drill-first-depth origin="""" negative="""" /><pmp:config-drill-hole-top origin="""" negative="""" /><pmp:config-drill-peck-depth negative="""" /><pmp:config-drill-total-depth origin="""" negative="""" /><pmp:config-drill-retract-2nd-height origin="""" negative="""" /><pmp:config-retract-reconfig limitMode="""" minMode="""" rotateLimit="""" reconfigMode="""" withdrawal="""" plungeDistPerc="""" retractRateMode="""" retractRate="""" plungeRateMode="""" plungeRate="""" /><pmp:config-automatic-coordinate-control accEnable="""" accPreset="""" cfg3axis="""" cfg3plus2="""" cfgMultiaxis="""" /></pmp:configuration><pmp:parameters /><pmp:commands /><pmp:structures /><pmp:script language=""""><![CDATA[]]></pmp:script></pmp:option-file>";revision_data = System.DBNull.Value;param_list_std = System.DBNull.Value;block_list_std = System.DBNull.Value;}
       /// <summary>
       /// Replaces semicolons, the XML-sensitive characters, backtick and bar with code words that
       /// begin with a semicolon. The result comes back as object because the value JScript replace
       /// returns is passed straight through.
       /// </summary>
       public static object symbols2subst(object a_s_symbolic)
        {
            // A new engine is made on every call, and only the compiled patterns are kept between
            // calls.
            Microsoft.JScript.Vsa.VsaEngine engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.StaticObject).TypeHandle);
            // The Construct flags mean no ignore-case, global and no multiline. Global makes
            // replace change every match instead of only the first. The lookahead skips a
            // semicolon followed by "cr", so an existing ";cr" survives unchanged for
            // subst2symbols to decode.
            if (ImportScope.LoneSemicolonPattern == null) ImportScope.LoneSemicolonPattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;(?!cr)", false, true, false);
            if (ImportScope.AmpersandPattern == null) ImportScope.AmpersandPattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\&", false, true, false);
            if (ImportScope.ApostrophePattern == null) ImportScope.ApostrophePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\'", false, true, false);
            if (ImportScope.QuotePattern == null) ImportScope.QuotePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\\"", false, true, false);
            if (ImportScope.LessThanPattern == null) ImportScope.LessThanPattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\<", false, true, false);
            if (ImportScope.GreaterThanPattern == null) ImportScope.GreaterThanPattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\>", false, true, false);
            if (ImportScope.BacktickPattern == null) ImportScope.BacktickPattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\`", false, true, false);
            if (ImportScope.BarPattern == null) ImportScope.BarPattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\|", false, true, false);
            // patterns[i] pairs with substs[i], and the semicolon rule must stay first. If it ran
            // later, it would double the semicolon at the start of each code word already
            // inserted, so "&" would end up as ";;amp" instead of ";amp". For example, "a;b&c"
            // becomes "a;;b&c" and then "a;;b;ampc".
            object[] patterns = new object[] { ImportScope.LoneSemicolonPattern, ImportScope.AmpersandPattern, ImportScope.ApostrophePattern, ImportScope.QuotePattern, ImportScope.LessThanPattern, ImportScope.GreaterThanPattern, ImportScope.BacktickPattern, ImportScope.BarPattern };
            string[] substs = new string[] { ";;", ";amp", ";apos", ";quot", ";lt", ";gt", ";bcktick", ";bar" };
            object text = a_s_symbolic;
            for (int i = 0; i < patterns.Length; i++)
            {
                // A fresh late binding is built on each pass because the text changes every time.
                // replace.obj wraps the current text as a JScript object, so the call runs the
                // string replace method on it.
                Microsoft.JScript.LateBinding replace = new Microsoft.JScript.LateBinding("replace");
                replace.obj = Microsoft.JScript.Convert.ToObject(text, engine);
                text = replace.Call(new object[] { patterns[i], substs[i] }, false, false, engine);
            }
            return text;
        }//StaticObject.symbols2subst
       /// <summary>
       /// Turns the code words produced by symbols2subst back into their characters and also
       /// rewrites ";cr" using the first entry in symbols. The result is returned as object, just
       /// as in symbols2subst.
       /// </summary>
       public static object subst2symbols(object a_s_subst)
        {
            Microsoft.JScript.Vsa.VsaEngine engine = Microsoft.JScript.Vsa.VsaEngine.CreateEngineWithType(typeof(OptfileConverter3018.StaticObject).TypeHandle);
            if (ImportScope.CrCodePattern == null) ImportScope.CrCodePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;cr", false, true, false);
            if (ImportScope.AmpCodePattern == null) ImportScope.AmpCodePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;amp", false, true, false);
            if (ImportScope.AposCodePattern == null) ImportScope.AposCodePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;apos", false, true, false);
            if (ImportScope.QuotCodePattern == null) ImportScope.QuotCodePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;quot", false, true, false);
            if (ImportScope.LtCodePattern == null) ImportScope.LtCodePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;lt", false, true, false);
            if (ImportScope.GtCodePattern == null) ImportScope.GtCodePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;gt", false, true, false);
            if (ImportScope.BacktickCodePattern == null) ImportScope.BacktickCodePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;bcktick", false, true, false);
            if (ImportScope.BarCodePattern == null) ImportScope.BarCodePattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;bar", false, true, false);
            // The ";;" pattern comes last in patterns, so doubled semicolons collapse to one only
            // after every named code word has been replaced.
            if (ImportScope.DoubleSemicolonPattern == null) ImportScope.DoubleSemicolonPattern = (Microsoft.JScript.RegExpObject)engine.GetOriginalRegExpConstructor().Construct("\\;\\;", false, true, false);
            object[] patterns = new object[] { ImportScope.CrCodePattern, ImportScope.AmpCodePattern, ImportScope.AposCodePattern, ImportScope.QuotCodePattern, ImportScope.LtCodePattern, ImportScope.GtCodePattern, ImportScope.BacktickCodePattern, ImportScope.BarCodePattern, ImportScope.DoubleSemicolonPattern };
            string[] symbols = new string[] { "\\r\\n", "&", "'", "\"", "<", ">", "`", "|", ";" };
            object text = a_s_subst;
            // Each pass feeds its result into the next, so the order of the patterns and symbols
            // arrays decides the output.
            for (int i = 0; i < patterns.Length; i++)
            {
                Microsoft.JScript.LateBinding replace = new Microsoft.JScript.LateBinding("replace");
                replace.obj = Microsoft.JScript.Convert.ToObject(text, engine);
                text = replace.Call(new object[] { patterns[i], symbols[i] }, false, false, engine);
            }
            return text;
        }//StaticObject.subst2symbols
       /// <summary>
       /// Treats a_timestamp as milliseconds after the Unix epoch and returns a DateTime whose Kind
       /// is Utc. For example, 86,400,000 gives exactly one day past the epoch. The count passes
       /// through string_to_double before AddMilliseconds.
       /// </summary>
       public static System.DateTime timestamp2datetime(long a_timestamp)
        {
            return new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMilliseconds(string_to_double(a_timestamp));
        }//StaticObject.timestamp2datetime
       public static long datetime2timestamp(System.DateTime a_datetime)
        {
            // Subtract ignores Kind, so the date is taken to UTC first, as timestamp2datetime
            // gives it back.
            System.DateTime epoch = new System.DateTime(1970, 1, 1);
            // ToUniversalTime leaves a Utc value unchanged and converts Local and Unspecified
            // values as if they were local time. The epoch has Kind Unspecified, which Subtract
            // ignores.
            System.TimeSpan span = a_datetime.ToUniversalTime().Subtract(epoch);
            // Convert.ToInt64 rounds TotalMilliseconds to the nearest whole number and sends
            // halves to the even neighbour, so 1.5 ms gives 2 and 0.5 ms gives 0. Any part finer
            // than a millisecond is lost.
            return System.Convert.ToInt64(span.TotalMilliseconds);
        }//StaticObject.datetime2timestamp
    }//class StaticObject
}//namespace OptfileConverter3018
