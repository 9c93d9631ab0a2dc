using System;
using System.IO;
using System.Xml;
using OptfileConverter3018;
using Xunit;

public class ConversionTests
{
    static XmlNamespaceManager ns;

    // Runs a file through Convert as the host does.
    static XmlDocument Convert(string file)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file));
        XmlDocument result = new domOptfileConverter3018().Convert(doc);
        if (result != null)
        {
            ns = new XmlNamespaceManager(result.NameTable);
            ns.AddNamespace("pmp", "urn:dorvitro");
        }
        return result;
    }

    static string Value(XmlDocument doc, string xpath)
    {
        XmlNode node = doc.SelectSingleNode(xpath, ns);
        Assert.True(node != null, xpath);
        return node.Value ?? node.InnerText;
    }

    [Fact]
    public void Converts17File()
    {
        XmlDocument doc = Convert("1700.xml");
        Assert.Equal("1,7,0,0", Value(doc, "//pmp:version/@value"));
        Assert.Equal("MM", Value(doc, "//pmp:config-units/@linear"));
        Assert.Equal("5axis_table_table", Value(doc, "//pmp:config-mtd-type/@value"));
        Assert.Contains("min=\"-360\" max=\"360\"", Value(doc, "//pmp:config-mtd-listing/@value"));
        Assert.Equal("Format 001", Value(doc, "//pmp:format[pmp:param/@id='X']/@name"));
        Assert.Equal("4", Value(doc, "//pmp:format[@name='Format 001']/@mDecPlaces"));
        Assert.Equal("2.5", Value(doc, "//pmp:user-param[@id='U1']/pmp:init-value"));
        Assert.Equal("Pallet number", Value(doc, "//pmp:user-param[@id='U2']/pmp:description"));
        Assert.Equal("G18", Value(doc, "//pmp:group[@id='PL']/pmp:group-value[@state='XZ']"));
        Assert.Equal("2", Value(doc, "//pmp:param[@axis='A']/@rotary"));
        Assert.Equal("OnStart", Value(doc, "//pmp:command[@id='PS']/@advResponse"));
        Assert.Equal("active", Value(doc, "//pmp:command[@id='PS']/@state"));
        Assert.Equal("M60", Value(doc, "//pmp:user-command[@id='UB']//pmp:text"));
        Assert.Contains("GetParam(\"%pr(N)%\")", Value(doc, "//pmp:script"));
    }
}
