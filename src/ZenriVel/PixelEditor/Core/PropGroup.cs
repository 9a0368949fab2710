using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// Props sequenced together as one effect buffer, laid out by Arrangement: side by side
    /// (Horizontal), stacked bottom to top (Vertical), each stretched to the widest and stacked
    /// (Nested, the renderer's kPixelWise), or sampled at their preview positions (Preview, the
    /// renderer's kMatrix).
    /// </summary>
    public class PropGroup : IPropOrGroup, INamedObject
    {
        private List<PropClass> m_props = new List<PropClass>();
        private List<string> m_unresolvedNames = new List<string>();
        private float m_left, m_right, m_top, m_bottom;

        public PropGroup()
        {
            Name = string.Empty;
            Arrangement = PropGroupArrangement.Horizontal;
            PreviewResFactor = 1;
        }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public PropGroupArrangement Arrangement { get; set; }

        /// <summary>
        /// The Preview arrangement's resolution: buffer cells per preview unit, 1..10 from the group
        /// dialog's slider.
        /// </summary>
        public int PreviewResFactor { get; set; }

        /// <summary>The renderer's name for PreviewResFactor: the same value.</summary>
        public int PreviewResMultiplier
        {
            get { return PreviewResFactor; }
            set { PreviewResFactor = value; }
        }

        public PropSequenceMethod SequenceMethod
        {
            get { return PropSequenceMethod.AutoCalc; }
        }

        /// <summary>The largest bulb size of the members.</summary>
        public float EffectBulbSize
        {
            get { return m_props.Count == 0 ? 10 : m_props.Max(p => p.EffectBulbSize); }
        }

        /// <summary>The members in group order.</summary>
        public List<PropClass> GetPropList()
        {
            return new List<PropClass>(m_props);
        }

        /// <summary>Replaces the members, keeping their order, and recomputes the boundaries.</summary>
        public void UpdateProps(IEnumerable<PropClass> props)
        {
            m_props = props.ToList();
            m_unresolvedNames.Clear();
            UpdateBoundaries();
        }

        public float propBoundaryLeft
        {
            get { return m_left; }
        }

        public float propBoundaryRight
        {
            get { return m_right; }
        }

        public float propBoundaryTop
        {
            get { return m_top; }
        }

        public float propBoundaryBottom
        {
            get { return m_bottom; }
        }

        /// <summary>The box around all members, as they stand now.</summary>
        public void UpdateBoundaries()
        {
            if (m_props.Count == 0)
            {
                m_left = m_right = m_top = m_bottom = 0;
                return;
            }
            m_left = m_props.Min(p => p.propBoundaryLeft);
            m_right = m_props.Max(p => p.propBoundaryRight);
            m_bottom = m_props.Min(p => p.propBoundaryBottom);
            m_top = m_props.Max(p => p.propBoundaryTop);
        }

        /// <summary>The group's effect buffer width, big enough for every member's cells in the arrangement.</summary>
        public int BufferWi
        {
            get
            {
                if (m_props.Count == 0)
                {
                    return 1;
                }
                switch (Arrangement)
                {
                    case PropGroupArrangement.kHorizontal:
                        return m_props.Sum(p => p.BufferWi);
                    case PropGroupArrangement.kMatrix:
                        return (int)((m_right - m_left) * PreviewResMultiplier) + 1;
                    default:
                        return m_props.Max(p => p.BufferWi);
                }
            }
        }

        public int BufferHt
        {
            get
            {
                if (m_props.Count == 0)
                {
                    return 1;
                }
                switch (Arrangement)
                {
                    case PropGroupArrangement.kHorizontal:
                        return m_props.Max(p => p.BufferHt);
                    case PropGroupArrangement.kMatrix:
                        return (int)((m_top - m_bottom) * PreviewResMultiplier) + 1;
                    default:
                        return m_props.Sum(p => p.BufferHt);
                }
            }
        }

        /// <summary>Drops members that are no longer among the preview's props; true if any was dropped.</summary>
        internal bool RemoveMissing(NamedCollection<PropClass> props)
        {
            var list = props.ObjectList();
            int removed = m_props.RemoveAll(p => !list.Contains(p));
            if (removed > 0)
            {
                UpdateBoundaries();
            }
            return removed > 0;
        }

        /// <summary>Finds the members read from the settings file among the preview's props.</summary>
        internal void ResolveMembers(NamedCollection<PropClass> props)
        {
            if (m_unresolvedNames.Count == 0)
            {
                return;
            }
            m_props = m_unresolvedNames.Select(props.FindByName).Where(p => p != null).ToList();
            m_unresolvedNames.Clear();
            UpdateBoundaries();
        }

        public XElement ToXml()
        {
            IEnumerable<string> names = m_unresolvedNames.Count > 0 ? m_unresolvedNames : m_props.Select(p => p.Name);
            return new XElement("PropGroup",
                new XAttribute("Name", Name),
                new XAttribute("Arrangement", (int)Arrangement),
                new XAttribute("PreviewResFactor", PreviewResFactor),
                names.Select(n => new XElement("Member", new XAttribute("Name", n))));
        }

        public void FromXml(XElement e)
        {
            Name = XmlUtil.Str(e, "Name", string.Empty);
            Arrangement = (PropGroupArrangement)XmlUtil.Int(e, "Arrangement", 0);
            PreviewResFactor = XmlUtil.Int(e, "PreviewResFactor", 1);
            m_props = new List<PropClass>();
            m_unresolvedNames = e.Elements("Member").Select(m => XmlUtil.Str(m, "Name", string.Empty)).ToList();
            UpdateBoundaries();
        }
    }
}
