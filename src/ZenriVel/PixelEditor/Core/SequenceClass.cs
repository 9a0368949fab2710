using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using BelmeVan;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>
    /// A sequence file (.lms musical, .las animation) of the suite's sequence library, with the
    /// Pixel Editor's own data in the .lpe file beside it: the preview, the props' event tracks,
    /// the prop views and the playback settings.
    /// </summary>
    public partial class SequenceClass : IDisposable
    {
        /// <summary>Full intensity of an event (percent).</summary>
        public const int MaxIntensity = 100;

        private const string PERootName = "PixelEditorSequence";

        private string m_path;
        private ISequence m_suite;
        private string m_previewName = string.Empty;
        private PreviewClass m_preview;
        private List<SequencePropBase> m_props = new List<SequencePropBase>();
        private readonly PropViewCollection m_views = new PropViewCollection();
        private float m_brightness = 1.0f;
        private bool m_unsaved;
        private bool m_timingMarksLocked;
        private bool m_dragEventsWithTimings;
        private readonly SynchronizationContext m_creatorContext = SynchronizationContext.Current;

        /// <summary>A sequence of the file (null or "" for a new one, see Create); Load reads it.</summary>
        public SequenceClass(string lorFullPath)
        {
            m_path = lorFullPath ?? string.Empty;
        }

        public event EventHandler UnsavedStatusChanged;

        public bool IsLoaded { get; private set; }

        /// <summary>Full path of the sequence file; "" until a new sequence is saved.</summary>
        public string LORFilename
        {
            get { return m_path; }
        }

        /// <summary>The Pixel Editor data file beside the sequence ("" for a never-saved one).</summary>
        public string PEXmlFilename
        {
            get { return m_path.Length == 0 ? string.Empty : Path.ChangeExtension(m_path, "lpe"); }
        }

        /// <summary>The previous .lpe, kept by SavePEFile before it overwrites it.</summary>
        public string PEBackupFilename
        {
            get { return m_path.Length == 0 ? string.Empty : PEXmlFilename + ".bak"; }
        }

        public bool PEFileExists()
        {
            return m_path.Length > 0 && File.Exists(PEXmlFilename);
        }

        public bool PEBackupExists()
        {
            return m_path.Length > 0 && File.Exists(PEBackupFilename);
        }

        public bool UnsavedChanges
        {
            get { return m_unsaved; }
            private set
            {
                if (m_unsaved != value)
                {
                    m_unsaved = value;
                    var handler = UnsavedStatusChanged;
                    if (handler == null)
                    {
                        return;
                    }
                    // Edits from a worker (the migration wait window) report on the thread that made the sequence.
                    if (m_creatorContext != null && SynchronizationContext.Current != m_creatorContext)
                    {
                        m_creatorContext.Post(o => handler(this, EventArgs.Empty), null);
                    }
                    else
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
        }

        internal void MarkUnsaved()
        {
            if (IsLoaded)
            {
                UnsavedChanges = true;
            }
        }

        public PreviewClass Preview
        {
            get { return m_preview; }
        }

        public bool HasPreview
        {
            get { return m_preview != null; }
        }

        public int TotalCentiseconds
        {
            get { return m_suite == null ? 0 : m_suite.LengthCentiseconds; }
        }

        /// <summary>The length in timer ticks.</summary>
        public int TotalTicks
        {
            get { return TotalCentiseconds / EffectBaseClass.TimerCSec; }
        }

        public string MusicFilename
        {
            get { return m_suite == null ? string.Empty : m_suite.MediaFilename ?? string.Empty; }
        }

        public bool HasMusicFile
        {
            get { return MusicFilename.Length > 0 && File.Exists(MusicFilename); }
        }

        /// <summary>Brightness of the preview's background during playback, 0.1 to 1.0.</summary>
        public float PlaybackBrightness
        {
            get { return m_brightness; }
            set
            {
                if (m_brightness != value)
                {
                    m_brightness = value;
                    MarkUnsaved();
                }
            }
        }

        public PropViewCollection PropViews
        {
            get { return m_views; }
        }

        /// <summary>Every prop and group of the preview, hidden ones included.</summary>
        public IEnumerable<SequencePropBase> SeqPropList
        {
            get { return m_props; }
        }

        internal SequencePropBase FindSeqProp(IPropOrGroup propOrGroup)
        {
            return m_props.FirstOrDefault(sp => sp.PropOrGroup == propOrGroup);
        }

        /// <summary>The distinct effect strings used on the prop (its thumbnail palette).</summary>
        public IEnumerable<string> GetEffectsRelatedToProp(IPropOrGroup prop)
        {
            var sp = FindSeqProp(prop) as SequencePropPE;
            if (sp == null)
            {
                return Enumerable.Empty<string>();
            }
            return Enumerable.Range(0, sp.EventTrackCount).SelectMany(i => sp.GetEventTrackPE(i).Events)
                .Select(ev => ev.Effect).Where(e => e.Length > 0).Distinct().ToList();
        }

        /// <summary>Every distinct effect string used in the sequence.</summary>
        public IEnumerable<string> EffectStrings()
        {
            return m_props.SelectMany(sp => GetEffectsRelatedToProp(sp.PropOrGroup)).Distinct().ToList();
        }

        /// <summary>Assigns the preview by name; its props get fresh rows, the others keep theirs.</summary>
        public void SetPreview(string previewName)
        {
            m_previewName = previewName ?? string.Empty;
            AttachPreview();
            if (IsLoaded)
            {
                BuildProps(new XElement(PERootName, m_props.Select(PropToXml)));
                UnsavedChanges = true;
            }
        }

        /// <summary>Builds a new sequence in memory; it is unsaved until Save(path).</summary>
        public void Create(string previewName, int lengthCSec, string author, int fixedTimingCSec, bool createFreeformTimingGrid, string mediaFile)
        {
            m_suite = CreateSuiteSequence();
            m_suite.LengthCentiseconds = lengthCSec;
            m_suite.Author = author ?? string.Empty;
            m_suite.MediaFilename = mediaFile ?? string.Empty;
            if (fixedTimingCSec > 0)
            {
                m_suite.AddTimingGrid("Fixed Grid: " + (fixedTimingCSec / 100.0).ToString("0.00", CultureInfo.InvariantCulture),
                    enumTimingGridType.TIMING_GRID_FIXED, fixedTimingCSec);
            }
            if (createFreeformTimingGrid)
            {
                m_suite.AddTimingGrid("Freeform", enumTimingGridType.TIMING_GRID_FREEFORM, 0);
            }
            m_previewName = previewName ?? string.Empty;
            AttachPreview();
            BuildProps(null);
            IsLoaded = true;
            UnsavedChanges = true;
        }

        /// <summary>
        /// Reads the sequence file and its .lpe. On any failure IsLoaded stays false (the caller
        /// may restore the .lpe from its backup and load again).
        /// </summary>
        public bool Load()
        {
            IsLoaded = false;
            try
            {
                var suite = CreateSuiteSequence();
                suite.Open(m_path);
                XElement root = XDocument.Load(PEXmlFilename).Root;
                if (root == null || root.Name != PERootName)
                {
                    throw new InvalidDataException(PEXmlFilename + " is not a Pixel Editor file");
                }
                m_suite = suite;
                m_previewName = (string)root.Attribute("preview") ?? string.Empty;
                AttachPreview();
                m_brightness = (float?)root.Attribute("playbackBrightness") ?? 1.0f;
                m_timingMarksLocked = (bool?)root.Attribute("timingMarksLocked") ?? false;
                DragEventsWithTimings = (bool?)root.Attribute("dragEventsWithTimings") ?? false;
                BuildProps(root);
                m_views.FromXml(root.Element("PropViews"));
                IsLoaded = true;
                UnsavedChanges = false;
            }
            catch (Exception)
            {
                IsLoaded = false;
            }
            return IsLoaded;
        }

        /// <summary>Writes the sequence file and its .lpe; "" saves to the current file.</summary>
        public void Save(string fullPath)
        {
            if (!string.IsNullOrEmpty(fullPath))
            {
                m_path = fullPath;
            }
            m_suite.Save(m_path);
            SavePEFile(string.Empty);
            UnsavedChanges = false;
        }

        /// <summary>Writes a copy (sequence file and .lpe) under another name; this sequence keeps its file.</summary>
        public void SaveCopy(string fullPath)
        {
            m_suite.Save(fullPath);
            SavePEFile(Path.ChangeExtension(fullPath, "lpe"));
        }

        /// <summary>
        /// Writes the Pixel Editor data ("" = PEXmlFilename, whose previous version becomes the backup).
        /// </summary>
        public void SavePEFile(string path)
        {
            string target = string.IsNullOrEmpty(path) ? PEXmlFilename : path;
            var root = new XElement(PERootName,
                new XAttribute("preview", m_previewName),
                new XAttribute("playbackBrightness", m_brightness),
                new XAttribute("timingMarksLocked", m_timingMarksLocked),
                new XAttribute("dragEventsWithTimings", DragEventsWithTimings),
                m_props.Select(PropToXml),
                m_views.ToXml());
            if (target == PEXmlFilename && File.Exists(target))
            {
                File.Copy(target, PEBackupFilename, true);
            }
            new XDocument(root).Save(target);
        }

        /// <summary>Copies the sequence file as it is on disk beside it; returns the copy's path.</summary>
        public string SaveSEBackup()
        {
            string backup = Path.Combine(Path.GetDirectoryName(m_path),
                Path.GetFileNameWithoutExtension(m_path) + "_backup_" + DateTime.Now.ToString("yyyyMMdd_HHmmss", CultureInfo.InvariantCulture) + Path.GetExtension(m_path));
            File.Copy(m_path, backup);
            return backup;
        }

        public void Dispose()
        {
            CancelCalculations();
            if (m_preview != null)
            {
                m_preview.PropsChanged -= Preview_PropsChanged;
            }
            m_props = new List<SequencePropBase>();
            m_suite = null;
            IsLoaded = false;
        }

        /// <summary>Finds the preview by name and follows changes of its props.</summary>
        private void AttachPreview()
        {
            if (m_preview != null)
            {
                m_preview.PropsChanged -= Preview_PropsChanged;
            }
            m_preview = SharedObjects.previews.FindByName(m_previewName);
            if (m_preview != null)
            {
                m_preview.PropsChanged += Preview_PropsChanged;
            }
        }

        /// <summary>Props added, changed or deleted in the preview get rows; the others keep their events.</summary>
        private void Preview_PropsChanged(object sender, EventArgs e)
        {
            if (IsLoaded)
            {
                BuildProps(new XElement(PERootName, m_props.Select(PropToXml)));
            }
        }

        private static ISequence CreateSuiteSequence()
        {
            Type type = Program.GetTypeFromProgID("LORSequence.Sequence");
            if (type == null)
            {
                throw new InvalidOperationException("The suite's sequence library is not installed");
            }
            return (ISequence)Activator.CreateInstance(type);
        }

        private static XElement PropToXml(SequencePropBase sp)
        {
            var pe = sp as SequencePropPE;
            return new XElement("Prop", new XAttribute("id", sp.ViewId), new XAttribute("rank", sp.Rank),
                pe == null ? null : Enumerable.Range(0, pe.EventTrackCount).Select(i => pe.GetEventTrackPE(i).ToXml()));
        }

        /// <summary>
        /// One row set per prop and group of the preview, with the events and ranks stored for its
        /// ViewId, and the Sequence Editor channels wired to its nodes.
        /// </summary>
        private void BuildProps(XElement stored)
        {
            var byId = new Dictionary<string, XElement>();
            if (stored != null)
            {
                foreach (XElement p in stored.Elements("Prop"))
                {
                    byId[(string)p.Attribute("id")] = p;
                }
            }
            var props = new List<SequencePropBase>();
            if (m_preview != null)
            {
                var all = m_preview.props.ObjectList().Cast<IPropOrGroup>().Concat(m_preview.propGroups.ObjectList());
                foreach (IPropOrGroup item in all)
                {
                    XElement data;
                    var sp = new SequencePropPE(this, item, 1);
                    if (byId.TryGetValue(sp.ViewId, out data))
                    {
                        var tracks = data.Elements("Track").ToList();
                        if (tracks.Count > 1)
                        {
                            sp = new SequencePropPE(this, item, tracks.Count);
                        }
                        for (int i = 0; i < tracks.Count; i++)
                        {
                            sp.GetEventTrackPE(i).FromXml(tracks[i]);
                        }
                        sp.Rank = (int)data.Attribute("rank");
                    }
                    else
                    {
                        sp.Rank = props.Count + 1;
                    }
                    AddSERows(sp);
                    props.Add(sp);
                }
            }
            m_props = props;
            // Undo steps hold the rows they changed, which are gone now.
            ClearUndo();
        }

        private void AddSERows(SequencePropPE sp)
        {
            var prop = sp.PropOrGroup as PropClass;
            if (prop == null || m_suite == null)
            {
                return;
            }
            var addresses = prop.NodeList.SelectMany(n => n.Channels).ToList();
            for (int i = 0; i < m_suite.ChannelCount; i++)
            {
                IChannel channel = m_suite.Channel(i);
                var data = (IChannelData)channel;
                if (addresses.Any(a => (int)a.devtype == data.DeviceType && a.netnum == data.Network && a.unitnum == data.Unit && a.circuit == data.Circuit))
                {
                    sp.SERowList.Add(new SeqEventCollectionSE(channel));
                }
            }
        }
    }
}
