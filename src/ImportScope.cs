using Microsoft.JScript;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Windows.Forms;
using Delcam.Postprocessor.Dom.Kinematics;
using Delcam.Postprocessor.Dom.Fundamental;

/// <summary>
/// Global scope for the script engine; namespaces registered here become visible to script code
/// that runs under this scope.
/// </summary>
[CompilerGlobalScope]
public class ImportScope : GlobalScope {
    /// <summary>
    /// Slots for precompiled patterns; nothing in this class assigns them, so each stays null until
    /// set elsewhere.
    /// </summary>
    internal static RegExpObject Pattern01;
    internal static RegExpObject Pattern02;
    internal static RegExpObject Pattern03;
    internal static RegExpObject Pattern04;
    internal static RegExpObject Pattern05;
    internal static RegExpObject Pattern06;
    internal static RegExpObject Pattern07;
    internal static RegExpObject Pattern08;
    internal static RegExpObject Pattern09;
    internal static RegExpObject Pattern10;
    internal static RegExpObject Pattern11;
    internal static RegExpObject Pattern12;
    internal static RegExpObject Pattern13;
    internal static RegExpObject Pattern14;
    internal static RegExpObject Pattern15;
    internal static RegExpObject Pattern16;
    internal static RegExpObject Pattern17;
    internal static RegExpObject Pattern18;
    internal static RegExpObject Pattern19;
    internal static RegExpObject Pattern20;
    internal static RegExpObject Pattern21;
    internal static RegExpObject Pattern22;
    internal static RegExpObject Pattern23;
    internal static RegExpObject Pattern24;
    internal static RegExpObject Pattern25;
    internal static RegExpObject Pattern26;
    internal static RegExpObject Pattern27;

    /// <summary>
    /// Shares the parent's engine, which RegisterImports then uses for every import and the package
    /// registration.
    /// </summary>
    public ImportScope(GlobalScope parent) : base(parent, parent.engine) {
    }

    /// <summary>
    /// Imports only take effect on the engine they are given, so this must run before script code
    /// that refers to these namespaces. Always returns null.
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
        // Registers the converter's own package after the namespaces it may depend on.
        Microsoft.JScript.Package.JScriptPackage("OptfileConverter3018", this.engine);
        return null;
    }
}
