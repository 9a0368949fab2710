namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Lists the props that have Sequence Editor channel data; the user ticks the ones whose channel
    /// data is removed from the sequence.
    /// </summary>
    public class FormSEChannelDelete : FormSEChannelMigration
    {
        public FormSEChannelDelete()
        {
            Text = "Remove Channel Data From Sequence Editor";
            labelPrompt.Text = "Remove the Sequence Editor channel data of these props (a backup of the sequence is saved first):";
            buttonOK.Text = "Remove";
        }
    }
}
