// Stand-in for the suite's sequence library (COM class with ProgID "LORSequence.Sequence"), which
// these machines lack. It reads and writes its own plain XML sequence files (.lms musical, .las
// animation): length, media file, author, channels with their events, and timing grids (fixed:
// a spacing; freeform: a list of timings).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using BelmeVan;

namespace SuiteStandIn
{
    /// <summary>
    /// Reads and writes a sequence as XML with a root element named sequence, and holds its
    /// channels and timing grids in memory in between. Open replaces all of them, and any integer
    /// attribute that is missing or empty reads as 0. Save writes the same layout, with each
    /// channel's colour packed into one integer as red, green and blue bytes. Setting the length
    /// rebuilds the timings of every fixed grid from its spacing. A freeform grid keeps a sorted
    /// list that starts at 0; Save leaves that leading 0 out, and Open puts the rest back through
    /// InsertTiming.
    /// </summary>
    [ProgId("LORSequence.Sequence")]
    public class SuiteSequence : ISequence
    {
        private readonly List<SuiteChannel> m_channels = new List<SuiteChannel>();
        private readonly List<SuiteTimingGrid> m_grids = new List<SuiteTimingGrid>();
        private int m_length;

        public string MediaFilename { get; set; } = string.Empty;
        public string Author { get; set; } = string.Empty;

        public int LengthCentiseconds
        {
            get { return m_length; }
            set
            {
                m_length = value;
                foreach (var grid in m_grids)
                {
                    grid.Regenerate();
                }
            }
        }

        public int ChannelCount
        {
            get { return m_channels.Count; }
        }

        public IChannel Channel(int index)
        {
            return m_channels[index];
        }

        public int TimingGridCount
        {
            get { return m_grids.Count; }
        }

        public ITimingGrid TimingGrid(int index)
        {
            return m_grids[index];
        }

        public ITimingGrid AddTimingGrid(string name, enumTimingGridType gridType, int spacingCentiseconds)
        {
            var grid = new SuiteTimingGrid(this, name, gridType, spacingCentiseconds);
            m_grids.Add(grid);
            return grid;
        }

        public void Open(string path)
        {
            XElement root = XDocument.Load(path).Root;
            if (root == null || root.Name != "sequence")
            {
                throw new FormatException(path + " is not a sequence file");
            }
            m_channels.Clear();
            m_grids.Clear();
            m_length = Int(root, "lengthCentiseconds");
            MediaFilename = (string)root.Attribute("mediaFile") ?? string.Empty;
            Author = (string)root.Attribute("author") ?? string.Empty;
            foreach (XElement ch in root.Elements("channels").Elements("channel"))
            {
                var channel = new SuiteChannel((string)ch.Attribute("name") ?? string.Empty,
                    Int(ch, "deviceType"), Int(ch, "network"), Int(ch, "unit"), Int(ch, "circuit"),
                    Int(ch, "color"));
                foreach (XElement ev in ch.Elements("event"))
                {
                    channel.Events.Add(new SuiteEffectEvent(Int(ev, "start"), Int(ev, "end"),
                        Int(ev, "startIntensity"), Int(ev, "endIntensity"),
                        (enumEffectType)Enum.Parse(typeof(enumEffectType), (string)ev.Attribute("type") ?? "EFFECT_TYPE_INTENSITY")));
                }
                m_channels.Add(channel);
            }
            foreach (XElement g in root.Elements("timingGrids").Elements("timingGrid"))
            {
                bool isFixed = (string)g.Attribute("type") == "fixed";
                var grid = (SuiteTimingGrid)AddTimingGrid((string)g.Attribute("name") ?? string.Empty,
                    isFixed ? enumTimingGridType.TIMING_GRID_FIXED : enumTimingGridType.TIMING_GRID_FREEFORM,
                    Int(g, "spacing"));
                if (!isFixed)
                {
                    foreach (XElement t in g.Elements("timing"))
                    {
                        grid.InsertTiming(Int(t, "centisecond"));
                    }
                }
            }
        }

        public void Save(string path)
        {
            var root = new XElement("sequence",
                new XAttribute("lengthCentiseconds", m_length),
                new XAttribute("mediaFile", MediaFilename ?? string.Empty),
                new XAttribute("author", Author ?? string.Empty),
                new XElement("channels", m_channels.Select(c => new XElement("channel",
                    new XAttribute("name", c.Name),
                    new XAttribute("deviceType", c.DeviceType),
                    new XAttribute("network", c.Network),
                    new XAttribute("unit", c.Unit),
                    new XAttribute("circuit", c.Circuit),
                    new XAttribute("color", (c.ColorRed << 16) | (c.ColorGreen << 8) | c.ColorBlue),
                    c.Events.Select(e => new XElement("event",
                        new XAttribute("start", e.startCentisecond),
                        new XAttribute("end", e.endCentisecond),
                        new XAttribute("startIntensity", e.StartIntensityPercent),
                        new XAttribute("endIntensity", e.EndIntensityPercent),
                        new XAttribute("type", e.EffectType.ToString())))))),
                new XElement("timingGrids", m_grids.Select(g => new XElement("timingGrid",
                    new XAttribute("name", g.Name),
                    new XAttribute("type", g.GridType == enumTimingGridType.TIMING_GRID_FIXED ? "fixed" : "freeform"),
                    new XAttribute("spacing", g.Spacing),
                    g.GridType == enumTimingGridType.TIMING_GRID_FIXED ? null
                        : g.Timings.Skip(1).Select(t => new XElement("timing", new XAttribute("centisecond", t)))))));
            new XDocument(root).Save(path);
        }

        private static int Int(XElement e, string attribute)
        {
            string value = (string)e.Attribute(attribute);
            return string.IsNullOrEmpty(value) ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    public class SuiteChannel : IChannel, IChannelData
    {
        private readonly int m_color;

        public SuiteChannel(string name, int deviceType, int network, int unit, int circuit, int color)
        {
            Name = name;
            DeviceType = deviceType;
            Network = network;
            Unit = unit;
            Circuit = circuit;
            m_color = color;
            Events = new List<SuiteEffectEvent>();
        }

        internal List<SuiteEffectEvent> Events { get; private set; }

        public string Name { get; private set; }
        public int DeviceType { get; private set; }
        public int Network { get; private set; }
        public int Unit { get; private set; }
        public int Circuit { get; private set; }

        public byte ColorRed { get { return (byte)(m_color >> 16); } }
        public byte ColorGreen { get { return (byte)(m_color >> 8); } }
        public byte ColorBlue { get { return (byte)m_color; } }

        public int EventCount
        {
            get { return Events.Count; }
        }

        public EffectEvent EffectEvent(int index)
        {
            return Events[index];
        }

        public void ClearEvents()
        {
            Events.Clear();
        }
    }

    public class SuiteEffectEvent : EffectEvent
    {
        public SuiteEffectEvent(int start, int end, int startIntensity, int endIntensity, enumEffectType type)
        {
            startCentisecond = start;
            endCentisecond = end;
            StartIntensityPercent = startIntensity;
            EndIntensityPercent = endIntensity;
            EffectType = type;
        }

        public int startCentisecond { get; private set; }
        public int endCentisecond { get; private set; }
        public int StartIntensityPercent { get; private set; }
        public int EndIntensityPercent { get; private set; }
        public enumEffectType EffectType { get; private set; }
    }

    /// <summary>
    /// A fixed grid's timings are regenerated from its spacing whenever the sequence length changes;
    /// only freeform grids take insertions, deletions and moves.
    /// </summary>
    public class SuiteTimingGrid : ITimingGrid, ITimingGridEdit
    {
        private readonly SuiteSequence m_sequence;

        public SuiteTimingGrid(SuiteSequence sequence, string name, enumTimingGridType gridType, int spacing)
        {
            m_sequence = sequence;
            Name = name;
            GridType = gridType;
            Spacing = spacing;
            Timings = new List<int> { 0 };
            Regenerate();
        }

        internal List<int> Timings { get; private set; }
        internal int Spacing { get; private set; }

        public string Name { get; set; }
        public enumTimingGridType GridType { get; private set; }

        public bool CanDragTiming
        {
            get { return GridType == enumTimingGridType.TIMING_GRID_FREEFORM; }
        }

        public int TimingCount
        {
            get { return Timings.Count; }
        }

        public int Timing(int index)
        {
            return Timings[index];
        }

        /// <summary>The timing nearest to centisecond among those at or before centisecondLimit.</summary>
        public int FindClosestTimingIndex(int centisecond, int centisecondLimit)
        {
            int best = 0;
            for (int i = 1; i < Timings.Count && Timings[i] <= centisecondLimit; i++)
            {
                if (Math.Abs(Timings[i] - centisecond) < Math.Abs(Timings[best] - centisecond))
                {
                    best = i;
                }
            }
            return best;
        }

        public int InsertTiming(int centisecond)
        {
            RequireFreeform();
            int index = Timings.BinarySearch(centisecond);
            if (index >= 0)
            {
                return index;
            }
            Timings.Insert(~index, centisecond);
            return ~index;
        }

        public void DeleteTiming(int index)
        {
            RequireFreeform();
            if (index <= 0)
            {
                throw new ArgumentOutOfRangeException("index", "The timing at 0 cannot be deleted");
            }
            Timings.RemoveAt(index);
        }

        public void MoveTiming(int index, int centisecond)
        {
            RequireFreeform();
            if (index <= 0 || centisecond <= Timings[index - 1] || (index + 1 < Timings.Count && centisecond >= Timings[index + 1]))
            {
                throw new ArgumentOutOfRangeException("centisecond", "A timing cannot pass its neighbours");
            }
            Timings[index] = centisecond;
        }

        internal void Regenerate()
        {
            if (GridType != enumTimingGridType.TIMING_GRID_FIXED || Spacing <= 0)
            {
                return;
            }
            Timings.Clear();
            for (int t = 0; t == 0 || t < m_sequence.LengthCentiseconds; t += Spacing)
            {
                Timings.Add(t);
            }
        }

        private void RequireFreeform()
        {
            if (GridType != enumTimingGridType.TIMING_GRID_FREEFORM)
            {
                throw new InvalidOperationException("Only freeform timing grids can be edited");
            }
        }
    }
}
