/*
 * Loads sample files from the data folder beside the test assembly, optionally edits their text,
 * runs them through domOptfileConverter3018.Convert, and queries the resulting document with XPath
 * under the pmp prefix. A file the converter refuses comes back as null; a file it cannot read at
 * all throws. Most facts read a value through Value, which fails the test when a node is missing.
 * Passing cases also re-convert an edited copy of the same file to probe one edge at a time.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using OptfileConverter3018;
using Xunit;

// Each job runs a file of its version through Convert as the host does, and checks the values
// of the input in the 3018 document.
public class ConversionTests
{
    /// <summary>
    /// XPath cannot use the prefixes declared in the document itself, so every query goes through
    /// this manager; pmp must map to the same namespace URI that the converter writes, or every
    /// query finds nothing.
    /// </summary>
    readonly XmlNamespaceManager ns = new XmlNamespaceManager(new NameTable());

    public ConversionTests()
    {
        ns.AddNamespace("pmp", "urn:dorvitro");
    }

    // An edit changes the file's text in the one place a case is about.
    static XmlDocument Convert(string file, Func<string, string> edit = null)
    {
        string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file));
        string edited = edit == null ? text : edit(text);
        // This guards against an edit that silently matches nothing, for example after a sample
        // file changes. Without it, a case would pass by converting the unedited file.
        Assert.True(edit == null || edited != text, "the edit changes nothing");
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(edited);
        // The converter returns null for a file it rejects. The Null and NotNull assertions below
        // rely on that, rather than on an exception.
        return new domOptfileConverter3018().Convert(doc);
    }

    static string DropConfig(string text, string elements)
    {
        // The element names form a regex alternation, so "line-end|arc-tolerance" removes both
        // <pmp:config-line-end .../> and <pmp:config-arc-tolerance .../>. Only self-closing
        // elements match, because [^>]* stops at the first '>'. A longer name that shares the
        // prefix, such as config-line-end-x, would also be removed.
        return Regex.Replace(text, "<pmp:config-(" + elements + ")[^>]*/>", "");
    }

    string Value(XmlDocument doc, string xpath)
    {
        // A missing node fails the assertion with the XPath itself as the message, so a failure
        // names the query.
        XmlNode node = doc.SelectSingleNode(xpath, ns);
        Assert.True(node != null, xpath);
        // Attribute and text nodes carry a Value, but an element's Value is null, so for an
        // element the code falls back to InnerText. For example, //pmp:version/@value gives
        // "1,7,0,0", while //pmp:script gives the element's whole text.
        return node.Value ?? node.InnerText;
    }

    [Fact]
    public void Converts17File()
    {
        XmlDocument doc = Convert("1700.xml");
        Assert.Equal("1,7,0,0", Value(doc, "//pmp:version/@value"));
        Assert.Equal("MM", Value(doc, "//pmp:config-units/@linear"));
        Assert.Equal("5axis_table_table", Value(doc, "//pmp:config-mtd-type/@value"));
        // The machine listing is XML text stored inside an attribute value. Contains therefore
        // checks a fragment of that text, quotes included, rather than a node.
        Assert.Contains("min=\"-360\" max=\"360\"", Value(doc, "//pmp:config-mtd-listing/@value"));
        Assert.Equal("4", Value(doc, "//pmp:format[pmp:param/@id='X']/@mDecPlaces"));
        Assert.Equal("2.5", Value(doc, "//pmp:user-param[@id='U1']/pmp:init-value"));
        Assert.Equal("Pallet number", Value(doc, "//pmp:user-param[@id='U2']/pmp:description"));
        // The group value is read by its state name: state XZ must map to the code G18.
        Assert.Equal("G18", Value(doc, "//pmp:group[@id='PL']/pmp:group-value[@state='XZ']"));
        Assert.Equal("2", Value(doc, "//pmp:param[@axis='A']/@rotary"));
        Assert.Equal("OnStart", Value(doc, "//pmp:command[@id='PS']/@advResponse"));
        Assert.Equal("active", Value(doc, "//pmp:command[@id='PS']/@state"));
        // A later oe:block of the same reg replaces the frames; a standard id is disallowed.
        Assert.Equal("M60", Value(doc, "//pmp:user-command[@id='UB']//pmp:text"));
        Assert.Equal("disallowed", Value(doc, "//pmp:command[@id='TL']/@state"));
        Assert.Contains("GetParam(\"%pr(N)%\")", Value(doc, "//pmp:script"));
        Assert.Equal("F", Value(doc, "//pmp:param[@id='F']/@prefix"));
        Assert.NotNull(doc.SelectSingleNode("//pmp:command[@id='TL']//pmp:cmd-item-param[@id='F']", ns));
        // An init value for a variable that no list holds is skipped.
        Assert.NotNull(Convert("1700.xml", t => t.Replace("PutValueTo('U1'", "PutValueTo('ZZ'")));
    }

    [Fact]
    public void Converts172FileWithUserGroupsAndNamedFormats()
    {
        XmlDocument doc = Convert("1720.xml");
        Assert.Equal("G55", Value(doc, "//pmp:user-group[@name='Fixture']/pmp:group-value[@state='SECOND']"));
        Assert.Equal("4", Value(doc, "//pmp:format[@name='Coordinates']/@iDecPlaces"));
        Assert.Equal("M11", Value(doc, "//pmp:user-param[@id='U3']/pmp:init-value"));
        Assert.Equal("5axis_head_head", Value(doc, "//pmp:config-mtd-type/@value"));
    }

    [Fact]
    public void Converts18FileRenamingAxisItems()
    {
        XmlDocument doc = Convert("1810.xml");
        // AZ becomes the table's rotary axis, in the code and in a value; EL, with no second
        // rotary on the 4-axis machine, becomes a user parameter.
        string axis = Value(doc, "//pmp:param[@axis='A']/@id");
        // The positional index [2] ties the check to the order of items in the LN command: its
        // second item must be the axis parameter found above.
        Assert.Equal(axis, Value(doc, "//pmp:command[@id='LN']//pmp:cmd-item-param[2]/@id"));
        Assert.Equal(axis, Value(doc, "//pmp:user-command[@id='UB']//pmp:item-value"));
        string user = Value(doc, "//pmp:user-param[@name='Secondary Angle_USER']/@id");
        Assert.Equal(user, Value(doc, "//pmp:command[@id='LN']//pmp:cmd-item-param[3]/@id"));
        // Neither old id may survive anywhere, so every reference has to be renamed, not just the
        // first.
        Assert.Null(doc.SelectSingleNode("//pmp:cmd-item-param[@id='AZ' or @id='EL']", ns));
    }

    [Fact]
    public void Converts21File()
    {
        XmlDocument doc = Convert("2100.xml");
        Assert.Equal("Jane Smith", Value(doc, "//pmp:history/@author"));
        Assert.Equal("Added the pallet change", Value(doc, "//pmp:revision[@date='2009-06-01']"));
        Assert.Equal("X and Y position", Value(doc, "//pmp:structure[@id='SP']/pmp:description"));
        Assert.Equal("SP", Value(doc, "//pmp:command[@id='PS']//pmp:cmd-item-struct/@id"));
        Assert.Equal("M30", Value(doc, "//pmp:command[@id='PE']//pmp:text"));
        Assert.Equal("5000", Value(doc, "//pmp:config-circular/@maxRadius"));
        Assert.Contains("name=\"B\" key=\"A\" type=\"rotary\" min=\"-95\"", Value(doc, "//pmp:config-mtd-listing/@value"));
        Assert.Contains("AdvancedResponse(\"%br(UB)%\")", Value(doc, "//pmp:script"));
    }

    [Fact]
    public void Converts2512FileWithItsExtension()
    {
        XmlDocument doc = Convert("2512.xml");
        Assert.Equal("2,5,1,2", Value(doc, "//pmp:version/@value"));
        Assert.Equal("nc", Value(doc, "//pmp:config-nc-file-extension/@value"));
        Assert.Equal("25", Value(doc, "//pmp:param[@id='OT']/pmp:init-value"));
    }

    [Fact]
    public void Rejects25FileWithAnExtraRootAttribute()
    {
        // A single unexpected attribute on the root is enough for the converter to refuse the
        // whole file.
        Assert.Null(Convert("2511-extra-attribute.xml"));
    }

    [Fact]
    public void Converts30File()
    {
        XmlDocument doc = Convert("3000.xml");
        Assert.Equal("First 3.0 release", Value(doc, "//pmp:revision[@date='2010-01-01']"));
        Assert.Equal("true", Value(doc, "//pmp:group[@id='CO']/pmp:group-value[.='09']/@init"));
        Assert.Equal("P", Value(doc, "//pmp:user-param[@id='U1']/@prefix"));
        Assert.Equal("active", Value(doc, "//pmp:command[@id='PS']/@state"));
        Assert.Equal("inactive", Value(doc, "//pmp:command[@id='PE']/@state"));
        Assert.Equal("active", Value(doc, "//pmp:user-command[@id='UB']/@state"));
        Assert.Equal("Y", Value(doc, "//pmp:structure[@id='SP']//pmp:cmd-item-param[2]/@id"));
        Assert.Equal("5axis_table_table", Value(doc, "//pmp:config-mtd-type/@value"));
        Assert.Equal("A", Value(doc, "//pmp:param[@rotary='2']/@axis"));
        // Every quoted DV in the script becomes PM.
        doc = Convert("3000.xml", t => t.Replace("var d = GetRealOf(\"U1\");", "SetParam(\"DV\",1); SetParam(\"DV\",2);"));
        Assert.DoesNotContain("\"DV\"", Value(doc, "//pmp:script"));
        // Optional configuration elements may be missing, and a format's description empty.
        Assert.NotNull(Convert("3000.xml", t => DropConfig(t, "number-formatting|line-end|arc-tolerance|tool-length-comp|wp-definition")));
        // The version is also changed to 3,0,0,2, so the same missing elements are tried under
        // that version's reading rules as well.
        Assert.NotNull(Convert("3000.xml", t => DropConfig(t.Replace("3,0,0,0", "3,0,0,2"), "number-formatting|line-end|arc-tolerance|tool-length-comp|wp-definition")));
        Assert.NotNull(Convert("3000.xml", t => t.Replace("1024W9S1i-the same\">", "1024W9S1i-the same\"><pmp:description/>")));
        // Version 3,0,0,7 with an extra linear parameter Q0 that has an empty description must
        // still convert. Compare the final case, where Q0 has neither linear nor a description and
        // the load fails.
        Assert.NotNull(Convert("3000.xml", t => t.Replace("3,0,0,0", "3,0,0,7").Replace("<pmp:param id=\"X\"", "<pmp:param id=\"Q0\" axis=\"X\" linear=\"1\" prefix=\"X\"><pmp:description/></pmp:param><pmp:param id=\"X\"")));
        // A group met again in a later format is filled again, not added twice.
        doc = Convert("3000.xml", t => t.Replace("<pmp:param id=\"X\"", "<pmp:param id=\"CO\" prefix=\"M\" group=\"true\"><pmp:group-value state=\"ON\">07</pmp:group-value></pmp:param><pmp:param id=\"X\""));
        // The group's second appearance in 3000 form is a param with group="true"; its ON value
        // must end up in the one CO group.
        Assert.Equal("07", Value(doc, "//pmp:group[@id='CO']/pmp:group-value[@state='ON']"));
    }

    [Fact]
    public void Converts3012File()
    {
        XmlDocument doc = Convert("3012.xml");
        Assert.Equal("2", Value(doc, "//pmp:config-wp-definition/@eulerConvention"));
        Assert.Equal("smart", Value(doc, "//pmp:config-retract-reconfig/@reconfigMode"));
        Assert.Equal("Axis coordinates", Value(doc, "//pmp:format[@name='Coordinates']/pmp:description"));
        Assert.Equal("G55", Value(doc, "//pmp:user-group[@id='G1']/pmp:group-value[@state='SECOND']"));
        Assert.Equal("OnStart", Value(doc, "//pmp:command[@id='PS']/@advResponse"));
        Assert.Equal("active", Value(doc, "//pmp:command[@id='PS']/@state"));
        Assert.Equal("inactive", Value(doc, "//pmp:command[@id='PE']/@state"));
        Assert.Equal("disallowed", Value(doc, "//pmp:command[@id='TL']/@state"));
        Assert.Equal("No tool changer", Value(doc, "//pmp:command[@id='TL']/@disallowedMessage"));
        Assert.Equal("X", Value(doc, "//pmp:command[@id='PS']//pmp:item-link/@id"));
        Assert.Equal("3", Value(doc, "//pmp:user-command[@id='UB']//pmp:item-value"));
        // A standard command keeps its own handler and description; one with nothing of its own
        // is left out, and nothing empty is written.
        Assert.Equal("OnLine", Value(doc, "//pmp:command[@id='LN']/@advResponse"));
        Assert.Equal("Linear move", Value(doc, "//pmp:command[@id='LN']/pmp:description"));
        // The edit removes LN's handler, state and description. With nothing of its own left, LN
        // must be missing from the output entirely.
        Assert.Null(Convert("3012.xml", t => t.Replace(" advResponse=\"OnLine()\" state=\"inactive\"><pmp:description>Linear move</pmp:description>", ">")).SelectSingleNode("//pmp:command[@id='LN']", ns));
        // PE is expected in the output (see the state check above) but with neither a description
        // nor a handler, since the file gives it none.
        Assert.Null(doc.SelectSingleNode("//pmp:command[@id='PE']/pmp:description", ns));
        Assert.Null(doc.SelectSingleNode("//pmp:command[@id='PE']/@advResponse", ns));
        Assert.NotNull(Convert("3012.xml", t => DropConfig(t, "number-formatting|line-end|arc-tolerance|tool-length-comp")));
        // A structure without a description doesn't take the one before it.
        doc = Convert("3012.xml", t => t.Replace("</pmp:structures>", "<pmp:structure id=\"SQ\" name=\"Depth\"><pmp:definition/></pmp:structure></pmp:structures>"));
        // An empty description element is allowed; only a non-empty one, which could only have
        // been copied from an earlier structure, fails.
        Assert.Null(doc.SelectSingleNode("//pmp:structure[@id='SQ']/pmp:description[.!='']", ns));
        // User parameters whose ids clash with standard ones each get their own free id.
        doc = Convert("3012.xml", t => t.Replace("<pmp:param id=\"X\" prefix=\"X\" postfix=\"\"/><pmp:param id=\"Y\" prefix=\"Y\" postfix=\"\"/>",
            "<pmp:user-param id=\"X\" name=\"Probe X\" prefix=\"\" postfix=\"\"/><pmp:user-param id=\"Y\" name=\"Probe Y\" prefix=\"\" postfix=\"\"/>"));
        Assert.NotEqual(Value(doc, "//pmp:user-param[@name='Probe X']/@id"), Value(doc, "//pmp:user-param[@name='Probe Y']/@id"));
        // A group met again in a later format is filled again, not added twice.
        doc = Convert("3012.xml", t => t.Replace("<pmp:param id=\"X\"", "<pmp:group id=\"CO\" prefix=\"M\" postfix=\"\"><pmp:group-value state=\"ON\">07</pmp:group-value></pmp:group><pmp:param id=\"X\""));
        Assert.Equal("07", Value(doc, "//pmp:group[@id='CO']/pmp:group-value[@state='ON']"));
    }

    [Fact]
    public void Converts3014FileWithSubCommands()
    {
        XmlDocument doc = Convert("3014.xml");
        Assert.Equal("UB", Value(doc, "//pmp:command[@id='PS']//pmp:cmd-item-cmd/@id"));
        Assert.Equal("OnPallet()", Value(doc, "//pmp:user-command[@id='UB']/@advResponse"));
    }

    [Fact]
    public void Converts3018File()
    {
        XmlDocument doc = Convert("3018.xml");
        Assert.Equal("acc_preset_5axis", Value(doc, "//pmp:config-automatic-coordinate-control/@accPreset"));
        Assert.Equal("1", Value(doc, "//pmp:config-drill-first-depth/@negative"));
        Assert.Equal("ON", Value(doc, "//pmp:config-multiaxis-drilling/@mxsDrillEnable"));
        Assert.Equal("machines/trunnion.mtd", Value(doc, "//pmp:config-mtd-path/@value"));
        Assert.Contains("<axis name=\"C\" type=\"rotary\" />", Value(doc, "//pmp:config-mtd-listing/@value"));
        Assert.Equal("2.5", Value(doc, "//pmp:user-param[@id='U1']/pmp:init-value"));
        Assert.Equal("disallowed", Value(doc, "//pmp:command[@id='TL']/@state"));
        Assert.Contains("AdvancedResponse(\"%br(UB)%\")", Value(doc, "//pmp:script"));
    }

    [Fact]
    public void RefusesFilesItCannotRead()
    {
        // A file with no version throws, whereas the cases below, which the converter understands
        // well enough to reject, return null.
        Assert.ThrowsAny<Exception>(() => Convert("no-version.xml"));
        Assert.Null(Convert("3019.xml"));
        Assert.Null(Convert("3009-no-configuration.xml"));
        // Renaming the DefineFormats block leaves the converter without the formats it needs, so
        // the file is refused.
        Assert.Null(Convert("1700.xml", t => t.Replace("name=\"DefineFormats\">", "name=\"Formats\">")));
        // A 3.007 parameter that fails ends the load, whatever follows it.
        Assert.Null(Convert("3000.xml", t => t.Replace("3,0,0,0", "3,0,0,7").Replace("<pmp:param id=\"X\"", "<pmp:param id=\"Q0\" axis=\"X\" prefix=\"X\"/><pmp:param id=\"X\"")));
    }
}
