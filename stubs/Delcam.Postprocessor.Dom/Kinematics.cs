// Stand-in for the maker's post-processor kinematics DOM, which can't be had. It holds only what the
// converter calls: the machines it builds, their axes, and a writer and reader that share one small
// XML layout of this stand-in's own (<kinematics><table|head><attach/><axis/>...).
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Delcam.Postprocessor.Dom.Fundamental;

namespace Delcam.Postprocessor.Dom.Fundamental
{
    public class Point3D
    {
        public double X, Y, Z;

        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public interface INotifier { }
}

namespace Delcam.Postprocessor.Dom.Kinematics
{
    public enum eAxisType { atlinear, atrotary }

    public interface IAxis
    {
        string Name { get; }
        eAxisType Type { get; }
    }

    public class domAxisLinear : IAxis
    {
        // The name the machine was built with: Axes[name] keeps finding the axis after a rename.
        internal string Key;
        public string Name { get; set; }
        public virtual eAxisType Type { get { return eAxisType.atlinear; } }
        public Point3D Direction { get; set; }

        internal domAxisLinear(string name, Point3D direction) { Key = Name = name; Direction = direction; }
    }

    public class domAxisRotary : domAxisLinear
    {
        public override eAxisType Type { get { return eAxisType.atrotary; } }
        public Point3D Origin { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public bool IsUnlimited { get; set; }

        internal domAxisRotary(string name, Point3D direction) : base(name, direction)
        {
            Origin = new Point3D(0, 0, 0);
            IsUnlimited = true;
        }
    }

    public class domAttachPoint
    {
        public Point3D Origin { get; set; }
        public Point3D Direction { get; set; }
    }

    /// <summary>The axes of the table or of the head, by name and by position; null for an axis the machine lacks.</summary>
    public class domAxes
    {
        internal readonly List<domAxisLinear> list = new List<domAxisLinear>();

        public domAxisLinear this[string name] { get { return list.FirstOrDefault(a => a.Key == name); } }
        public domAxisLinear this[int index] { get { return index >= 0 && index < list.Count ? list[index] : null; } }
    }

    public class domPart
    {
        public domAttachPoint AttachPoint { get; } = new domAttachPoint { Origin = new Point3D(0, 0, 0), Direction = new Point3D(0, 0, 1) };
        public domAxes Axes { get; } = new domAxes();

        internal domPart Linear(string name, double i, double j, double k) { Axes.list.Add(new domAxisLinear(name, new Point3D(i, j, k))); return this; }
        internal domPart Rotary(string name, double i, double j, double k) { Axes.list.Add(new domAxisRotary(name, new Point3D(i, j, k))); return this; }
    }

    public class domKinematics
    {
        public domPart Table { get; } = new domPart();
        public domPart Head { get; } = new domPart();

        /// <summary>The table's axes, then the head's, each in order.</summary>
        public IEnumerable<IAxis> AxisChain { get { return Table.Axes.list.Concat(Head.Axes.list); } }

        public static domKinematics Create3Axis()
        {
            domKinematics k = new domKinematics();
            k.Table.Linear("X", 1, 0, 0).Linear("Y", 0, 1, 0);
            k.Head.Linear("Z", 0, 0, 1);
            return k;
        }

        public static domKinematics Create4AxisTable() { domKinematics k = Create3Axis(); k.Table.Rotary("A", 1, 0, 0); return k; }

        public static domKinematics Create4AxisHead() { domKinematics k = Create3Axis(); k.Head.Rotary("A", 1, 0, 0); return k; }

        public static domKinematics Create5AxisTableTable() { domKinematics k = Create4AxisTable(); k.Table.Rotary("B", 0, 1, 0); return k; }

        public static domKinematics Create5AxisHeadHead() { domKinematics k = Create4AxisHead(); k.Head.Rotary("B", 0, 1, 0); return k; }

        public static domKinematics Create5AxisTableHead() { domKinematics k = Create4AxisTable(); k.Head.Rotary("B", 0, 1, 0); return k; }
    }

    public class domKinematicsWriter
    {
        public XmlDocument Write(domKinematics kinematics)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("kinematics"));
            Write(root, "table", kinematics.Table);
            Write(root, "head", kinematics.Head);
            return doc;
        }

        static void Write(XmlElement root, string name, domPart part)
        {
            XmlElement element = (XmlElement)root.AppendChild(root.OwnerDocument.CreateElement(name));
            XmlElement attach = Add(element, "attach", part.AttachPoint.Origin, part.AttachPoint.Direction);
            foreach (domAxisLinear axis in part.Axes.list)
            {
                domAxisRotary rotary = axis as domAxisRotary;
                XmlElement e = Add(element, "axis", rotary != null ? rotary.Origin : null, axis.Direction);
                e.SetAttribute("name", axis.Name);
                e.SetAttribute("key", axis.Key);
                e.SetAttribute("type", rotary != null ? "rotary" : "linear");
                if (rotary != null && !rotary.IsUnlimited)
                {
                    e.SetAttribute("min", Number(rotary.MinValue));
                    e.SetAttribute("max", Number(rotary.MaxValue));
                }
            }
        }

        static XmlElement Add(XmlElement parent, string name, Point3D origin, Point3D direction)
        {
            XmlElement e = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
            if (origin != null) { e.SetAttribute("x", Number(origin.X)); e.SetAttribute("y", Number(origin.Y)); e.SetAttribute("z", Number(origin.Z)); }
            e.SetAttribute("i", Number(direction.X)); e.SetAttribute("j", Number(direction.Y)); e.SetAttribute("k", Number(direction.Z));
            return e;
        }

        // Adding 0 turns -0 into 0.
        static string Number(double value) { return XmlConvert.ToString(value + 0.0); }
    }

    public class domKinematicsReader
    {
        public domKinematicsReader(INotifier notifier) { }

        /// <summary>The machine's axes, with their names and types, in the writer's order.</summary>
        public domKinematics Read(XmlDocument doc, bool validate)
        {
            domKinematics k = new domKinematics();
            Read(doc.SelectSingleNode("/kinematics/table"), k.Table);
            Read(doc.SelectSingleNode("/kinematics/head"), k.Head);
            return k;
        }

        static void Read(XmlNode node, domPart part)
        {
            foreach (XmlElement e in node.SelectNodes("axis"))
            {
                if (e.GetAttribute("type") == "rotary") part.Rotary(e.GetAttribute("key"), 0, 0, 0);
                else part.Linear(e.GetAttribute("key"), 0, 0, 0);
                part.Axes.list.Last().Name = e.GetAttribute("name");
            }
        }
    }
}
