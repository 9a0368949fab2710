using System;
using System.Xml.Linq;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// A preview: the props laid out on a background and the groups made of them. The vertex buffer
    /// it is drawn from is in the PreviewClass.Vbo.cs part.
    /// </summary>
    public partial class PreviewClass : INamedObject
    {
        private readonly NamedCollection<PropClass> m_props = new NamedCollection<PropClass>();
        private readonly NamedCollection<PropGroup> m_propGroups = new NamedCollection<PropGroup>();
        private int m_brightness = 20;

        public PreviewClass()
        {
            id = Guid.NewGuid().ToString();
            Name = string.Empty;
            BackgroundFile = string.Empty;
            AspectRatio = 1.0;
        }

        /// <summary>Unique for the life of the preview (it keeps its design window's placement).</summary>
        public string id { get; private set; }

        internal void NewId()
        {
            id = Guid.NewGuid().ToString();
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>The background image's path; empty for none.</summary>
        public string BackgroundFile { get; set; }

        /// <summary>Background brightness in the design view, 0..20.</summary>
        public int Brightness
        {
            get { return m_brightness; }
            set { m_brightness = Math.Max(0, Math.Min(20, value)); }
        }

        /// <summary>Width over height of the design view the props were laid out in.</summary>
        public double AspectRatio { get; set; }

        public NamedCollection<PropClass> props
        {
            get { return m_props; }
        }

        public NamedCollection<PropGroup> propGroups
        {
            get { return m_propGroups; }
        }

        /// <summary>Raised by onPropsChanged: sequences on this preview rebuild their props from it.</summary>
        public event EventHandler PropsChanged;

        public void UpdatePropGroupBoundaries()
        {
            foreach (PropGroup group in m_propGroups.ObjectList())
            {
                group.UpdateBoundaries();
            }
        }

        /// <summary>
        /// To be called after props or groups were added, changed or removed: groups drop deleted
        /// props, bulbs are renumbered, the vertex buffer is rebuilt on its next use, and PropsChanged
        /// is raised.
        /// </summary>
        public void onPropsChanged(EventArgs e)
        {
            foreach (PropGroup group in m_propGroups.ObjectList())
            {
                group.RemoveMissing(m_props);
            }
            AssignBulbIndexes();
            InvalidateVbo();
            EventHandler handler = PropsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>Implemented by the vertex buffer part: the buffer is rebuilt on its next use.</summary>
        partial void InvalidateVbo();

        /// <summary>Numbers every bulb of every prop, in prop order, and returns the number of bulbs.</summary>
        public int AssignBulbIndexes()
        {
            int idx = 0;
            foreach (PropClass prop in m_props.ObjectList())
            {
                foreach (PropNodeClass node in prop.NodeList)
                {
                    foreach (ScreenCoordClass sc in node.ScreenCoords)
                    {
                        sc.BulbIdx = idx++;
                    }
                }
            }
            return idx;
        }

        public XElement ToXml()
        {
            return new XElement("Preview",
                new XAttribute("id", id),
                new XAttribute("Name", Name),
                new XAttribute("BackgroundFile", BackgroundFile ?? string.Empty),
                new XAttribute("Brightness", Brightness),
                new XAttribute("AspectRatio", XmlUtil.R(AspectRatio)),
                m_props.ToXml("Props"),
                m_propGroups.ToXml("PropGroups"));
        }

        public void FromXml(XElement e)
        {
            id = XmlUtil.Str(e, "id", Guid.NewGuid().ToString());
            Name = XmlUtil.Str(e, "Name", string.Empty);
            BackgroundFile = XmlUtil.Str(e, "BackgroundFile", string.Empty);
            Brightness = XmlUtil.Int(e, "Brightness", 20);
            AspectRatio = XmlUtil.Double(e, "AspectRatio", 1.0);
            m_props.FromXml(e.Element("Props"));
            m_propGroups.FromXml(e.Element("PropGroups"));
            foreach (PropGroup group in m_propGroups.ObjectList())
            {
                group.ResolveMembers(m_props);
            }
            AssignBulbIndexes();
        }
    }
}
