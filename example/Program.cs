// The host's part: load an option file, convert it, save the 3018 document.
using System;
using System.Xml;
using OptfileConverter3018;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: optconvert IN OUT");
            // Exit codes: 2 for wrong usage, 1 when the input can't be converted, and 0 after the
            // result is saved.
            return 2;
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(args[0]);
        XmlDocument result;
        try
        {
            result = new domOptfileConverter3018().Convert(doc);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("{0} can't be converted: {1}", args[0], e.Message);
            return 1;
        }
        // A null result counts as a failed conversion, just like an exception, so nothing is
        // written to OUT.
        if (result == null)
        {
            Console.Error.WriteLine("{0} can't be converted", args[0]);
            return 1;
        }
        result.Save(args[1]);
        return 0;
    }
}
