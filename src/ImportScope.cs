/*
 * Sets up a JScript.NET global scope that makes a fixed set of .NET and kinematics namespaces,
 * plus one script package, available to script code run by its engine. ImportScope attaches to a
 * parent scope and shares that parent's engine, and RegisterImports adds the imports to that
 * engine. The regular-expression fields are static, so each one holds a single value shared by
 * every instance.
 */
using Microsoft.JScript;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Windows.Forms;
using Delcam.Postprocessor.Dom.Kinematics;
using Delcam.Postprocessor.Dom.Fundamental;

/// <summary>
/// The attribute marks this class as a JScript compiler global scope.
/// </summary>
[CompilerGlobalScope]
public class ImportScope : GlobalScope {
    internal static RegExpObject LoneSemicolonPattern;
    internal static RegExpObject AmpersandPattern;
    internal static RegExpObject ApostrophePattern;
    internal static RegExpObject QuotePattern;
    internal static RegExpObject LessThanPattern;
    internal static RegExpObject GreaterThanPattern;
    internal static RegExpObject BacktickPattern;
    internal static RegExpObject BarPattern;
    internal static RegExpObject CrCodePattern;
    internal static RegExpObject AmpCodePattern;
    internal static RegExpObject AposCodePattern;
    internal static RegExpObject QuotCodePattern;
    internal static RegExpObject LtCodePattern;
    internal static RegExpObject GtCodePattern;
    internal static RegExpObject BacktickCodePattern;
    internal static RegExpObject BarCodePattern;
    internal static RegExpObject DoubleSemicolonPattern;
    internal static RegExpObject VersionSeparatorPattern;
    internal static RegExpObject Pattern19;
    internal static RegExpObject Pattern20;
    internal static RegExpObject Pattern21;
    internal static RegExpObject Pattern22;
    internal static RegExpObject Pattern23;
    internal static RegExpObject Pattern24;
    internal static RegExpObject Pattern25;
    internal static RegExpObject UserTypePattern;
    internal static RegExpObject Pattern27;

    /// <summary>
    /// Passing the parent's engine means the imports below land in the same engine the parent scope
    /// uses.
    /// </summary>
    public ImportScope(GlobalScope parent) : base(parent, parent.engine) {
    }

    /// <summary>
    /// Each call adds one namespace to the engine's imports, in the order shown. The method does no
    /// other work and always returns null.
    /// </summary>
    public object RegisterImports() {
        Microsoft.JScript.Import.JScriptImport("System", this.engine);
        Microsoft.JScript.Import.JScriptImport("System.IO", this.engine);
        Microsoft.JScript.Import.JScriptImport("System.Reflection", this.engine);
        Microsoft.JScript.Import.JScriptImport("System.Xml", this.engine);
        Microsoft.JScript.Import.JScriptImport("System.Windows.Forms", this.engine);
        Microsoft.JScript.Import.JScriptImport("System.Text.RegularExpressions", this.engine);
        Microsoft.JScript.Import.JScriptImport("System.Globalization", this.engine);
        Microsoft.JScript.Import.JScriptImport("Microsoft.JScript", this.engine);
        Microsoft.JScript.Import.JScriptImport("Delcam.Postprocessor.Dom.Kinematics", this.engine);
        Microsoft.JScript.Import.JScriptImport("Delcam.Postprocessor.Dom.Fundamental", this.engine);
        // Unlike the lines above, this call declares a script package by name rather than
        // importing a namespace.
        Microsoft.JScript.Package.JScriptPackage("OptfileConverter3018", this.engine);
        return null;
    }
}
