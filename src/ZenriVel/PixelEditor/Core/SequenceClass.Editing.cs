using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// Undo transactions and the background calculation of intensities.
    /// </summary>
    public partial class SequenceClass
    {
        private int m_transactionDepth;
        private UndoStep m_currentStep;
        private readonly Stack<UndoStep> m_undo = new Stack<UndoStep>();
        private readonly Stack<UndoStep> m_redo = new Stack<UndoStep>();

        private readonly object m_calcLock = new object();
        private readonly CancellationTokenSource m_calcCancel = new CancellationTokenSource();
        private TaskCompletionSource<bool> m_calcCycle = NewCycle();
        private Task m_calcWorker;
        private bool m_calcRequested;
        private bool m_intensityBad;

        /// <summary>The rows changed in one transaction, with their events before and after.</summary>
        private class UndoStep
        {
            public readonly List<SeqEventCollectionPE> Rows = new List<SeqEventCollectionPE>();
            public readonly List<List<SeqEvent>> Before = new List<List<SeqEvent>>();
            public readonly List<List<SeqEvent>> After = new List<List<SeqEvent>>();
        }

        private class Transaction : IDisposable
        {
            private SequenceClass m_seq;

            public Transaction(SequenceClass seq)
            {
                m_seq = seq;
            }

            public void Dispose()
            {
                if (m_seq != null)
                {
                    m_seq.EndTransaction();
                    m_seq = null;
                }
            }
        }

        /// <summary>
        /// Groups the edits until the result is disposed into one undo step. Transactions nest: the
        /// outermost one makes the step.
        /// </summary>
        public IDisposable StartTransaction(string name)
        {
            if (m_transactionDepth++ == 0)
            {
                m_currentStep = new UndoStep();
            }
            return new Transaction(this);
        }

        private void EndTransaction()
        {
            if (--m_transactionDepth > 0)
            {
                return;
            }
            var step = m_currentStep;
            m_currentStep = null;
            if (step.Rows.Count > 0)
            {
                step.After.AddRange(step.Rows.Select(r => r.Events));
                m_undo.Push(step);
                m_redo.Clear();
            }
        }

        /// <summary>Called by a row before its first change in the current transaction.</summary>
        internal void RecordUndo(SeqEventCollectionPE row)
        {
            if (m_currentStep != null && !m_currentStep.Rows.Contains(row))
            {
                m_currentStep.Rows.Add(row);
                m_currentStep.Before.Add(row.Events);
            }
        }

        private void ClearUndo()
        {
            m_undo.Clear();
            m_redo.Clear();
        }

        public bool HasUndoOperations
        {
            get { return m_undo.Count > 0; }
        }

        public bool HasRedoOperations
        {
            get { return m_redo.Count > 0; }
        }

        public void Undo()
        {
            var step = m_undo.Pop();
            for (int i = 0; i < step.Rows.Count; i++)
            {
                step.Rows[i].Restore(step.Before[i]);
            }
            m_redo.Push(step);
        }

        public void Redo()
        {
            var step = m_redo.Pop();
            for (int i = 0; i < step.Rows.Count; i++)
            {
                step.Rows[i].Restore(step.After[i]);
            }
            m_undo.Push(step);
        }

        /// <summary>Puts every prop's playback at the tick where playback starts.</summary>
        public void ResetTicks(int startTick)
        {
            foreach (var sp in m_props.OfType<SequencePropPE>())
            {
                sp.ResetTick(startTick);
            }
        }

        /// <summary>
        /// Bad after a failed calculation (until set otherwise), Calculating while the background
        /// work runs, NotCalculated while a prop needs a recalculation, else Good.
        /// </summary>
        public IntensityDataStateEnum IntensityDataState
        {
            get
            {
                lock (m_calcLock)
                {
                    if (m_intensityBad)
                    {
                        return IntensityDataStateEnum.Bad;
                    }
                    if (m_calcWorker != null)
                    {
                        return IntensityDataStateEnum.Calculating;
                    }
                }
                return m_props.Any(sp => sp.NeedsRecalc()) ? IntensityDataStateEnum.NotCalculated : IntensityDataStateEnum.Good;
            }
            set
            {
                lock (m_calcLock)
                {
                    m_intensityBad = value == IntensityDataStateEnum.Bad;
                }
            }
        }

        /// <summary>
        /// Queues the calculation of every prop that needs it (clearing Bad); the task completes
        /// when that batch (and any queued meanwhile) is done.
        /// </summary>
        public Task CalcIntensities()
        {
            lock (m_calcLock)
            {
                Task cycle = m_calcCycle.Task;
                if (!m_calcCancel.IsCancellationRequested)
                {
                    m_intensityBad = false;
                    m_calcRequested = true;
                    if (m_calcWorker == null)
                    {
                        m_calcWorker = Task.Run(CalcWorker);
                    }
                }
                return cycle;
            }
        }

        /// <summary>
        /// The task of the next calculation batch: it completes only when a queued batch finishes
        /// (faulted when it failed, cancelled by CancelCalculations), so waiting on it again and again
        /// does not spin. Never null or empty.
        /// </summary>
        public Task[] CalcTasks
        {
            get
            {
                lock (m_calcLock)
                {
                    return new Task[] { m_calcCycle.Task };
                }
            }
        }

        /// <summary>Stops the background calculation for good.</summary>
        public void CancelCalculations()
        {
            lock (m_calcLock)
            {
                m_calcCancel.Cancel();
                if (m_calcWorker == null)
                {
                    var cycle = m_calcCycle;
                    m_calcCycle = NewCycle();
                    cycle.TrySetCanceled();
                }
            }
        }

        private void CalcWorker()
        {
            var token = m_calcCancel.Token;
            try
            {
                while (true)
                {
                    lock (m_calcLock)
                    {
                        if (!m_calcRequested || token.IsCancellationRequested)
                        {
                            FinishCycle(null, token.IsCancellationRequested);
                            return;
                        }
                        m_calcRequested = false;
                    }
                    foreach (var sp in m_props.ToList())
                    {
                        token.ThrowIfCancellationRequested();
                        if (sp.NeedsRecalc())
                        {
                            sp.Calculate(token);
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                lock (m_calcLock)
                {
                    FinishCycle(null, true);
                }
            }
            catch (Exception ex)
            {
                lock (m_calcLock)
                {
                    m_intensityBad = true;
                    FinishCycle(ex, false);
                }
            }
        }

        /// <summary>Continuations run on the pool, never inside m_calcLock.</summary>
        private static TaskCompletionSource<bool> NewCycle()
        {
            return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        /// <summary>Under m_calcLock: a new cycle for the next batch, then the finished one completes.</summary>
        private void FinishCycle(Exception error, bool cancelled)
        {
            m_calcWorker = null;
            var done = m_calcCycle;
            m_calcCycle = NewCycle();
            if (error != null)
            {
                done.TrySetException(error);
            }
            else if (cancelled)
            {
                done.TrySetCanceled();
            }
            else
            {
                done.TrySetResult(true);
            }
        }
    }
}
