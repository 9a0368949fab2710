/*
 * Lets the user build one effect for a chosen prop and plays it live in an OpenGL preview.
 * LoadPreviews and LoadEffect fill the combos and call ShowEffect, which builds one input per
 * effect setting plus colour swatches; every edit goes through ParmChanged or ShowColors to
 * Replay, which reloads the effect string into m_Mix and resets the frame count. DoTick advances
 * m_Mix under the same lock Replay uses and posts a repaint, and the Paint handler draws m_Mix on
 * the chosen prop. m_Filling guards the change handlers that check it while code itself fills
 * controls. ToXml and FromXml keep favourites and the last preview, prop and effect, which
 * FormClosing captures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using OpenTK.Graphics.OpenGL;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;
using ZenriVel.PixelEditor.Effects;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Picks an effect, its settings and colours for a prop of a preview and plays it while the
    /// dialog is open. It keeps the favourites (name -> effect string) and the last preview, prop
    /// and effect in the shared settings file.
    /// </summary>
    public partial class FormEffectGenerator : Form, ISharedCollection
    {
        /// <summary>The preview length (5 s) when no effect length is given.</summary>
        const long DefaultTicks = 5000 / EffectBaseClass.TimerMilliseconds;

        /// <summary>
        /// Replay and DoTick both lock this object, so a tick never runs while the effect string is
        /// being reloaded into the mix.
        /// </summary>
        readonly rgbEffectsMixClass m_Mix = new rgbEffectsMixClass(null);
        /// <summary>
        /// The constructor's LoadEffect call sets this before any handler or LoadPreviews reads it,
        /// so it is never null afterwards.
        /// </summary>
        EffectBaseClass m_Effect;
        /// <summary>
        /// LoadEffect keeps this above zero; DoTick loops the preview after this many frames.
        /// </summary>
        long m_Ticks = DefaultTicks;
        /// <summary>
        /// Frames played since the last restart; Replay and the loop in DoTick set it back to 0.
        /// </summary>
        int m_Frame;
        /// <summary>
        /// True while code fills controls, so the handlers that check it ignore the resulting
        /// selection and value changes.
        /// </summary>
        bool m_Filling;
        /// <summary>
        /// Set by the Load handler; Resize and Paint do nothing until the GL context has been set
        /// up.
        /// </summary>
        bool m_GlLoaded;
        /// <summary>
        /// Kept sorted so FillFavorites lists the names in key order.
        /// </summary>
        readonly SortedDictionary<string, string> m_Favorites = new SortedDictionary<string, string>();
        /// <summary>
        /// These three are empty until FromXml or FormClosing sets them, and empty means nothing to
        /// restore.
        /// </summary>
        string m_LastPreview = string.Empty;
        string m_LastProp = string.Empty;
        string m_LastEffect = string.Empty;

        public FormEffectGenerator()
        {
            InitializeComponent();
            // Gives m_Effect a value at once; with m_LastEffect still empty, a null parse falls
            // back to a Solid effect.
            LoadEffect(string.Empty, DefaultTicks);
        }

        #region Used by the main window and the sequence tab

        public void LoadPreviews(string[] previewNames)
        {
            // Clearing and refilling the combos would otherwise fire their handlers and replace
            // the effect.
            m_Filling = true;
            comboBoxEffect.Items.Clear();
            comboBoxEffect.Items.AddRange(rgbEffectsClass.EffectNames.ToArray());
            // Reselects the current effect while m_Filling is set, so no fresh effect is created.
            comboBoxEffect.SelectedItem = m_Effect.Name;
            comboBoxPalette.Items.Clear();
            comboBoxPalette.Items.AddRange(SharedObjects.palettes.NameList().ToArray());
            comboBoxPreview.Items.Clear();
            comboBoxPreview.Items.AddRange(previewNames);
            // Cleared before selecting a preview so comboBoxPreview_SelectedIndexChanged runs and
            // fills the prop list.
            m_Filling = false;
            int idx = Array.IndexOf(previewNames, m_LastPreview);
            // With previews {"A","B"}: last "B" gives index 1, an unknown last preview gives 0,
            // and an empty array gives -1.
            comboBoxPreview.SelectedIndex = idx >= 0 ? idx : previewNames.Length > 0 ? 0 : -1;
            // Setting -1 may not raise the change event, so props left from an earlier preview are
            // cleared here.
            if (comboBoxPreview.SelectedIndex < 0) comboBoxProp.Items.Clear();
        }

        public bool ShowCancel
        {
            set { buttonCancel.Visible = value; }
        }

        /// <summary>Selects the prop or group of that name in the current preview.</summary>
        public string PropName
        {
            set
            {
                // No break: if several items share the name the last one is selected; no match
                // leaves the selection as it was.
                foreach (IPropOrGroup p in comboBoxProp.Items)
                {
                    if (p.Name == value) comboBoxProp.SelectedItem = p;
                }
            }
        }

        /// <summary>The prop or group chosen.</summary>
        public IPropOrGroup PropOrGroup
        {
            // Null when no prop or group is selected.
            get { return comboBoxProp.SelectedItem as IPropOrGroup; }
        }

        /// <summary>Shows the effect, which plays over <paramref name="ticks"/> ticks; an empty one shows the last effect used.</summary>
        public void LoadEffect(string effectString, long ticks)
        {
            // A length of zero or less uses the default length.
            m_Ticks = ticks > 0 ? ticks : DefaultTicks;
            EffectBaseClass effect = rgbEffectsClass.ParseEffect(string.IsNullOrEmpty(effectString) ? m_LastEffect : effectString);
            // A string that parses to null is replaced by a Solid effect, so ShowEffect always
            // gets an effect.
            ShowEffect(effect ?? rgbEffectsClass.CreateEffect("Solid"));
        }

        public string GetEffectString()
        {
            return m_Effect.ToString();
        }

        /// <summary>The name of the favourite holding exactly this effect string, or empty.</summary>
        public string GetFavName(string effectString)
        {
            // Exact string comparison; if several favourites hold the same string, the first in
            // name order wins.
            foreach (KeyValuePair<string, string> fav in m_Favorites)
            {
                if (fav.Value == effectString) return fav.Key;
            }
            return string.Empty;
        }

        /// <summary>Called by the main timer while the dialog is visible: plays the next frame (-1), looping over the effect length.</summary>
        public void DoTick(int tick)
        {
            lock (m_Mix)
            {
                // Only the -1 tick loops: with m_Ticks 100, frames 0 to 99 play and the call that
                // finds m_Frame at 100 restarts the mix at frame 0. A tick of 0 or more goes
                // straight to the mix with no loop check.
                if (tick < 0 && m_Frame >= m_Ticks)
                {
                    m_Mix.Restart();
                    m_Frame = 0;
                }
                m_Mix.DoTick(tick);
                m_Frame++;
            }
            // BeginInvoke needs a window handle, and it posts the repaint to the control's own
            // thread rather than drawing here.
            if (glControlPreview.IsHandleCreated)
            {
                glControlPreview.BeginInvoke((MethodInvoker)glControlPreview.Invalidate);
            }
        }

        #endregion

        #region ISharedCollection

        public string XmlName
        {
            get { return "EffectGenerator"; }
        }

        public XElement ToXml()
        {
            // FromXml reads back these three attributes and the Favorite children, which come out
            // in name order.
            return new XElement(XmlName,
                new XAttribute("Preview", m_LastPreview),
                new XAttribute("Prop", m_LastProp),
                new XAttribute("Effect", m_LastEffect),
                m_Favorites.Select(f => new XElement("Favorite", new XAttribute("Name", f.Key), new XAttribute("Effect", f.Value))));
        }

        public void FromXml(XElement element)
        {
            // A null element resets the favourites and all three last values to empty.
            m_Favorites.Clear();
            // A missing attribute casts to null, which becomes empty.
            m_LastPreview = element == null ? string.Empty : (string)element.Attribute("Preview") ?? string.Empty;
            m_LastProp = element == null ? string.Empty : (string)element.Attribute("Prop") ?? string.Empty;
            m_LastEffect = element == null ? string.Empty : (string)element.Attribute("Effect") ?? string.Empty;
            if (element != null)
            {
                foreach (XElement fav in element.Elements("Favorite"))
                {
                    // A repeated name keeps the later effect; a favourite without a Name is stored
                    // under the empty key.
                    m_Favorites[(string)fav.Attribute("Name") ?? string.Empty] = (string)fav.Attribute("Effect") ?? string.Empty;
                }
            }
            // Refills the favourites with none selected, then shows the restored last effect over
            // the current length.
            FillFavorites(null);
            LoadEffect(string.Empty, m_Ticks);
        }

        #endregion

        /// <summary>Makes the effect the edited one: its controls, colours and the playing mix.</summary>
        void ShowEffect(EffectBaseClass effect)
        {
            m_Effect = effect;
            m_Filling = true;
            // An effect name not in the list is added so it can be shown as selected; m_Filling
            // keeps comboBoxEffect_SelectedIndexChanged from replacing the effect and calling back
            // into ShowEffect.
            if (!comboBoxEffect.Items.Contains(effect.Name)) comboBoxEffect.Items.Add(effect.Name);
            comboBoxEffect.SelectedItem = effect.Name;
            // Layout is suspended while every row and control is rebuilt from scratch.
            tableLayoutPanelParms.SuspendLayout();
            tableLayoutPanelParms.Controls.Clear();
            tableLayoutPanelParms.RowStyles.Clear();
            EffectParm[] parms = effect.Parms;
            // one auto-sized row per setting, and a last row that takes the rest
            tableLayoutPanelParms.RowCount = parms.Length + 1;
            for (int i = 0; i < parms.Length; i++) tableLayoutPanelParms.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelParms.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            for (int i = 0; i < parms.Length; i++)
            {
                Label label = new Label();
                label.Text = parms[i].Name + ":";
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                Control input;
                // A setting with choices gets a drop-down whose selected index is its value; any
                // other gets a number box bounded by Min and Max.
                if (parms[i].Choices != null && parms[i].Choices.Length > 0)
                {
                    ComboBox combo = new ComboBox();
                    combo.DropDownStyle = ComboBoxStyle.DropDownList;
                    combo.Items.AddRange(parms[i].Choices);
                    combo.SelectedIndex = effect.GetValue(i);
                    // The handler finds the setting through the control's Tag, set below.
                    combo.SelectedIndexChanged += (s, e) => ParmChanged((Control)s, ((ComboBox)s).SelectedIndex);
                    input = combo;
                }
                else
                {
                    NumericUpDown num = new NumericUpDown();
                    num.Minimum = parms[i].Min;
                    num.Maximum = parms[i].Max;
                    num.Value = effect.GetValue(i);
                    num.ValueChanged += (s, e) => ParmChanged((Control)s, (int)((NumericUpDown)s).Value);
                    input = num;
                }
                // The setting index that ParmChanged passes to SetValue.
                input.Tag = i;
                tableLayoutPanelParms.Controls.Add(label, 0, i);
                tableLayoutPanelParms.Controls.Add(input, 1, i);
            }
            tableLayoutPanelParms.ResumeLayout();
            // Cleared before ShowColors, which ends in Replay so the new effect starts playing.
            m_Filling = false;
            ShowColors();
        }

        void ParmChanged(Control input, int value)
        {
            // While ShowEffect sets the initial values, each control would otherwise write its
            // value back and replay.
            if (m_Filling) return;
            m_Effect.SetValue((int)input.Tag, value);
            Replay();
        }

        void ShowColors()
        {
            flowLayoutPanelColors.Controls.Clear();
            // Each swatch's Tag is its colour index, read by swatch_Click.
            for (int i = 0; i < m_Effect.Colors.Count; i++)
            {
                Button swatch = new Button();
                swatch.Size = new Size(24, 24);
                swatch.FlatStyle = FlatStyle.Flat;
                swatch.BackColor = m_Effect.Colors[i];
                swatch.Tag = i;
                swatch.Click += swatch_Click;
                flowLayoutPanelColors.Controls.Add(swatch);
            }
            // Add stays off once MaxColors is reached and Remove while only one colour is left;
            // with MaxColors 3 and three colours, only Remove is enabled.
            buttonAddColor.Enabled = m_Effect.Colors.Count < m_Effect.MaxColors;
            buttonRemoveColor.Enabled = m_Effect.Colors.Count > 1;
            Replay();
        }

        /// <summary>Plays the edited effect from its start.</summary>
        void Replay()
        {
            lock (m_Mix)
            {
                // The mix is reloaded from the effect string together with m_Ticks, and m_Frame
                // restarts so DoTick's loop counts from the new start.
                m_Mix.String2Parms(m_Effect.ToString(), 0, m_Ticks);
                m_Frame = 0;
            }
            // Replay is reached from the form's own handlers, so the control is invalidated
            // directly.
            glControlPreview.Invalidate();
        }

        void FillFavorites(string selected)
        {
            m_Filling = true;
            comboBoxFavorites.Items.Clear();
            comboBoxFavorites.Items.AddRange(m_Favorites.Keys.ToArray());
            // A null or unknown name leaves nothing selected; m_Filling stops the selection from
            // loading that favourite.
            comboBoxFavorites.SelectedItem = selected;
            m_Filling = false;
        }

        #region Events

        private void comboBoxPreview_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Filling) return;
            // A null or unknown preview name leaves the prop list empty.
            PreviewClass preview = SharedObjects.previews.FindByName(comboBoxPreview.SelectedItem as string);
            comboBoxProp.Items.Clear();
            if (preview == null) return;
            // Props come first, then groups; both are listed as IPropOrGroup.
            comboBoxProp.Items.AddRange(preview.props.ObjectList().ToArray());
            comboBoxProp.Items.AddRange(preview.propGroups.ObjectList().ToArray());
            // Restores the last prop by name, otherwise takes the first item.
            PropName = m_LastProp;
            if (comboBoxProp.SelectedIndex < 0 && comboBoxProp.Items.Count > 0) comboBoxProp.SelectedIndex = 0;
        }

        private void comboBoxProp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null PropOrGroup makes the Paint handler draw only the cleared background.
            m_Mix.PropOrGroup = PropOrGroup;
            Replay();
        }

        private void comboBoxEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Filling) return;
            // The new effect of the chosen type takes the current colours; an unknown name keeps
            // the current effect.
            EffectBaseClass effect = rgbEffectsClass.CreateEffect(comboBoxEffect.SelectedItem as string);
            if (effect == null) return;
            effect.SetColors(m_Effect.Colors);
            ShowEffect(effect);
        }

        private void comboBoxFavorites_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name = comboBoxFavorites.SelectedItem as string;
            if (m_Filling || name == null) return;
            // The name comes from the combo filled from m_Favorites' keys; a string that parses to
            // null keeps the current effect.
            EffectBaseClass effect = rgbEffectsClass.ParseEffect(m_Favorites[name]);
            if (effect != null) ShowEffect(effect);
        }

        private void buttonSaveFavorite_Click(object sender, EventArgs e)
        {
            string name;
            // The name is trimmed and an empty one ignored; an existing name is overwritten with
            // the current effect string.
            if (InputBox.ShowDialog("Save Favorite", "Favorite name:", out name) != DialogResult.OK) return;
            name = (name ?? string.Empty).Trim();
            if (name.Length == 0) return;
            m_Favorites[name] = GetEffectString();
            // The saved name is selected while m_Filling is set, so it is not parsed and reloaded.
            FillFavorites(name);
        }

        private void buttonDeleteFavorite_Click(object sender, EventArgs e)
        {
            string name = comboBoxFavorites.SelectedItem as string;
            if (name == null) return;
            // Removing a missing name changes nothing.
            m_Favorites.Remove(name);
            FillFavorites(null);
        }

        private void swatch_Click(object sender, EventArgs e)
        {
            int idx = (int)((Control)sender).Tag;
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = m_Effect.Colors[idx];
                dlg.FullOpen = true;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                // The colours are changed on a copy and handed back through SetColors rather than
                // edited in place.
                List<Color> colors = new List<Color>(m_Effect.Colors);
                colors[idx] = dlg.Color;
                m_Effect.SetColors(colors);
            }
            ShowColors();
        }

        private void buttonAddColor_Click(object sender, EventArgs e)
        {
            List<Color> colors = new List<Color>(m_Effect.Colors);
            // New colours start white.
            colors.Add(Color.White);
            m_Effect.SetColors(colors);
            ShowColors();
        }

        private void buttonRemoveColor_Click(object sender, EventArgs e)
        {
            List<Color> colors = new List<Color>(m_Effect.Colors);
            colors.RemoveAt(colors.Count - 1);
            m_Effect.SetColors(colors);
            ShowColors();
        }

        private void comboBoxPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Filling) return;
            PaletteClass palette = SharedObjects.palettes.FindByName(comboBoxPalette.SelectedItem as string);
            // An empty palette is ignored so the effect keeps its colours.
            if (palette == null || palette.Colors.Count == 0) return;
            m_Effect.SetColors(palette.Colors);
            ShowColors();
        }

        private void buttonSavePalette_Click(object sender, EventArgs e)
        {
            string name;
            if (InputBox.ShowDialog("Save Palette", "Palette name:", out name) != DialogResult.OK) return;
            name = (name ?? string.Empty).Trim();
            if (name.Length == 0) return;
            // An existing palette of that name gets the current colours; a new one is added both
            // to the shared list and to the combo.
            PaletteClass palette = SharedObjects.palettes.FindByName(name);
            if (palette == null)
            {
                palette = new PaletteClass();
                palette.Name = name;
                SharedObjects.palettes.Add(palette);
                comboBoxPalette.Items.Add(name);
            }
            // A new list, so later colour edits on the effect leave the saved palette unchanged.
            palette.Colors = new List<Color>(m_Effect.Colors);
            // Selects the saved palette without applying it back to the effect.
            m_Filling = true;
            comboBoxPalette.SelectedItem = name;
            m_Filling = false;
        }

        private void FormEffectGenerator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no preview selected the previous name is kept; the prop is kept the same way,
            // while the effect is always stored.
            m_LastPreview = comboBoxPreview.SelectedItem as string ?? m_LastPreview;
            if (PropOrGroup != null) m_LastProp = PropOrGroup.Name;
            m_LastEffect = GetEffectString();
        }

        private void glControlPreview_Load(object sender, EventArgs e)
        {
            // The context must be current before the clear colour and viewport are set.
            glControlPreview.MakeCurrent();
            GL.ClearColor(Color.Black);
            OpenGLUtils.SetupViewport(glControlPreview);
            m_GlLoaded = true;
        }

        private void glControlPreview_Resize(object sender, EventArgs e)
        {
            if (!m_GlLoaded) return;
            OpenGLUtils.SetupViewport(glControlPreview);
            glControlPreview.Invalidate();
        }

        /// <summary>Draws the playing effect on the chosen prop, as the main window's right view does.</summary>
        private void glControlPreview_Paint(object sender, PaintEventArgs e)
        {
            if (!m_GlLoaded) return;
            try
            {
                // If the context cannot be made current, this frame is skipped.
                glControlPreview.MakeCurrent();
            }
            catch (Exception)
            {
                return;
            }
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();
            // Nothing is drawn until a prop or group has been given to the mix.
            if (m_Mix.PropOrGroup != null)
            {
                RectangleF rect = SharedOutput.SetScaleForEffectPlayback(m_Mix.PropOrGroup, glControlPreview.Size);
                SharedOutput.PaintMix(m_Mix, MixChannel.CustomColor1, rect, CommClient.Enabled);
            }
            glControlPreview.SwapBuffers();
        }

        #endregion
    }
}
