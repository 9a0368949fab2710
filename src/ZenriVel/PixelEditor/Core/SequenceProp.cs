using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// A prop or group of the sequence's preview with its rows and calculated intensities. Painters
    /// lock the object while they read; the calculation swaps its data under the same lock.
    /// </summary>
    public abstract class SequencePropBase
    {
        private byte[] m_intensities;
        private int m_channelCount;
        private int m_version = 1;
        private int m_calcVersion;

        protected SequencePropBase(SequenceClass sequence, IPropOrGroup propOrGroup)
        {
            Sequence = sequence;
            PropOrGroup = propOrGroup;
        }

        public SequenceClass Sequence { get; private set; }

        public IPropOrGroup PropOrGroup { get; private set; }

        /// <summary>The key of the prop inside a prop view.</summary>
        public string ViewId
        {
            get { return (PropOrGroup is PropGroup ? "G:" : "P:") + PropOrGroup.Name; }
        }

        /// <summary>Grid row order, 1 first; 0 keeps the prop out of the current view.</summary>
        public int Rank { get; set; }

        /// <summary>The grid rows of the prop: its event tracks, then its Sequence Editor channels.</summary>
        public abstract IEnumerable<SeqEventCollectionBase> GridRows { get; }

        /// <summary>True from a change of its data until its intensities are calculated again.</summary>
        public bool NeedsRecalc()
        {
            return Volatile.Read(ref m_calcVersion) != Volatile.Read(ref m_version);
        }

        /// <summary>Number of composite channels (GetCompositeIntensity's index range) of a prop.</summary>
        public int ChannelCount
        {
            get { return m_channelCount; }
        }

        /// <summary>Level 0..255 of the prop's channel at the tick, 0 outside the calculated data.</summary>
        public byte GetCompositeIntensity(int channelIdx, int tick)
        {
            byte[] data = m_intensities;
            int idx = tick * m_channelCount + channelIdx;
            return data == null || channelIdx < 0 || channelIdx >= m_channelCount || tick < 0 || idx >= data.Length ? (byte)0 : data[idx];
        }

        internal virtual void Invalidate()
        {
            Interlocked.Increment(ref m_version);
            Sequence.MarkUnsaved();
        }

        internal int Version
        {
            get { return Volatile.Read(ref m_version); }
        }

        /// <summary>Stores calculated data for the version it was calculated from.</summary>
        internal void SetIntensities(byte[] data, int channelCount, int version)
        {
            lock (this)
            {
                m_intensities = data;
                m_channelCount = channelCount;
                Volatile.Write(ref m_calcVersion, version);
            }
        }

        internal abstract void Calculate(CancellationToken token);
    }

    /// <summary>
    /// A prop or group sequenced by the Pixel Editor: its event tracks (track 0 by default), the
    /// Sequence Editor channels wired to the prop, and playback of its effects.
    /// </summary>
    public class SequencePropPE : SequencePropBase, IPropPlayback
    {
        private readonly List<SeqEventCollectionPE> m_tracks = new List<SeqEventCollectionPE>();
        private readonly List<SeqEventCollectionSE> m_seRows = new List<SeqEventCollectionSE>();
        private readonly Dictionary<SeqEventCollectionPE, TrackPlayer> m_players = new Dictionary<SeqEventCollectionPE, TrackPlayer>();
        private int m_tick = -1;

        private class TrackPlayer
        {
            public SeqEvent Event;
            public rgbEffectsMixClass Mixer;
            public double Fraction;
        }

        internal SequencePropPE(SequenceClass sequence, IPropOrGroup propOrGroup, int trackCount)
            : base(sequence, propOrGroup)
        {
            for (int i = 0; i < Math.Max(1, trackCount); i++)
            {
                m_tracks.Add(new SeqEventCollectionPE(this, i));
            }
        }

        public string PropName
        {
            get { return PropOrGroup.Name; }
        }

        public int EventTrackCount
        {
            get { return m_tracks.Count; }
        }

        public SeqEventCollectionPE GetEventTrackPE(int track)
        {
            return m_tracks[track];
        }

        /// <summary>Appends an empty event track and returns it.</summary>
        public SeqEventCollectionPE AddEventTrack()
        {
            var track = new SeqEventCollectionPE(this, m_tracks.Count);
            m_tracks.Add(track);
            Sequence.MarkUnsaved();
            return track;
        }

        /// <summary>The Sequence Editor channels whose output addresses are the prop's.</summary>
        public IEnumerable<SeqEventCollectionSE> SERows
        {
            get { return m_seRows; }
        }

        public bool HasSEData
        {
            get { return m_seRows.Any(r => r.EventCount > 0); }
        }

        /// <summary>Removes the events of the prop's Sequence Editor channels from the sequence.</summary>
        public void ClearSEData()
        {
            foreach (var row in m_seRows)
            {
                ((BelmeVan.IChannelData)row.LORchannel).ClearEvents();
            }
            Sequence.MarkUnsaved();
        }

        public override IEnumerable<SeqEventCollectionBase> GridRows
        {
            get { return m_tracks.Cast<SeqEventCollectionBase>().Concat(m_seRows); }
        }

        internal List<SeqEventCollectionSE> SERowList
        {
            get { return m_seRows; }
        }

        /// <summary>Changed data of a group changes what its member props show.</summary>
        internal override void Invalidate()
        {
            base.Invalidate();
            var group = PropOrGroup as PropGroup;
            if (group != null)
            {
                foreach (PropClass member in group.GetPropList())
                {
                    var sp = Sequence.FindSeqProp(member);
                    if (sp != null)
                    {
                        sp.Invalidate();
                    }
                }
            }
        }

        #region Playback (IPropPlayback)

        /// <summary>Moves the prop's effects to the tick; -1 goes to the next tick.</summary>
        public void DoTick(int tick)
        {
            lock (this)
            {
                m_tick = tick < 0 ? m_tick + 1 : tick;
                int cs = m_tick * EffectBaseClass.TimerCSec;
                foreach (var track in m_tracks)
                {
                    TrackPlayer player;
                    if (!m_players.TryGetValue(track, out player))
                    {
                        player = new TrackPlayer();
                        m_players.Add(track, player);
                    }
                    var ev = track.Events.FirstOrDefault(e => e.Start <= cs && cs < e.End);
                    if (ev == null)
                    {
                        player.Event = null;
                        player.Mixer = null;
                        continue;
                    }
                    int startTick = StartTick(ev);
                    if (player.Event != ev || player.Mixer == null)
                    {
                        player.Event = ev;
                        player.Mixer = new rgbEffectsMixClass(PropOrGroup);
                        player.Mixer.String2Parms(ev.Effect, startTick, EndTick(ev) - startTick);
                        for (int t = startTick; t < m_tick; t++)
                        {
                            player.Mixer.DoTick(t);
                        }
                    }
                    player.Mixer.DoTick(m_tick);
                    player.Fraction = ev.IntensityAt(cs) / SequenceClass.MaxIntensity;
                }
            }
        }

        /// <summary>The brightest of the tracks' effect colours at the cell, each scaled by its event's intensity.</summary>
        public Color GetMixedColor(MixChannel channel, int x, int y)
        {
            lock (this)
            {
                int r = 0, g = 0, b = 0;
                foreach (var player in m_players.Values)
                {
                    if (player.Mixer != null)
                    {
                        Color c = Scale(player.Mixer.GetMixedColor(channel, x, y), player.Fraction);
                        r = Math.Max(r, c.R);
                        g = Math.Max(g, c.G);
                        b = Math.Max(b, c.B);
                    }
                }
                return Color.FromArgb(r, g, b);
            }
        }

        internal void ResetTick(int startTick)
        {
            lock (this)
            {
                m_tick = startTick - 1;
                m_players.Clear();
            }
        }

        #endregion

        #region Intensities

        internal override void Calculate(CancellationToken token)
        {
            int version = Version;
            var prop = PropOrGroup as PropClass;
            if (prop == null)
            {
                SetIntensities(null, 0, version);
                return;
            }
            int perNode = prop.ChannelsPerNode;
            var nodes = prop.NodeList.ToList();
            int channelCount = nodes.Count * perNode;
            int ticks = Sequence.TotalTicks;
            var data = new byte[Math.Max(0, ticks) * channelCount];

            // The prop's own tracks, then those of every sequenced group it belongs to.
            var sources = new List<SequencePropPE> { this };
            sources.AddRange(Sequence.SeqPropList.OfType<SequencePropPE>()
                .Where(sp => sp.PropOrGroup is PropGroup && sp.PropOrGroup.GetPropList().Contains(prop)));
            foreach (var source in sources)
            {
                List<Point> cells = NodeCells(source.PropOrGroup, prop);
                foreach (var track in source.m_tracks)
                {
                    foreach (var ev in track.Events)
                    {
                        token.ThrowIfCancellationRequested();
                        int startTick = StartTick(ev), endTick = Math.Min(EndTick(ev), ticks);
                        if (endTick <= startTick)
                        {
                            continue;
                        }
                        var mixer = new rgbEffectsMixClass(source.PropOrGroup);
                        mixer.String2Parms(ev.Effect, startTick, EndTick(ev) - startTick);
                        if (mixer.IsNone())
                        {
                            continue;
                        }
                        for (int t = startTick; t < endTick; t++)
                        {
                            mixer.DoTick(t);
                            double fraction = ev.IntensityAt(t * EffectBaseClass.TimerCSec) / SequenceClass.MaxIntensity;
                            for (int n = 0; n < nodes.Count; n++)
                            {
                                Color c = Scale(mixer.GetMixedColor(MixChannel.CustomColor1, cells[n].X, cells[n].Y), fraction);
                                MergeLevels(data, t * channelCount + n * perNode, prop, c);
                            }
                        }
                    }
                }
            }
            SetIntensities(data, channelCount, version);
        }

        /// <summary>The node's levels from an effect colour, kept where a brighter level is already set.</summary>
        private static void MergeLevels(byte[] data, int idx, PropClass prop, Color c)
        {
            if (prop.StringType != PropStringType.kTraditional)
            {
                Merge(data, idx + prop.offsetR, c.R);
                Merge(data, idx + prop.offsetG, c.G);
                Merge(data, idx + prop.offsetB, c.B);
            }
            else if (prop.TraditionalType == PropTraditionalType.kChase)
            {
                for (int i = 0; i < prop.TraditionalColorList.Count; i++)
                {
                    Merge(data, idx + i, Level(ColorUtils.ApplyEffectColorToTradLight(c, prop.TraditionalColorList[i])));
                }
            }
            else
            {
                // a one-channel string: the colour's intensity, its strongest part
                Merge(data, idx, Math.Max(c.R, Math.Max(c.G, c.B)));
            }
        }

        private static void Merge(byte[] data, int idx, byte level)
        {
            if (level > data[idx])
            {
                data[idx] = level;
            }
        }

        private static byte Level(float fraction)
        {
            return (byte)Math.Round(Math.Max(0f, Math.Min(1f, fraction)) * 255);
        }

        private static Color Scale(Color c, double fraction)
        {
            fraction = Math.Max(0, Math.Min(1, fraction));
            return Color.FromArgb((int)Math.Round(c.R * fraction), (int)Math.Round(c.G * fraction), (int)Math.Round(c.B * fraction));
        }

        /// <summary>The effect-buffer cell of each node of the prop inside the source (the prop or one of its groups), as the playback painter maps them.</summary>
        private static List<Point> NodeCells(IPropOrGroup source, PropClass prop)
        {
            var group = source as PropGroup;
            if (group == null)
            {
                return prop.NodeList.Select(n => new Point(n.BufferX, n.BufferY)).ToList();
            }
            int offset = 0;
            foreach (PropClass member in group.GetPropList())
            {
                if (member == prop)
                {
                    break;
                }
                offset += group.Arrangement == PropGroupArrangement.kHorizontal ? member.BufferWi : member.BufferHt;
            }
            switch (group.Arrangement)
            {
                case PropGroupArrangement.kHorizontal:
                    return prop.NodeList.Select(n => new Point(n.BufferX + offset, n.BufferY)).ToList();
                case PropGroupArrangement.kPixelWise:
                    return prop.NodeList.Select(n => new Point(n.BufferX * group.BufferWi / prop.BufferWi, n.BufferY + offset)).ToList();
                case PropGroupArrangement.kVertical:
                    return prop.NodeList.Select(n => new Point(n.BufferX, n.BufferY + offset)).ToList();
                default:
                    int res = group.PreviewResMultiplier;
                    return prop.NodeList.Select(n => new Point(
                        (int)((n.ScreenCoords[0].ScreenX - group.propBoundaryLeft) * res),
                        (int)((n.ScreenCoords[0].ScreenY - group.propBoundaryBottom) * res))).ToList();
            }
        }

        /// <summary>First tick that starts inside the event.</summary>
        private static int StartTick(SeqEvent ev)
        {
            return (ev.Start + EffectBaseClass.TimerCSec - 1) / EffectBaseClass.TimerCSec;
        }

        private static int EndTick(SeqEvent ev)
        {
            return (ev.End + EffectBaseClass.TimerCSec - 1) / EffectBaseClass.TimerCSec;
        }

        #endregion
    }
}
