/*
 * Keeps ordered lists of objects that are found by name and serialize themselves to XML, plus the
 * helpers that read and write settings-file attributes. NamedCollection finds an item by scanning
 * its list for the first name that matches. It copies an item by writing it with its own ToXml and
 * reading that into a fresh instance, then passes the copy to the OnCopied hook before appending
 * it. The preview and palette collections add a fixed element name, and the preview collection
 * also gives each copy a new id. XmlUtil parses with the invariant culture and uses the caller's
 * default only when an attribute is absent; a present but malformed value throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>An item of a NamedCollection: it is found by its name and copied through its XML.</summary>
    public interface INamedObject
    {
        string Name { get; set; }
        XElement ToXml();
        void FromXml(XElement element);
    }

    /// <summary>
    /// Objects kept in order and found by name: the previews, palettes, and each preview's props and
    /// groups.
    /// </summary>
    public class NamedCollection<T> where T : class, INamedObject, new()
    {
        /// <summary>
        /// The list order is the order items are shown and written. Add does not check names, so
        /// duplicates can get in, and FindByName then finds only the first of them.
        /// </summary>
        protected readonly List<T> m_items = new List<T>();

        /// <summary>A copy of the items in order (a ListBox data source).</summary>
        public List<T> ObjectList()
        {
            // The new list lets a caller iterate or change its copy without touching this
            // collection's list. The items in it are the same objects as in the collection.
            return new List<T>(m_items);
        }

        public List<string> NameList()
        {
            return m_items.Select(i => i.Name).ToList();
        }

        public int Count
        {
            get { return m_items.Count; }
        }

        /// <summary>Null when there is no item of that name.</summary>
        public T FindByName(string name)
        {
            // String == is an ordinal, case-sensitive comparison, so "Tree" and "tree" are
            // different names.
            return m_items.FirstOrDefault(i => i.Name == name);
        }

        /// <summary>Appends the item; callers check that its name is unique first.</summary>
        public void Add(T item)
        {
            m_items.Add(item);
        }

        public void RemoveName(string name)
        {
            T item = FindByName(name);
            // An unknown name throws ArgumentException instead of being ignored.
            if (item == null)
            {
                throw new ArgumentException("\"" + name + "\" not found");
            }
            m_items.Remove(item);
        }

        /// <summary>Adds and returns a deep copy of the named item under a new, unused name.</summary>
        public T CopyName(string sourceName, string newName)
        {
            T source = FindByName(sourceName);
            if (source == null)
            {
                throw new ArgumentException("\"" + sourceName + "\" not found");
            }
            // Null, empty or whitespace names, and names already in use (compared
            // case-sensitively), are rejected before anything is built, so a failed copy leaves
            // the collection unchanged.
            if (string.IsNullOrWhiteSpace(newName) || FindByName(newName) != null)
            {
                throw new ArgumentException("Unable to copy to \"" + newName + "\" (names must be unique)");
            }
            // The deep copy is a round trip through XML, so it holds only what ToXml writes;
            // anything else starts with a new instance's defaults.
            T copy = new T();
            copy.FromXml(source.ToXml());
            // This is set after FromXml because FromXml overwrites Name with the source's name.
            copy.Name = newName;
            // The hook runs before the copy is appended, so the copy is already adjusted when it
            // appears in the list.
            OnCopied(copy);
            m_items.Add(copy);
            return copy;
        }

        /// <summary>Lets a collection make a copy's own identity differ from its source's.</summary>
        protected virtual void OnCopied(T copy)
        {
        }

        public void Clear()
        {
            m_items.Clear();
        }

        public XElement ToXml(string elementName)
        {
            return new XElement(elementName, m_items.Select(i => i.ToXml()));
        }

        /// <summary>Replaces the items with those of the element; null empties the collection.</summary>
        public void FromXml(XElement element)
        {
            // The collection is emptied first. If an item's FromXml throws, the items read before
            // it stay in the collection.
            m_items.Clear();
            if (element == null)
            {
                return;
            }
            // Every child element becomes an item, whatever its element name.
            foreach (XElement e in element.Elements())
            {
                T item = new T();
                item.FromXml(e);
                m_items.Add(item);
            }
        }
    }

    public class PreviewCollection : NamedCollection<PreviewClass>, ISharedCollection
    {
        public string XmlName
        {
            get { return "Previews"; }
        }

        protected override void OnCopied(PreviewClass copy)
        {
            // Without this the copy would keep its source's id, because PreviewClass.FromXml reads
            // back the id attribute that ToXml wrote.
            copy.NewId();
        }

        public XElement ToXml()
        {
            return ToXml(XmlName);
        }
    }

    /// <summary>A named list of colours.</summary>
    public class PaletteClass : INamedObject
    {
        public string Name { get; set; }
        public List<Color> Colors { get; set; }

        public PaletteClass()
        {
            Name = string.Empty;
            Colors = new List<Color>();
        }

        public override string ToString()
        {
            return Name;
        }

        public XElement ToXml()
        {
            return new XElement("Palette", new XAttribute("Name", Name), XmlUtil.ColorsToXml(Colors));
        }

        public void FromXml(XElement element)
        {
            // A missing Name attribute gives an empty name rather than null.
            Name = (string)element.Attribute("Name") ?? string.Empty;
            Colors = XmlUtil.ColorsFromXml(element);
        }
    }

    public class PaletteCollection : NamedCollection<PaletteClass>, ISharedCollection
    {
        public string XmlName
        {
            get { return "Palettes"; }
        }

        public XElement ToXml()
        {
            return ToXml(XmlName);
        }
    }

    /// <summary>Reading and writing the values the settings file holds.</summary>
    internal static class XmlUtil
    {
        public static XElement ColorsToXml(IEnumerable<Color> colors)
        {
            // Each colour is written as eight upper-case hex digits of its ARGB value, alpha
            // first; for example, opaque red is FFFF0000.
            return new XElement("Colors", colors.Select(c => new XElement("Color", c.ToArgb().ToString("X8"))));
        }

        public static List<Color> ColorsFromXml(XElement parent)
        {
            XElement colors = parent.Element("Colors");
            if (colors == null)
            {
                return new List<Color>();
            }
            // HexNumber parsing of eight digits above 7FFFFFFF gives a negative int, and FromArgb
            // takes those same bits back, so FFFF0000 gives opaque red again. A missing Colors
            // element gives an empty list, and text that is not hex throws FormatException.
            return colors.Elements("Color")
                         .Select(c => Color.FromArgb(int.Parse(c.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture)))
                         .ToList();
        }

        public static string Str(XElement e, string name, string defaultValue)
        {
            return (string)e.Attribute(name) ?? defaultValue;
        }

        public static int Int(XElement e, string name, int defaultValue)
        {
            XAttribute a = e.Attribute(name);
            // A missing attribute gives the default. A present value that does not parse throws
            // FormatException instead of falling back to the default.
            return a == null ? defaultValue : int.Parse(a.Value, CultureInfo.InvariantCulture);
        }

        public static float Float(XElement e, string name, float defaultValue)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? defaultValue : float.Parse(a.Value, CultureInfo.InvariantCulture);
        }

        public static double Double(XElement e, string name, double defaultValue)
        {
            XAttribute a = e.Attribute(name);
            return a == null ? defaultValue : double.Parse(a.Value, CultureInfo.InvariantCulture);
        }

        public static TEnum Enum<TEnum>(XElement e, string name, TEnum defaultValue) where TEnum : struct
        {
            XAttribute a = e.Attribute(name);
            // Enum.Parse is case-sensitive and also accepts numeric text such as "1"; a name the
            // enum does not have throws ArgumentException.
            return a == null ? defaultValue : (TEnum)System.Enum.Parse(typeof(TEnum), a.Value);
        }

        /// <summary>Round-trip text for a float or double attribute.</summary>
        public static string R(float v)
        {
            // The "R" format gives text that parses back to the same value, and the invariant
            // culture keeps '.' as the decimal point so Float and Double can read it.
            return v.ToString("R", CultureInfo.InvariantCulture);
        }

        public static string R(double v)
        {
            return v.ToString("R", CultureInfo.InvariantCulture);
        }
    }
}
