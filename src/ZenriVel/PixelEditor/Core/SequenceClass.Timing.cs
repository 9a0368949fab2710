using System;
using System.Linq;
using BelmeVan;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// Timing grids. Grid g has TimingCount(g) intervals: interval i runs from StartCentisecond(g, i)
    /// to EndCentisecond(g, i), interval 0 starts at 0 and the last ends at the sequence end. Timing
    /// index i (as ITimingGrid.FindClosestTimingIndex and MoveTimingMark use it) is the mark at the
    /// start of interval i; the one at 0 never moves.
    /// </summary>
    public partial class SequenceClass
    {
        public int TimingGridCount
        {
            get { return m_suite == null ? 0 : m_suite.TimingGridCount; }
        }

        public ITimingGrid TimingGrid(int grid)
        {
            return m_suite.TimingGrid(grid);
        }

        /// <summary>While set, no mark can be added, deleted or moved.</summary>
        public bool TimingMarksLocked
        {
            get { return m_timingMarksLocked; }
            set
            {
                if (m_timingMarksLocked != value)
                {
                    m_timingMarksLocked = value;
                    MarkUnsaved();
                }
            }
        }

        /// <summary>When set, moving a mark stretches the events on both sides of it along.</summary>
        public bool DragEventsWithTimings
        {
            get { return m_dragEventsWithTimings; }
            set
            {
                if (m_dragEventsWithTimings != value)
                {
                    m_dragEventsWithTimings = value;
                    MarkUnsaved();
                }
            }
        }

        /// <summary>Marks closer than one timer tick would make an interval no effect can play in.</summary>
        public static int MinimumTimingGapCSec
        {
            get { return EffectBaseClass.TimerCSec; }
        }

        private ITimingGridEdit Grid(int grid)
        {
            return (ITimingGridEdit)m_suite.TimingGrid(grid);
        }

        public int TimingCount(int grid)
        {
            return Grid(grid).TimingCount;
        }

        /// <summary>The start of interval idx; idx at or past the last interval gives the sequence end.</summary>
        public int StartCentisecond(int grid, int idx)
        {
            var g = Grid(grid);
            if (idx <= 0)
            {
                return 0;
            }
            return idx < g.TimingCount ? Math.Min(g.Timing(idx), TotalCentiseconds) : TotalCentiseconds;
        }

        public int EndCentisecond(int grid, int idx)
        {
            return StartCentisecond(grid, Math.Max(0, idx) + 1);
        }

        /// <summary>
        /// The interval holding csec, and whether csec lies on its start. The sequence end counts as
        /// the start of interval TimingCount.
        /// </summary>
        public void FindTimingIndex(int grid, int csec, out int intervalIdx, out bool exactMatch)
        {
            var g = Grid(grid);
            if (csec >= TotalCentiseconds)
            {
                intervalIdx = g.TimingCount;
                exactMatch = csec == TotalCentiseconds;
                return;
            }
            intervalIdx = 0;
            for (int i = 1; i < g.TimingCount && g.Timing(i) <= csec; i++)
            {
                intervalIdx = i;
            }
            exactMatch = StartCentisecond(grid, intervalIdx) == csec;
        }

        /// <summary>The interval holding csec, the last one for times at or past the end.</summary>
        public int FindTimingIndex(int grid, int csec)
        {
            int idx;
            bool exact;
            FindTimingIndex(grid, csec, out idx, out exact);
            return Math.Min(idx, TimingCount(grid) - 1);
        }

        public bool CanInsertTiming(int grid)
        {
            return Grid(grid).GridType == enumTimingGridType.TIMING_GRID_FREEFORM;
        }

        public bool CanDeleteTiming(int grid)
        {
            return CanInsertTiming(grid) && Grid(grid).TimingCount > 1;
        }

        /// <summary>False when locked, not a freeform grid, outside the sequence or too close to another mark.</summary>
        public bool AddTimingMark(int grid, int centisecond)
        {
            if (TimingMarksLocked || !CanInsertTiming(grid) || centisecond <= 0 || TotalCentiseconds - centisecond < MinimumTimingGapCSec)
            {
                return false;
            }
            var g = Grid(grid);
            for (int i = 0; i < g.TimingCount; i++)
            {
                if (Math.Abs(g.Timing(i) - centisecond) < MinimumTimingGapCSec)
                {
                    return false;
                }
            }
            g.InsertTiming(centisecond);
            MarkUnsaved();
            return true;
        }

        /// <summary>Deletes the nearer of the two marks around centisecond; false when neither can go.</summary>
        public bool DeleteTimingMark(int grid, int centisecond)
        {
            if (TimingMarksLocked || !CanDeleteTiming(grid))
            {
                return false;
            }
            var g = Grid(grid);
            int idx = FindTimingIndex(grid, centisecond);
            int candidate = idx + 1 < g.TimingCount && (idx == 0 || g.Timing(idx + 1) - centisecond < centisecond - g.Timing(idx)) ? idx + 1 : idx;
            if (candidate <= 0)
            {
                return false;
            }
            g.DeleteTiming(candidate);
            MarkUnsaved();
            return true;
        }

        /// <summary>
        /// Moves mark markIdx to newCsec; false when locked, the grid can't be dragged, it is the mark
        /// at 0, or it would reach or cross a neighbouring mark (or the sequence end).
        /// </summary>
        public bool MoveTimingMark(int grid, int markIdx, int newCsec)
        {
            var g = Grid(grid);
            if (TimingMarksLocked || !TimingGrid(grid).CanDragTiming || markIdx <= 0 || markIdx >= g.TimingCount)
            {
                return false;
            }
            int prev = g.Timing(markIdx - 1);
            int next = markIdx + 1 < g.TimingCount ? g.Timing(markIdx + 1) : TotalCentiseconds;
            int old = g.Timing(markIdx);
            if (newCsec <= prev || newCsec >= next)
            {
                return false;
            }
            g.MoveTiming(markIdx, newCsec);
            if (DragEventsWithTimings && newCsec != old)
            {
                using (StartTransaction("Move timing mark"))
                {
                    foreach (var sp in m_props.OfType<SequencePropPE>())
                    {
                        for (int t = 0; t < sp.EventTrackCount; t++)
                        {
                            sp.GetEventTrackPE(t).MoveWithTiming(prev, old, next, newCsec);
                        }
                    }
                }
            }
            MarkUnsaved();
            return true;
        }
    }
}
