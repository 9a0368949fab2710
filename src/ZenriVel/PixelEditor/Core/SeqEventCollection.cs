using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// One event of a Pixel Editor track: [Start, End) in centiseconds, intensities 0..MaxIntensity
    /// from start to end, and the effect string. Immutable, so playback can compare by reference.
    /// </summary>
    internal sealed class SeqEvent
    {
        public SeqEvent(int start, int end, int startIntensity, int endIntensity, string effect)
        {
            Start = start;
            End = end;
            StartIntensity = startIntensity;
            EndIntensity = endIntensity;
            Effect = effect ?? string.Empty;
        }

        public int Start { get; private set; }
        public int End { get; private set; }
        public int StartIntensity { get; private set; }
        public int EndIntensity { get; private set; }
        public string Effect { get; private set; }

        /// <summary>The intensity at cs, interpolated linearly over the event.</summary>
        public double IntensityAt(double cs)
        {
            if (End <= Start)
            {
                return StartIntensity;
            }
            return StartIntensity + (EndIntensity - StartIntensity) * (cs - Start) / (End - Start);
        }

        /// <summary>The part [start, end) of this event, keeping its fade.</summary>
        public SeqEvent Slice(int start, int end)
        {
            return new SeqEvent(start, end, (int)Math.Round(IntensityAt(start), MidpointRounding.AwayFromZero),
                (int)Math.Round(IntensityAt(end), MidpointRounding.AwayFromZero), Effect);
        }

        public SeqEvent With(int start, int end, string effect)
        {
            return new SeqEvent(start, end, StartIntensity, EndIntensity, effect);
        }
    }

    /// <summary>
    /// One grid row: an editable Pixel Editor track or a read-only Sequence Editor channel.
    /// </summary>
    public abstract class SeqEventCollectionBase
    {
        private const char EventSeparator = '|';

        public abstract bool SequencedByPixelEditor { get; }

        public abstract string GridDisplayName { get; }

        public abstract int EventCount { get; }

        /// <summary>Times in centiseconds, intensities 0..SequenceClass.MaxIntensity.</summary>
        public abstract void GetEvent(int idx, out int startCs, out int endCs, out int startIntensity, out int endIntensity, out string effectString);

        public override string ToString()
        {
            return GridDisplayName;
        }

        /// <summary>
        /// One clipboard cell of the events in [startCs, endCs): "length^events", the events as
        /// "start,end,startIntensity,endIntensity,effect" relative to startCs, joined by '|'. A
        /// length of 0 ("00^effect") is a lone effect that fills wherever it is pasted. The cell
        /// holds no tab or newline.
        /// </summary>
        public string Events2String(int startCs, int endCs)
        {
            var sb = new StringBuilder();
            sb.Append((endCs - startCs).ToString(CultureInfo.InvariantCulture)).Append('^');
            bool first = true;
            for (int i = 0; i < EventCount; i++)
            {
                int s, e, si, ei;
                string effect;
                GetEvent(i, out s, out e, out si, out ei, out effect);
                if (e <= startCs || s >= endCs)
                {
                    continue;
                }
                var ev = new SeqEvent(s, e, si, ei, effect).Slice(Math.Max(s, startCs), Math.Min(e, endCs));
                if (!first)
                {
                    sb.Append(EventSeparator);
                }
                first = false;
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},", ev.Start - startCs, ev.End - startCs, ev.StartIntensity, ev.EndIntensity));
                sb.Append(Escape(ev.Effect));
            }
            return sb.ToString();
        }

        /// <summary>Parses a cell made by Events2String; null when the text is not a cell.</summary>
        internal static List<SeqEvent> ParseCell(string cell, out int length)
        {
            length = 0;
            int caret = cell == null ? -1 : cell.IndexOf('^');
            if (caret < 1 || !int.TryParse(cell.Substring(0, caret), NumberStyles.Integer, CultureInfo.InvariantCulture, out length) || length < 0)
            {
                return null;
            }
            string body = cell.Substring(caret + 1).TrimEnd('\r');
            var events = new List<SeqEvent>();
            if (length == 0)
            {
                events.Add(new SeqEvent(0, 0, SequenceClass.MaxIntensity, SequenceClass.MaxIntensity, body));
                return events;
            }
            foreach (string item in SplitUnescaped(body))
            {
                string[] f = item.Split(new[] { ',' }, 5);
                int s, e, si, ei;
                if (f.Length != 5 || !int.TryParse(f[0], out s) || !int.TryParse(f[1], out e) || !int.TryParse(f[2], out si) || !int.TryParse(f[3], out ei))
                {
                    return null;
                }
                events.Add(new SeqEvent(s, e, si, ei, Unescape(f[4])));
            }
            return events;
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("|", "\\p").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 'p' ? '|' : c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        private static IEnumerable<string> SplitUnescaped(string body)
        {
            if (body.Length == 0)
            {
                yield break;
            }
            int from = 0;
            for (int i = 0; i < body.Length; i++)
            {
                if (body[i] == '\\')
                {
                    i++;
                }
                else if (body[i] == EventSeparator)
                {
                    yield return body.Substring(from, i - from);
                    from = i + 1;
                }
            }
            yield return body.Substring(from);
        }
    }

    /// <summary>
    /// A Sequence Editor channel of a prop, shown read-only.
    /// </summary>
    public class SeqEventCollectionSE : SeqEventCollectionBase
    {
        internal SeqEventCollectionSE(BelmeVan.IChannel channel)
        {
            LORchannel = channel;
        }

        public BelmeVan.IChannel LORchannel { get; private set; }

        public override bool SequencedByPixelEditor
        {
            get { return false; }
        }

        public override string GridDisplayName
        {
            get { return LORchannel.Name; }
        }

        public override int EventCount
        {
            get { return ((BelmeVan.IChannelData)LORchannel).EventCount; }
        }

        public override void GetEvent(int idx, out int startCs, out int endCs, out int startIntensity, out int endIntensity, out string effectString)
        {
            var ev = LORchannel.EffectEvent(idx);
            startCs = ev.startCentisecond;
            endCs = ev.endCentisecond;
            startIntensity = ev.StartIntensityPercent * SequenceClass.MaxIntensity / 100;
            endIntensity = ev.EndIntensityPercent * SequenceClass.MaxIntensity / 100;
            effectString = string.Empty;
        }
    }

    /// <summary>
    /// An editable event track of a prop or group. Events are kept sorted and never overlap; every
    /// change is recorded for undo in the sequence's current transaction.
    /// </summary>
    public class SeqEventCollectionPE : SeqEventCollectionBase
    {
        private List<SeqEvent> m_events = new List<SeqEvent>();
        private readonly int m_track;

        internal SeqEventCollectionPE(SequencePropPE prop, int track)
        {
            SeqProp = prop;
            m_track = track;
        }

        public SequencePropPE SeqProp { get; private set; }

        public IPropOrGroup PropOrGroup
        {
            get { return SeqProp.PropOrGroup; }
        }

        public override bool SequencedByPixelEditor
        {
            get { return true; }
        }

        public override string GridDisplayName
        {
            get { return m_track == 0 ? SeqProp.PropName : string.Empty; }
        }

        public override string ToString()
        {
            return m_track == 0 ? SeqProp.PropName : SeqProp.PropName + " (" + (m_track + 1) + ")";
        }

        public override int EventCount
        {
            get { return m_events.Count; }
        }

        public override void GetEvent(int idx, out int startCs, out int endCs, out int startIntensity, out int endIntensity, out string effectString)
        {
            var ev = m_events[idx];
            startCs = ev.Start;
            endCs = ev.End;
            startIntensity = ev.StartIntensity;
            endIntensity = ev.EndIntensity;
            effectString = ev.Effect;
        }

        /// <summary>The events as they are now (the list is never changed in place).</summary>
        internal List<SeqEvent> Events
        {
            get { return m_events; }
        }

        /// <summary>
        /// Overwrites [startCs, endCs) with one event; 0 to 0 intensity turns the range off.
        /// </summary>
        public void Add(int startCs, int endCs, int startIntensity, int endIntensity, string effect)
        {
            if (endCs <= startCs)
            {
                return;
            }
            Change(list =>
            {
                ClearRange(list, startCs, endCs);
                if (startIntensity != 0 || endIntensity != 0)
                {
                    Insert(list, new SeqEvent(startCs, endCs, startIntensity, endIntensity, effect));
                }
            });
        }

        /// <summary>Gives the events wholly inside the range the effect; returns how many.</summary>
        public int Modify(int startCs, int endCs, string effect)
        {
            int count = m_events.Count(ev => ev.Start >= startCs && ev.End <= endCs);
            if (count > 0)
            {
                Change(list =>
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].Start >= startCs && list[i].End <= endCs)
                        {
                            list[i] = list[i].With(list[i].Start, list[i].End, effect);
                        }
                    }
                });
            }
            return count;
        }

        /// <summary>
        /// Pastes one clipboard cell: by time it keeps the copied length and timing from startCs
        /// (capped at the sequence end), otherwise it is stretched to [startCs, endCs). A lone
        /// effect fills [startCs, endCs) at full intensity. Text that is no cell is ignored.
        /// </summary>
        public void PasteCell(int startCs, int endCs, string clipCell, bool byTime)
        {
            int length;
            var cell = ParseCell(clipCell, out length);
            if (cell == null || endCs <= startCs)
            {
                return;
            }
            if (length == 0)
            {
                Add(startCs, endCs, SequenceClass.MaxIntensity, SequenceClass.MaxIntensity, cell[0].Effect);
                return;
            }
            if (byTime)
            {
                endCs = Math.Min(startCs + length, SeqProp.Sequence.TotalCentiseconds);
            }
            double scale = byTime ? 1 : (double)(endCs - startCs) / length;
            Change(list =>
            {
                ClearRange(list, startCs, endCs);
                foreach (var ev in cell)
                {
                    var placed = ev.With(startCs + (int)Math.Round(ev.Start * scale), startCs + (int)Math.Round(ev.End * scale), ev.Effect);
                    if (placed.End > endCs)
                    {
                        placed = placed.Slice(placed.Start, endCs);
                    }
                    if (placed.End > placed.Start)
                    {
                        Insert(list, placed);
                    }
                }
            });
        }

        /// <summary>Repeats the cell at its copied length until [startCs, endCs) is filled.</summary>
        public void PasteCellRepeat(int startCs, int endCs, string clipCell)
        {
            int length;
            var cell = ParseCell(clipCell, out length);
            if (cell == null || endCs <= startCs)
            {
                return;
            }
            if (length == 0)
            {
                Add(startCs, endCs, SequenceClass.MaxIntensity, SequenceClass.MaxIntensity, cell[0].Effect);
                return;
            }
            Change(list =>
            {
                ClearRange(list, startCs, endCs);
                for (int offset = startCs; offset < endCs; offset += length)
                {
                    foreach (var ev in cell)
                    {
                        int s = offset + ev.Start;
                        int e = Math.Min(endCs, offset + ev.End);
                        if (e > s)
                        {
                            Insert(list, ev.Slice(ev.Start, ev.Start + e - s).With(s, e, ev.Effect));
                        }
                    }
                }
            });
        }

        /// <summary>
        /// The effect under the selection (the first event that overlaps it, or holds it when it is
        /// a point) and its full extent: touching neighbours with the same effect string belong to it.
        /// </summary>
        public bool GetEffectBoundary(int selStartCs, int selEndCs, out string effect, out int effStartCs, out int effEndCs)
        {
            effect = null;
            effStartCs = effEndCs = 0;
            int lo = Math.Min(selStartCs, selEndCs), hi = Math.Max(selStartCs, selEndCs);
            var list = m_events;
            int idx = list.FindIndex(ev => lo == hi ? (ev.Start <= lo && lo < ev.End) : (ev.Start < hi && ev.End > lo));
            if (idx < 0)
            {
                return false;
            }
            effect = list[idx].Effect;
            int first = idx, last = idx;
            while (first > 0 && list[first - 1].End == list[first].Start && list[first - 1].Effect == effect)
            {
                first--;
            }
            while (last + 1 < list.Count && list[last + 1].Start == list[last].End && list[last + 1].Effect == effect)
            {
                last++;
            }
            effStartCs = list[first].Start;
            effEndCs = list[last].End;
            return true;
        }

        /// <summary>The first effect in the range and its length in timer ticks.</summary>
        public bool FindFirstEffect(int startCs, int endCs, ref string effect, ref int durationTicks)
        {
            string found;
            int s, e;
            if (!GetEffectBoundary(startCs, endCs, out found, out s, out e))
            {
                return false;
            }
            effect = found;
            durationTicks = (e - s) / EffectBaseClass.TimerCSec;
            return true;
        }

        /// <summary>
        /// Moves the times between the neighbours prev and next of a timing that moves from oldCs to
        /// newCs, stretching each side so events stay on the timings.
        /// </summary>
        internal void MoveWithTiming(int prevCs, int oldCs, int nextCs, int newCs)
        {
            Func<int, int> map = t =>
                t <= prevCs || t >= nextCs ? t
                : t <= oldCs ? prevCs + (int)Math.Round((double)(t - prevCs) * (newCs - prevCs) / (oldCs - prevCs))
                : newCs + (int)Math.Round((double)(t - oldCs) * (nextCs - newCs) / (nextCs - oldCs));
            if (!m_events.Any(ev => (ev.Start > prevCs && ev.Start < nextCs) || (ev.End > prevCs && ev.End < nextCs)))
            {
                return;
            }
            Change(list =>
            {
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    int s = map(list[i].Start), e = map(list[i].End);
                    if (e > s)
                    {
                        list[i] = list[i].With(s, e, list[i].Effect);
                    }
                    else
                    {
                        list.RemoveAt(i);
                    }
                }
            });
        }

        /// <summary>Puts a list back (undo and redo); the list is not changed afterwards.</summary>
        internal void Restore(List<SeqEvent> events)
        {
            lock (this)
            {
                m_events = events;
            }
            SeqProp.Invalidate();
        }

        internal XElement ToXml()
        {
            return new XElement("Track", m_events.Select(ev => new XElement("Event",
                new XAttribute("start", ev.Start),
                new XAttribute("end", ev.End),
                new XAttribute("startIntensity", ev.StartIntensity),
                new XAttribute("endIntensity", ev.EndIntensity),
                new XAttribute("effect", ev.Effect))));
        }

        internal void FromXml(XElement track)
        {
            m_events = track.Elements("Event").Select(e => new SeqEvent((int)e.Attribute("start"), (int)e.Attribute("end"),
                (int)e.Attribute("startIntensity"), (int)e.Attribute("endIntensity"), (string)e.Attribute("effect")))
                .OrderBy(ev => ev.Start).ToList();
        }

        /// <summary>Applies an edit to a copy of the events inside a transaction (one undo step).</summary>
        private void Change(Action<List<SeqEvent>> edit)
        {
            var seq = SeqProp.Sequence;
            using (seq.StartTransaction(string.Empty))
            {
                seq.RecordUndo(this);
                var list = new List<SeqEvent>(m_events);
                edit(list);
                lock (this)
                {
                    m_events = list;
                }
            }
            SeqProp.Invalidate();
        }

        private static void ClearRange(List<SeqEvent> list, int startCs, int endCs)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                var ev = list[i];
                if (ev.End <= startCs || ev.Start >= endCs)
                {
                    continue;
                }
                list.RemoveAt(i);
                if (ev.End > endCs)
                {
                    list.Insert(i, ev.Slice(endCs, ev.End));
                }
                if (ev.Start < startCs)
                {
                    list.Insert(i, ev.Slice(ev.Start, startCs));
                }
            }
        }

        private static void Insert(List<SeqEvent> list, SeqEvent ev)
        {
            ClearRange(list, ev.Start, ev.End);
            int idx = list.FindIndex(e => e.Start >= ev.End);
            list.Insert(idx < 0 ? list.Count : idx, ev);
        }
    }
}
