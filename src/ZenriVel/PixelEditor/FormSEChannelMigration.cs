/*
 * Lets the user pick which props of a sequence to migrate. SetSequence lists the SequencePropPE
 * items that have SE data, all unticked, and disables the button when none qualify. After the
 * dialog closes, GetCheckedSeqProps returns the ticked ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Lists the props that have Sequence Editor channel data; the user ticks the ones to migrate
    /// into Pixel Editor effects.
    /// </summary>
    public partial class FormSEChannelMigration : Form
    {
        public FormSEChannelMigration()
        {
            InitializeComponent();
        }

        public void SetSequence(SequenceClass seq)
        {
            // Clearing lets SetSequence be called again without duplicating entries.
            checkedListBoxProps.Items.Clear();
            // OfType skips prop entries of any other type.
            foreach (SequencePropPE seqProp in seq.SeqPropList.OfType<SequencePropPE>().Where(sp => sp.HasSEData))
            {
                checkedListBoxProps.Items.Add(seqProp, false);
            }
            buttonOK.Enabled = checkedListBoxProps.Items.Count > 0;
        }

        public List<SequencePropPE> GetCheckedSeqProps()
        {
            // Returns the props in list order, or an empty list when none are ticked.
            return checkedListBoxProps.CheckedItems.Cast<SequencePropPE>().ToList();
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedListBoxProps.Items.Count; i++)
            {
                checkedListBoxProps.SetItemChecked(i, true);
            }
        }
    }
}
