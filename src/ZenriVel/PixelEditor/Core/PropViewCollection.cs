using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// The named prop views of a sequence: each maps a prop's ViewId to its grid rank. Stored in the
    /// sequence's .lpe file.
    /// </summary>
    public class PropViewCollection
    {
        private readonly List<string> m_names = new List<string>();
        private readonly Dictionary<string, Dictionary<string, int>> m_views = new Dictionary<string, Dictionary<string, int>>();

        /// <summary>The view names in the order they were added.</summary>
        public IEnumerable<string> Names
        {
            get { return m_names.ToList(); }
        }

        public bool HasName(string name)
        {
            return m_views.ContainsKey(name);
        }

        /// <summary>The live ViewId to rank map of the view; a new name gets a new, empty view.</summary>
        public Dictionary<string, int> GetView(string name)
        {
            Dictionary<string, int> view;
            if (!m_views.TryGetValue(name, out view))
            {
                view = new Dictionary<string, int>();
                m_views.Add(name, view);
                m_names.Add(name);
            }
            return view;
        }

        public void DeleteView(string name)
        {
            m_views.Remove(name);
            m_names.Remove(name);
        }

        internal XElement ToXml()
        {
            return new XElement("PropViews", m_names.Select(n => new XElement("View",
                new XAttribute("name", n),
                m_views[n].Select(kv => new XElement("Prop", new XAttribute("id", kv.Key), new XAttribute("rank", kv.Value))))));
        }

        internal void FromXml(XElement element)
        {
            m_names.Clear();
            m_views.Clear();
            if (element == null)
            {
                return;
            }
            foreach (XElement v in element.Elements("View"))
            {
                var view = GetView((string)v.Attribute("name"));
                foreach (XElement p in v.Elements("Prop"))
                {
                    view[(string)p.Attribute("id")] = int.Parse((string)p.Attribute("rank"), CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
