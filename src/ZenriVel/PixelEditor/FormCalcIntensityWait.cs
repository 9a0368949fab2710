using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// A modal "please wait" window: once shown it runs its job off the UI thread and closes
    /// itself, with OK on success. With MigrationList it turns the props' Sequence Editor channel
    /// events into Pixel Editor effect events; with RemovalList it clears the props' Sequence
    /// Editor channel data; with only a Sequence it waits until its intensities are calculated.
    /// </summary>
    public partial class FormCalcIntensityWait : Form
    {
        private List<SequencePropPE> m_migrationList;
        private List<SequencePropPE> m_removalList;
        private SequenceClass m_seq;
        private Task m_work;

        public FormCalcIntensityWait()
        {
            InitializeComponent();
        }

        public List<SequencePropPE> MigrationList
        {
            set
            {
                m_migrationList = value;
                labelWait.Text = "Migrating Sequence Editor channel data, please wait...";
            }
        }

        public List<SequencePropPE> RemovalList
        {
            set
            {
                m_removalList = value;
                labelWait.Text = "Removing Sequence Editor channel data, please wait...";
            }
        }

        /// <summary>With no list: the sequence whose pending intensity calculation is waited for; Cancel stops waiting.</summary>
        public SequenceClass Sequence
        {
            set
            {
                m_seq = value;
                buttonCancel.Visible = true;
            }
        }

        public string LastErrorMessage { get; private set; }

        private void FormCalcIntensityWait_Shown(object sender, EventArgs e)
        {
            m_work = Task.Factory.StartNew(DoWork);
            timerPoll.Start();
        }

        /// <summary>Closes the window once the work is done: OK, or Abort with LastErrorMessage set.</summary>
        private void timerPoll_Tick(object sender, EventArgs e)
        {
            if (!m_work.IsCompleted)
            {
                return;
            }
            timerPoll.Stop();
            if (m_work.IsFaulted)
            {
                LastErrorMessage = m_work.Exception.GetBaseException().Message;
            }
            DialogResult = m_work.IsFaulted ? DialogResult.Abort : DialogResult.OK;
        }

        private void DoWork()
        {
            if (m_migrationList != null)
            {
                m_migrationList.ForEach(MigrateSEChannels);
            }
            else if (m_removalList != null)
            {
                m_removalList.ForEach(sp => sp.ClearSEData());
            }
            else if (m_seq != null)
            {
                while (m_seq.IntensityDataState != IntensityDataStateEnum.Good)
                {
                    if (m_seq.IntensityDataState == IntensityDataStateEnum.Bad)
                    {
                        throw new Exception("The intensities could not be calculated.");
                    }
                    Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Each Sequence Editor event becomes an effect of its channel's colour (solid, shimmer or
        /// twinkle) over the same time and intensities. A prop's effects light the whole prop, so
        /// channels of one colour share a track and each colour gets its own.
        /// </summary>
        private static void MigrateSEChannels(SequencePropPE seqProp)
        {
            var tracks = new Dictionary<Color, SeqEventCollectionPE>();
            foreach (SeqEventCollectionSE row in seqProp.SERows)
            {
                Color color = Color.FromArgb(row.LORchannel.ColorRed, row.LORchannel.ColorGreen, row.LORchannel.ColorBlue);
                SeqEventCollectionPE track;
                if (row.EventCount > 0 && !tracks.TryGetValue(color, out track))
                {
                    track = tracks.Count < seqProp.EventTrackCount ? seqProp.GetEventTrackPE(tracks.Count) : seqProp.AddEventTrack();
                    tracks.Add(color, track);
                }
                string hex = EffectBaseClass.ColorToHex(color);
                for (int i = 0; i < row.EventCount; i++)
                {
                    string effect;
                    switch (row.LORchannel.EffectEvent(i).EffectType)
                    {
                        case BelmeVan.enumEffectType.EFFECT_TYPE_SHIMMER:
                            effect = "Shimmer";
                            break;
                        case BelmeVan.enumEffectType.EFFECT_TYPE_TWINKLE:
                            effect = "Twinkle";
                            break;
                        default:
                            effect = "Solid";
                            break;
                    }
                    int startCs, endCs, startIntensity, endIntensity;
                    string unused;
                    row.GetEvent(i, out startCs, out endCs, out startIntensity, out endIntensity, out unused);
                    tracks[color].Add(startCs, endCs, startIntensity, endIntensity, effect + ",C1=" + hex);
                }
            }
        }
    }
}
