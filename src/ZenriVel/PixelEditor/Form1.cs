using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Effects;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using ZenriVel.PixelEditor.Core;
using System.Xml.Linq;
using System.Timers;
using System.Management;

namespace ZenriVel.PixelEditor
{
    /// <summary>
    /// Main form for the pixel editor
    /// </summary>
    public partial class Form1 : FormBase
    {
        // adding an asterisk (*) and a space creates the literal 3 character sequence " *"
        // this will be used as a suffix on tab names to show unsaved status
        private const string UnsavedSuffix = " *";

        /// <summary>
        /// Created in Form1_Load and stopped in Form1_FormClosing; Dispose also releases it.
        /// </summary>
        private MultimediaTimer dispatchTimer = null;
        private MRUFileCollection mruFiles = new MRUFileCollection();
        // flags to wait for the gl control loaded event to be signalled
        private bool[] GL_loaded = new bool[2] {false, false};
        private FormEffectGenerator effectDialog = null;
        // set to false if we can't find the settins xml file
        private bool settingsExists = true;

        // license/app info
        private BelreRa.enumFeatureLevel LORFeatureLevel = BelreRa.enumFeatureLevel.fl_Unknown;
        private string LORFeatureLevelName;
        private string LORLicenseHolder;
        private string LORAppVersion;
        private bool LORSupportIntensityFiles;

        private string helpFileName = null;
        private string SaveAsSuffix = null;
        private bool openglVersionChecked = false;
        private FormPreviewPlay playbackForm = new FormPreviewPlay();
        private string openglVersionString = string.Empty;

        /// <summary>
        /// Reentry flag for the timer callback: 0 means free, 1 means a tick is running. It is only
        /// touched through Interlocked.
        /// </summary>
        private int m_usingTimer = 0;
        /// <summary>
        /// Number of timer periods since the last tick that did work. It is handed to DoTick as the
        /// step size.
        /// </summary>
        private int m_TickIncrement = 0;
        /// <summary>
        /// Effect name found by the last mouse-down on glControl1. The context-menu Copy command
        /// reads it later, after the menu opens.
        /// </summary>
        private string m_LastEffect = string.Empty;

        /// <summary>
        /// Control of the selected tab, or null when no tab is open. The timer thread, the paint
        /// handlers and the menu handlers all read it, so it is set to null before a tab is
        /// removed.
        /// </summary>
        private PE_SequenceTab_Control CurrentSeqTabCtl = null;
        /// <summary>
        /// Counts only for this session and is never decremented, so a closed animation's name is
        /// not reused.
        /// </summary>
        private int newAnimationCount = 0;

        public Form1()
        {
            InitializeComponent();
            // CommClient starts in whatever Checked state the designer gave the Control Lights
            // item.
            CommClient.AppIdentity = "Pixel Editor";
            CommClient.Enabled = controlLightstToolStripMenuItem.Checked;
            CommClient.ConnectionFailure += new EventHandler(CommClient_ConnectionFailure);

            EnableMenuItems();

            // clear OpenGL loaded flags in both render windows
            for (int c = 0; c < GL_loaded.Length; c++)
            {
                GL_loaded[c] = false;
            }

            helpFileName = Path.Combine(Application.StartupPath, "LORHelp.chm");
        }

        /// <summary>
        /// Gets app version x.xx string from the .exe file
        /// </summary>
        /// <returns></returns>
        private string GetAppVersion()
        {
            System.Version ver = new System.Version(Application.ProductVersion);
            return string.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Revision);
        }

        /// <summary>
        /// Called when the form is loaded.  We use this instead of the constructor so we can use the FormBase
        /// form location load/save feature.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The separate playback window has to be visible at startup when that location was
            // saved last time.
            if (SharedOutput.PlaybackLocation == PlaybackLocationEnum.SeparateWindow)
            {
                playbackForm.Show();
            }

            // make sure all of the data folders exist
            string folderLORData = LORPath.GetDirectory(LORPath.enumPEPathID.LORDataDirectory);

            if (!Directory.Exists(folderLORData))
            {
                Directory.CreateDirectory(folderLORData);
            }

            string folderEffectPlugins = LORPath.GetDirectory(LORPath.enumPEPathID.EffectPluginDirectory);

            if (!Directory.Exists(folderEffectPlugins))
            {
                Directory.CreateDirectory(folderEffectPlugins);
            }

            string folderMedia = LORPath.GetDirectory(LORPath.enumPEPathID.MediaLocation);

            if (!Directory.Exists(folderMedia))
            {
                Directory.CreateDirectory(folderMedia);
            }

            string folderSequences = LORPath.GetDirectory(LORPath.enumPEPathID.SequenceLocation);

            if (!Directory.Exists(folderSequences))
            {
                Directory.CreateDirectory(folderSequences);
            }

            string folderSettings = LORPath.GetDirectory(LORPath.enumPEPathID.SettingsDirectory);

            if (!Directory.Exists(folderSettings))
            {
                // The default dimming curve files are written only when the settings folder is
                // first created. An existing folder is left as it is, even if the files are
                // missing.
                Directory.CreateDirectory(folderSettings);

                // if we created the settings folder we also need to create the standard dimming files
                DimmingCurveCollection.WriteDefaultCurveFiles(folderSettings);
            }
            
            // make sure the settings data is located in the new per-user directory instead of the old
            // ProgramData directory - first start with the correct version of the new settings file
            string SelroVoDataName = "SelroVoData.xml";
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string oldSelroVoDataPath = Path.Combine(appDataFolder, "Light-O-Rama", SelroVoDataName);
            // The settings file always lives in the LOR data folder. The older per-user location
            // is only a source to migrate from.
            string newSelroVoDataPath = Path.Combine(folderLORData, SelroVoDataName);

            // see if the old settings file is in its old location and see if we need to move it over (we don't if it's already there)
            if (File.Exists(oldSelroVoDataPath) && !File.Exists(newSelroVoDataPath))
            {
                // we can move the file to the new location
                File.Move(oldSelroVoDataPath, newSelroVoDataPath);
                // and then tell the user to look for it in the new place
                MessageBox.Show(this, "Preview data file moved from:\n\n" + oldSelroVoDataPath + "\n\nto:\n\n" + newSelroVoDataPath, "Pixel Editor",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // The open dialog starts in the LOR sequence folder, which may differ from the PE
            // sequence folder created above.
            openFileDialogSeq.InitialDirectory = LORPath.GetDirectory(LORPath.enumLORPathID.SequenceLocation);

            // load effect plugins
            string errmsg = rgbEffectsClass.LoadEffectPlugins(folderEffectPlugins);

            if (!string.IsNullOrEmpty(errmsg))
            {
                MessageBox.Show(this, "An error occurred while loading effect plugins:\n\n" + errmsg,
                    "Pixel Editor");
            }

            // load dimming curves
            DimmingCurveCollection.LoadCurves(folderSettings);

            // Must exist before it is registered with SharedObjects below, so that its saved
            // settings can be loaded into it.
            effectDialog = new FormEffectGenerator();

            // load the settings XML data file     
            SharedObjects.SharedXmlFileName = newSelroVoDataPath;
            SharedObjects.AddCollection(SharedObjects.previews);
            SharedObjects.AddCollection(SharedObjects.palettes);
            SharedObjects.AddCollection(effectDialog);
            SharedObjects.AddCollection(mruFiles);
            settingsExists = ReadSharedXML();
            // Needs mruFiles to be loaded first, which is why it follows ReadSharedXML.
            UpdateMRUMenu();
            SaveAsSuffix = PE_Registry.SaveAsSuffix;

            // get license info
            BelreRa.Activation actInfo = new BelreRa.Activation();
            // These license values gate intensity saving and light control later. Intensity saving
            // and Control Lights both depend on SupportsIntensityBlobs.
            LORFeatureLevel = actInfo.FeatureLevel;
            LORFeatureLevelName = actInfo.FeatureLevelName;
            LORLicenseHolder = actInfo.licenseName;
            LORSupportIntensityFiles = actInfo.SupportsIntensityBlobs;
            LORAppVersion = this.GetAppVersion();
            this.Text = Application.ProductName + " v" + LORAppVersion + " " + LORFeatureLevelName;

            // The timer starts only after effectDialog exists, because every tick reads
            // effectDialog.Visible.
            dispatchTimer = new MultimediaTimer(EffectBaseClass.TimerMilliseconds);
            dispatchTimer.Elapsed += new MultimediaElapsedEventHandler(dispatchTimer_Elapsed);
            dispatchTimer.Start();
            this.MouseWheel += new MouseEventHandler(Form1_MouseWheel);

            // handle command line arguments
            string[] args = System.Environment.GetCommandLineArgs();
            // Only the first argument is used. args[0] is the program path.
            if (args.Length > 1)
            {
                string arg = args[1];
                string arglower = arg.ToLower();
                // An .lpe path opens the sequence with the same base name. The .lms file is
                // preferred, and the .las file is used only when no .lms exists. If neither
                // exists, nothing opens.
                if (arglower.EndsWith(".lpe"))
                {
                    string lms_filename = Path.ChangeExtension(arg, "lms");
                    string las_filename = Path.ChangeExtension(arg, "las");

                    if (File.Exists(lms_filename))
                    {
                        this.openFile(lms_filename);
                    }
                    else if (File.Exists(las_filename))
                    {
                        this.openFile(las_filename);
                    }
                } 
                else if (arglower.EndsWith(".las") || arglower.EndsWith(".lms"))
                {
                    if (File.Exists(arg))
                    {
                        this.openFile(arg);
                    }
                }
            }
        }

        /// <summary>
        /// Called when the window is shown
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            // if settingsExists is false, that means the XML file wasn't found and we should bring up
            // the welcome window to help the person find their data files later
            if (!settingsExists)
            {
                this.ShowWelcomeWindow();
            }
            // Cleared after the first Shown so the welcome window comes up only once per run.
            settingsExists = true;
        }

        /// <summary>
        /// Called on mouse wheel event from anywhere on the form
        /// </summary>
        private void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.HandleMouseWheel(e);
            }
        }

        /// <summary>
        /// Called when the main form receives a keypress, or a keypress was detected from the window
        /// of a child control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F1 is handled here so that it works whichever child control has focus.
            if (keyData == Keys.F1)
            {
                if (CheckHelpFileExistence())
                {
                    Help.ShowHelp(this, helpFileName, HelpNavigator.Topic, "pixel_editor.htm");
                }

                return true;
            }

            // special case - if nothing is loaded in the editor, we allow the ctrl+s to open a save dialog
            if (CurrentSeqTabCtl != null && keyData == (Keys.Control | Keys.S) && string.IsNullOrEmpty(CurrentSeqTabCtl.LORFilename))
            {
                this.SaveFileNew();
                return true;
            }

            // Keys the tab reports as handled stop here. All others go to the normal menu shortcut
            // processing.
            if (CurrentSeqTabCtl != null && CurrentSeqTabCtl.ProcessKey(keyData))
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Runs on each multimedia timer period, off the UI thread. The guard lets only one tick do
        /// work at a time. Ticks that arrive while work is running are counted and then dropped.
        /// The next tick that gets in passes the total to DoTick as the number of periods to
        /// advance.
        /// </summary>
        private void dispatchTimer_Elapsed(object source, MultimediaElapsedEventArgs e)
        {
            // this gets called once each clock period
            int bump = System.Threading.Interlocked.Increment(ref m_TickIncrement);

            // Exchange returns the old value, so a nonzero result means another tick still holds
            // the flag. That tick will release the flag in its finally block.
            if (System.Threading.Interlocked.Exchange(ref m_usingTimer, 1) != 0)
            {
                // timer reentry - already running, exit.
                System.Diagnostics.Debug.WriteLine("Timer reentry at tick count " + bump);
                return;
            }

            // The counter is reset only after the flag is won, so ticks rejected in the meantime
            // keep adding to the same total.
            System.Threading.Interlocked.Exchange(ref m_TickIncrement, 0);

            // work has been requested
            try
            {
                // process this tick period's work...
                if (effectDialog.Visible)
                {
                    // The effect dialog has priority over the sequence tab and always advances by
                    // -1 rather than by the counted ticks.
                    effectDialog.DoTick(-1);
                }
                else
                {
                    // One read of the field, so a tab closed or switched on the UI thread meanwhile
                    // can't turn it null between the check and the call.
                    PE_SequenceTab_Control tab = CurrentSeqTabCtl;
                    if (tab != null)
                    {
                        tab.DoTick(bump);
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // allow next attempt
                System.Threading.Interlocked.Exchange(ref m_usingTimer, 0);
            }
        }

        /// <summary>
        /// Reads the lag measurement XML file from a 3.x install
        /// </summary>
        private void ReadLagMeasurementXML(string filename)
        {
            if (!File.Exists(filename))
            {
                return;
            }

            try
            {
                XDocument doc = XDocument.Load(filename);

                // defaults
                string port = "COM1";
                Int32 baudrate = 9600;
                int device_type = (int)enumDeviceType.AsyncSigma;
                int network = 0;
                byte unit = 1;
                short firstcircuit = 1;

                var portinfo = doc.Descendants("port").FirstOrDefault();
                if (portinfo != null)
                {
                    // A port element without a name attribute throws here, and the catch below
                    // skips the whole setup.
                    port = portinfo.Attribute("name").Value;
                    var baudrate_attrib = portinfo.Attribute("baudrate");
                    if (baudrate_attrib != null)
                    {
                        baudrate = Convert.ToInt32(baudrate_attrib.Value);
                    }
                }

                var rgbchannel = doc.Descendants("rgbchannel").FirstOrDefault();
                if (rgbchannel != null)
                {
                    foreach (var attrib in rgbchannel.Attributes())
                    {
                        switch (attrib.Name.LocalName)
                        {
                            case "deviceType":
                                // Only the prefix is checked. Any other device type text keeps the
                                // AsyncSigma default.
                                if (attrib.Value.StartsWith("LOR"))
                                {
                                    device_type = (int)enumDeviceType.AsyncSigma; // first module is LOR
                                }
                                else if (attrib.Value.StartsWith("DMX"))
                                {
                                    device_type = (int)enumDeviceType.DMXEntec; // first module is DMX
                                }
                                break;

                            case "network":
                                network = Convert.ToInt32(attrib.Value);
                                break;

                            case "unit":
                                // The unit is read as hexadecimal: "0A" gives 10 and "1F" gives
                                // 31. Values above FF throw.
                                unit = Convert.ToByte(attrib.Value, 16);
                                break;

                            case "firstCircuit":
                                firstcircuit = Convert.ToInt16(attrib.Value);
                                break;
                        }
                    }
                }

                // configure the connection
                CommClient.OpenMeasurementPort(port, baudrate, device_type, 
                    network, unit, firstcircuit);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Loads the XML file that contains all of the stored pixel previews, and their associated channels
        /// returns true if xml exists, false if not
        /// </summary>
        private bool ReadSharedXML()
        {
            // if we failed to read, we need to create a brand new pixel preview file!
            bool filefound = true;

            try
            {
                filefound = SharedObjects.Load();
            }
            catch (System.Exception ex)
            {
                // bad XML file!
                if (MessageBox.Show("An error occurred while reading your Pixel Editor settings:\n" + ex.Message +
                        "\n\nDo you want to exit the program?\n\nIf you click No, then a new XML file will be created for you " +
                        "and your existing previews, props, and palettes will be saved to a backup file.",
                    "ERROR", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // they don't want to recover, so just leave the program
                    SharedObjects.SaveSettings = false;
                    Application.Exit();
                }
                else
                {
                    // FORCE an XML recreation by renaming the current (broken) XML and
                    // reloading the settings
                    string backupPath = SharedObjects.Reset();
                    MessageBox.Show("Old settings saved to:\n" + backupPath);
                }
            }

            return filefound;
        }

        /// <summary>
        /// returns the index of the tab containing the specified filename, or -1 if not found
        /// </summary>
        private int FindTabname(string searchName)
        {
            bool found = false;
            int idx = 0;

            while (idx < tabControlSeq.TabCount && !found)
            {
                string txt = tabControlSeq.TabPages[idx].Text;

                // unsaved files have an asterisk appended,
                // this must be removed before the name can be compared
                if (txt.EndsWith(UnsavedSuffix))
                {
                    // "Song.lms *" becomes "Song.lms".
                    txt = txt.Substring(0, txt.Length - UnsavedSuffix.Length);
                }

                if (txt.Equals(searchName, StringComparison.OrdinalIgnoreCase))
                {
                    found = true;
                }
                else
                {
                    idx++;
                }
            }

            return found ? idx : -1;
        }

        /// <summary>
        /// Called when a pixel sequence file is loaded.
        /// </summary>
        private void openFile(string LORfullpath)
        {
            string LORfilename = System.IO.Path.GetFileName(LORfullpath);
            // Two sequences with the same file name from different folders are also refused,
            // because tabs are matched by name only.
            int idx = FindTabname(LORfilename);

            if (idx >= 0)
            {
                System.Windows.Forms.MessageBox.Show("There is already a tab open with this file name.\nYou cannot have two files with the same name open at the same time.");
                return;
            }

            SequenceClass seq = new SequenceClass(LORfullpath);

            // look for .pe data file, if it doesn't exist, then we need to get a preview to assign to this sequence
            if (!seq.PEFileExists())
            {
                // ask for a preview
                FormSelectPreview prv = new FormSelectPreview();

                if (prv.ShowDialog() == DialogResult.OK)
                {
                    seq.SetPreview(prv.SelectedName);

                    // write the PE file
                    seq.SavePEFile("");
                }
                else
                {
                    // no preview was selected, so stop right here
                    return;
                }
            }

            PE_SequenceTab_Control newControl = new PE_SequenceTab_Control(seq, effectDialog, playbackForm, glControl1, glControl2);

            // add to a new tab, and make that tab visible
            TabPage tab = new TabPage(LORfilename);
            tab.ToolTipText = LORfullpath;
            tab.Controls.Add(newControl);
            newControl.Dock = DockStyle.Fill;
            tabControlSeq.TabPages.Add(tab);
            // Selecting the new tab raises SelectedIndexChanged, which stops playback on the
            // previous tab. CurrentSeqTabCtl is then set here explicitly as well.
            tabControlSeq.SelectedIndex = tabControlSeq.TabCount - 1;

            // call Init so the newly added control starts itself
            CurrentSeqTabCtl = newControl;
            // Init runs after the control is parented and docked, so it sees the tab's final size.
            // UpdateVBO uses the current glControl1 size.
            CurrentSeqTabCtl.Init();
            CurrentSeqTabCtl.UpdateVBO(glControl1.Width, glControl1.Height);

            // check for load failure
            if (!seq.IsLoaded)
            {
                // restore from backup and try again?
                if (seq.PEBackupExists())
                {
                    if (MessageBox.Show("Unable to read: " + seq.PEXmlFilename + "\nRestore from backup copy?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        try
                        {
                            if (File.Exists(seq.PEXmlFilename))
                            {
                                // The damaged file is deleted first, because File.Move does not
                                // overwrite an existing target.
                                File.Delete(seq.PEXmlFilename);
                            }

                            File.Move(seq.PEBackupFilename, seq.PEXmlFilename);
                            // After a successful restore the same control is initialised again in
                            // place. seq.IsLoaded is checked again below.
                            newControl.Init();
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("Restore failed.\n\nError detail:\n" + e.Message, "Error");
                        }
                    }
                }
                else // no backup, error!
                {
                    MessageBox.Show("An error occurred while loading the sequence", "Error");

                    // Cleared before removing the tab so that the timer and the paint handlers
                    // stop using the failed control.
                    CurrentSeqTabCtl = null;
                    // failed to load the sequence, so remove the offending tab (control is disposed as well)
                    tabControlSeq.TabPages.Remove(tab);
                    newControl.Dispose();
                }
            }

            // Only a loaded sequence is added to the recent list and gets the unsaved-status
            // handler.
            if (seq.IsLoaded)
            {
                // add the filename to the MRU list
                mruFiles.AddFile(LORfullpath);
                UpdateMRUMenu();
                // and register for any changes to our unsaved status so we can update the tab header with a *
                seq.UnsavedStatusChanged += ((o, ev) =>
                {
                    HandleUnsavedStatusChange(tab, seq);
                });
            }
        }

        /// <summary>
        /// returns true if the specified filename is already open
        /// </summary>
        private bool FileIsOpen(string filename)
        {
            bool isopen = false;

            for (int i = 0; i < tabControlSeq.TabCount && !isopen; i++)
            {
                var tab = getSeqTabCtl(i);
                // Compares full paths, unlike FindTabname. A tab never saved has an empty
                // LORFilename and so never matches.
                if (filename.Equals(tab.LORFilename, StringComparison.CurrentCultureIgnoreCase))
                {
                    isopen = true;
                }
            }

            return isopen;
        }

        /// <summary>
        /// Updates the open -> recent files menu
        /// </summary>
        private void UpdateMRUMenu()
        {
            // update the open recent submenu to display the MRU file list
            int idx = 0;

            // There are eight fixed menu slots. Slot i always shows MRU entry i, and an entry
            // whose file is already open leaves its slot hidden instead of moving later entries
            // up.
            foreach (ToolStripMenuItem item in recentFilesToolStripMenuItem.DropDownItems)
            {
                if (idx < mruFiles.Count)
                {
                    var filename = mruFiles.GetEntry(idx);
                    
                    // don't bother adding the filename if it is already open
                    if (this.FileIsOpen(mruFiles.GetEntry(idx)))
                    {
                        item.Visible = false;
                    }
                    else
                    {
                        // set the full file path/name as the tag - this is used when clicked to issue the open command
                        item.Tag = filename;

                        // compact the name so it's not so long when displayed in the menu (string is shortened with ...'s to make it fit)
                        item.Text = mruFiles.ShortenPathname(filename, 60);
                        item.Visible = true;
                    }
                    idx++;
                }
                else
                {
                    item.Visible = false;
                }
            }
        }

        /// <summary>
        /// Called when a file is selected from the most recently used submenu
        /// </summary>
        private void openMRUFile(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)sender;

            string filename = (string)menu.Tag;
            // A hidden slot that was never filled has no Tag, so clicking it does nothing.
            if (!string.IsNullOrEmpty(filename))
            {
                openFile(filename);
            }
        }

        /// <summary>
        /// Called when File -> Open is clicked
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialogSeq.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                openFile(openFileDialogSeq.FileName);
            }
        }

        /// <summary>
        /// This is registered as an event handler for the SequenceClassUnsavedStatusChanged event.
        /// It is used to update the tab title to indicate if any data in the sequence has been changed without saving.
        /// </summary>
        private void HandleUnsavedStatusChange(TabPage tab, SequenceClass seq)
        {
            // update the tab title
            string title = tab.Text;

            // The suffix is added or removed only once, so repeated events with the same status
            // leave the title unchanged.
            if (seq.UnsavedChanges)
            {
                // add asterisk if it doesn't already exist
                if (!title.EndsWith(UnsavedSuffix))
                {
                    title = title + UnsavedSuffix;
                }
            }
            else
            {
                // remove asterisk if it exists
                if (title.EndsWith(UnsavedSuffix))
                {
                    title = title.Substring(0, title.Length - UnsavedSuffix.Length);
                }
            }

            tab.Text = title;
        }

        /// <summary>
        /// Called to save a new file - normally this is done from File -> Save after selecting a new Musical sequence.  This
        /// method handles the Save As dialog and displaying the new file name in the title.
        /// </summary>
        private void SaveFileNew()
        {
            if (tabControlSeq.SelectedTab == null)
            {
                return;
            }

            using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
            {
                string tabname = tabControlSeq.SelectedTab.Text;

                // need to remove any unsaved * suffix
                // unsaved files have an asterisk appended,
                // this must be removed before the name can be displayed as the default save to filename
                if (tabname.EndsWith(UnsavedSuffix))
                {
                    tabname = tabname.Substring(0, tabname.Length - UnsavedSuffix.Length);
                }

                // The extension comes from the tab name and is put back on after the dialog. For
                // example, "New_Animation_1.las" saved as "Show.lms" is written as "Show.las", so
                // the sequence type cannot change here.
                string ext = Path.GetExtension(tabname);

                saveFileDialog1.InitialDirectory = LORPath.GetDirectory(LORPath.enumLORPathID.SequenceLocation);
                saveFileDialog1.FileName = tabname;
                saveFileDialog1.Title = "Save New Sequence";
                saveFileDialog1.OverwritePrompt = true;
                // A name typed without the extension gets it before the overwrite check.
                saveFileDialog1.DefaultExt = ext;
                saveFileDialog1.CheckPathExists = true;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // make sure the extension is right again
                    string fullpath = Path.ChangeExtension(saveFileDialog1.FileName, ext);
                    string filename = Path.GetFileName(fullpath);

                    int idx = FindTabname(filename);
                    
                    // refuse the name if another tab already uses it
                    if (idx >= 0 && idx != tabControlSeq.SelectedIndex)
                    {
                        System.Windows.Forms.MessageBox.Show("There is already a tab open with this file name.\nYou cannot have two files with the same name open at the same time.");
                    }
                    else
                    {
                        // save the file
                        CurrentSeqTabCtl.SaveFile(fullpath);

                        // update tab name
                        tabControlSeq.SelectedTab.Text = filename;
                        tabControlSeq.SelectedTab.ToolTipText = fullpath;
                    }
                }
            }
        }

        /// <summary>
        /// Called when File, Save is clicked
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(CurrentSeqTabCtl.LORFilename))
            {
                this.SaveFileNew();
                return;
            }

            // An empty path saves to the sequence's existing file.
            CurrentSeqTabCtl.SaveFile("");
        }

        /// <summary>
        /// Called by File, Save As - this event handler writes a copy of the current sequence without changing the
        /// name of the tab.  It appends the configured save as suffix to the file name.
        /// </summary>
        private void saveCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl == null)
            {
                return;
            }

            // A copy needs a base file name, so an unsaved sequence gets the full Save As dialog
            // instead.
            if (string.IsNullOrEmpty(CurrentSeqTabCtl.LORFilename))
            {
                this.SaveFileNew();
                return;
            }

            // The tab keeps its name and file. Only a copy with the configured suffix is written.
            CurrentSeqTabCtl.SaveFileCopy(SaveAsSuffix);
        }

        /// <summary>
        /// This method checks for unsaved changes, and asks for permission to save to LPE,
        /// returns false if the user hits cancel, true otherwise
        /// </summary>
        private bool CheckBeforeClosing(int tabIdx)
        {
            bool okay = true;

            PE_SequenceTab_Control tab = getSeqTabCtl(tabIdx);
            if (tab != null && tab.UnsavedChanges)
            {
                string tabname = tabControlSeq.TabPages[tabIdx].Text;

                // unsaved files have an asterisk appended,
                // strip the asterisk to clean up the message box title
                if (tabname.EndsWith(UnsavedSuffix))
                {
                    tabname = tabname.Substring(0, tabname.Length - UnsavedSuffix.Length);
                }

                var res = MessageBox.Show(string.Format("Save changes to \"{0}\" before closing?", tabname), "Unsaved Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                // Yes saves and No discards; both return true. Cancel stops the close, and so does a
                // Save As window for a new file that is cancelled or refused.
                if (res != DialogResult.Cancel)
                {
                    if (res == DialogResult.Yes)
                    {
                        if (string.IsNullOrEmpty(tab.LORFilename))
                        {
                            // the save dialog works on the selected tab
                            tabControlSeq.SelectedIndex = tabIdx;
                            SaveFileNew();
                            okay = !tab.UnsavedChanges;
                        }
                        else
                        {
                            tab.SaveFile("");
                        }
                    }
                }
                else
                {
                    okay = false; // don't close
                }
            }

            return okay;
        }

        /// <summary>
        /// File->Exit was clicked, so exit the application
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// File->Close was clicked, so close the current tab
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlSeq.TabCount > 0)
            {
                if (CheckBeforeClosing(tabControlSeq.SelectedIndex))
                {
                    // Playback (and its music) is stopped here, and the tab cleared before removal,
                    // because removing the tab raises SelectedIndexChanged. That handler reselects
                    // from the remaining tabs, or sets null when none are left.
                    CurrentSeqTabCtl.StopPlayback();
                    CurrentSeqTabCtl = null;
                    var tab = tabControlSeq.SelectedTab;
                    // Under Mono the focus would otherwise leave the removed page while the tab
                    // control's selection is out of date, which throws.
                    tabControlSeq.Focus();
                    tabControlSeq.TabPages.Remove(tab);
                    tab.Dispose();
                    // Rebuilt so the closed file can appear again in the recent list.
                    UpdateMRUMenu();
                    // free memory now
                    GC.Collect();
                }
            }
            else
            {
                MessageBox.Show("No sequences to close");
            }
        }

        /// <summary>
        /// Changes the incoming WMI string (from Windows Management Instrumentation)
        /// into something a little more readable - some registered trademark and copyright
        /// symbols are almost always translated by WMI as additonal, inappropriate letters, so we 
        /// fix that here.
        /// </summary>
        private string FixWMIString(string wmiString)
        {
            if (string.IsNullOrEmpty(wmiString))
            {
                return string.Empty;
            }
            // The longer space run is replaced first: four spaces become one, then double spaces
            // become one. "Intel(R) Core(TM)" becomes "Intel® Core™". Null or empty returns an
            // empty string.
            return wmiString.Replace("(TM)", "\x2122").Replace("(tm)", "\x2122")
                .Replace("(R)", "\x00AE").Replace("(r)", "\x00AE")
                .Replace("(C)", "\x00A9").Replace("(c)", "\x00A9")
                .Replace("    ", " ")
                .Replace("  ", " ")
                .Trim();
        }


        /// <summary>
        /// Helpp->About was clicked, so show the about form
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            var res = (AssemblyCopyrightAttribute[])assem.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            // Assumes the assembly carries an AssemblyCopyright attribute; without it, res[0]
            // throws.
            var cp = res[0];

            // determine 32 or 64 bit architecture
            Int32 arch = IntPtr.Size * 8;

            string cpu = string.Empty;
            string os = string.Empty;
            string os_bit = string.Empty;
            string videoCard = string.Empty;

            // Each WMI query is caught on its own, so one failed query only drops that line from
            // the About text. First throws when the query returns no rows.
            try
            {
                // get CPU info
                ManagementObject mo = new ManagementObjectSearcher("select Name from Win32_Processor")
                    .Get().Cast<ManagementObject>().First();

                cpu = this.FixWMIString((string)mo["Name"]);
            }
            catch (System.Exception)
            {
            }

            try
            {
                ManagementObject mo = new ManagementObjectSearcher("select Caption from Win32_OperatingSystem")
                    .Get().Cast<ManagementObject>().First();

                os = ((string)mo["Caption"]).Trim();
            }
            catch (System.Exception)
            {
            }

            try
            {
                ManagementObject mo = new ManagementObjectSearcher("select OSArchitecture from Win32_OperatingSystem")
                    .Get().Cast<ManagementObject>().First();

                os_bit = (string)mo["OSArchitecture"];
            }
            catch (System.Exception)
            {
            }

            try
            {
                ManagementObject mo = new ManagementObjectSearcher("select Description from Win32_VideoController")
                    .Get().Cast<ManagementObject>().First();

                videoCard = this.FixWMIString((string)mo["Description"]);
            }
            catch (System.Exception)
            {
            }

            StringBuilder infoText = new StringBuilder();

            infoText.AppendLine(Application.ProductName + " (" + arch + "-bit), Version " + LORAppVersion);
            infoText.AppendLine(LORFeatureLevelName + " Edition");
            infoText.AppendLine();
            infoText.AppendLine(cp.Copyright);
            infoText.AppendLine("Registered to: " + LORLicenseHolder);
            infoText.AppendLine();

            if (!string.IsNullOrEmpty(os))
            {
                infoText.AppendLine(os + " " + os_bit);
            }
            if (!string.IsNullOrEmpty(cpu))
            {
                infoText.AppendLine(cpu);
            }
            if (!string.IsNullOrEmpty(videoCard))
            {
                infoText.AppendLine(videoCard);
            }
            if (!string.IsNullOrEmpty(openglVersionString))
            {
                infoText.AppendLine("OpenGL version: " + openglVersionString);
            }

            using (FormAbout frm = new FormAbout())
            {
                frm.InfoText = infoText.ToString();

                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Gets a reference to the pixel sequence control for the specified tab
        /// </summary>
        private PE_SequenceTab_Control getSeqTabCtl( int tabidx )
        {
            if (tabidx >= 0 && tabidx < tabControlSeq.TabCount)
            {
                // Assumes the first child of every tab page is the sequence control, which
                // openFile and CreateSequence guarantee. Out-of-range indexes, including -1,
                // return null.
                return (PE_SequenceTab_Control)tabControlSeq.TabPages[tabidx].Controls[0];
            }
            return null;
        }

        /// <summary>
        /// Called from the event handler for View->Waveform-Height
        /// </summary>
        private void SetWaveformHeight(int newHeightIdx)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.WaveformHeight = newHeightIdx;
            }
        }

        /// <summary>
        /// View->WaveformHeight->hide was clicked
        /// </summary>
        private void hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Height indexes: 0 hide, 1 small, 2 medium, 3 large.
            // sizeWaveformToolStripMenuItem_DropDownOpening uses the same mapping.
            SetWaveformHeight(0);
        }

        /// <summary>
        /// View->WaveformHeight->small was clicked
        /// </summary>
        private void smallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetWaveformHeight(1);
        }

        /// <summary>
        /// View->WaveformHeight->medium was clicked
        /// </summary>
        private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetWaveformHeight(2);
        }

        /// <summary>
        /// view->WaveformHeight->large was clicked
        /// </summary>
        private void largeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetWaveformHeight(3);
        }

        /// <summary>
        /// Called right before the user closes the form
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every tab is asked before anything is shut down, so Cancel on any tab leaves the
            // program fully running. Tabs already saved in this loop stay saved.
            for (int i = 0; i < tabControlSeq.TabCount; i++)
            {
                if (!CheckBeforeClosing(i))
                {
                    e.Cancel = true; // user hit cancel
                    return;
                }
            }

            // hide any open auxillary windows
            playbackForm.Close();

            // write the settings XML file
            SharedObjects.Save();
            FormLocations.Save();

            if (dispatchTimer != null)
            {
                // The timer is stopped before the tabs cancel their calculations, so no tick
                // reaches a tab while it shuts down.
                dispatchTimer.Stop();
                dispatchTimer.Close();
            }

            // force any communications threads to close
            CommClient.Enabled = false;

            // ensure all background calcs stop
            for (int i = 0; i < tabControlSeq.TabCount; i++)
            {
                var tab = getSeqTabCtl(i);
                if (tab != null)
                {
                    tab.CancelCalculations();
                }
            }
        }

        /// <summary>
        /// Checks GL.Version, returns true if the user has a recent enough video driver, false if they don't
        /// </summary>
        private bool CheckOpenGLVersion(out string versionString)
        {
            System.Version version;
            string method = string.Empty;

            try
            {
                // A version string such as "3.3.0 Build" gives "3.3" from its first three
                // characters. A string that is shorter or does not parse falls back to the integer
                // queries.
                versionString = OpenTK.Graphics.OpenGL.GL.GetString(StringName.Version);
                version = new Version(versionString.Substring(0, 3));
                method = versionString;
            }
            catch
            {
                version = new Version(OpenTK.Graphics.OpenGL.GL.GetInteger(GetPName.MajorVersion),
                    OpenTK.Graphics.OpenGL.GL.GetInteger(GetPName.MinorVersion));
                method = "GL.GetInteger";
                versionString = version.Major + "." + version.Minor + " (via GL.GetInteger)";
            }

            bool okay = true;
            System.Diagnostics.Trace.TraceInformation("OpenGL version=" + versionString);

            // check for a very old version of OpenGL.  In particular, 1.4 on Windows doesn't have
            // frame buffer objects by default
            if (version.Major == 1 && version.Minor < 5)
            {
                okay = false;
                MessageBox.Show("This program requires that your computer have an OpenGL video driver version 1.5 or higher.\n\n"
                    + "The OpenGL driver on this computer is version: " + version.Major + "." + version.Minor
                    + "\nSource: " + method
                    + "\n\nYou will be unable to open sequences until you update the OpenGL video driver.",
                    Application.ProductName + " Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            return okay;
        }

        /// <summary>
        /// Called when the opengl context is ready for use
        /// </summary>
        private void gl_Load(object sender, EventArgs e)
        {
            GLControl gl = (GLControl)sender;

            // get the gl number
            var name = gl.Name;
            // The control index comes from the last character of the control name: "glControl1"
            // gives 0 and "glControl2" gives 1. Renaming a control, or adding a third, breaks this
            // lookup.
            var gl_number = name.Substring(name.Length - 1);
            var idx = Convert.ToInt32(gl_number) - 1;

            GL_loaded[idx] = true;

            // The context must be current before any GL call below, since each control has its own
            // context.
            gl.MakeCurrent();
            GL.ClearColor(Color.Black);
            OpenGLUtils.SetupViewport(gl);

            // The version is checked only once, on whichever control loads first. A failing driver
            // disables every menu item that would open or draw a sequence.
            if (!openglVersionChecked)
            {
                string versionString;
                if (!CheckOpenGLVersion(out versionString))
                {
                    openToolStripMenuItem.Enabled = false;
                    recentFilesToolStripMenuItem.Enabled = false;
                    effectGeneratorToolStripMenuItem.Enabled = false;
                    previewPlaybackToolStripMenuItem.Enabled = false;
                    managePreviewsToolStripMenuItem.Enabled = false;
                    controlLightstToolStripMenuItem.Enabled = false;
                }
                openglVersionChecked = true;
                openglVersionString = versionString;
            }

            ErrorCode err = GL.GetError();
            System.Diagnostics.Debug.WriteLineIf(err != ErrorCode.NoError, "close gl_Load OpenGl error " + err.ToString());
        }

        private void glControl1_Paint(object sender, PaintEventArgs e)
        {
            if (!GL_loaded[0])
            {
                // opengl not ready
                return;
            }

            // MakeCurrent can throw while the control is being created or destroyed. That frame is
            // then skipped.
            try
            {
                glControl1.MakeCurrent();
            }
            catch (System.Exception)
            {
                return;
            }
            GL.Clear(ClearBufferMask.DepthBufferBit | ClearBufferMask.ColorBufferBit);

            // reset to real screen coordinates
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            // only draw if the effect dialog is closed, AND
            // we have a sequence control open
            if (effectDialog != null && !effectDialog.Visible && CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.PaintLeftWindow(SharedOutput.PlaybackLocation);
            }

            glControl1.SwapBuffers();
        }

        private void glControl2_Paint(object sender, PaintEventArgs e)
        {
            if (!GL_loaded[1])
            {
                // opengl not ready
                return;
            }

            try
            {
                 glControl2.MakeCurrent();
            } catch (System.Exception)
            {
                return;
            }
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // reset to real screen coordinates
            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadIdentity();

            // only draw if the effect dialog is closed, AND
            // we have a sequence control open
            if (effectDialog != null && !effectDialog.Visible && CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.PaintRightWindow(glControl2);
            }

            glControl2.SwapBuffers();
        }

        /// <summary>
        /// Called when either graphics output panel is resized, or when original visibility and
        /// OpenGL readyness is determined.  All we do is invalidate and that results in a redraw
        /// of the window (because we've already told .net to update).
        /// </summary>
        private void gl_Resize(object sender, EventArgs e)
        {
            GLControl gl = (GLControl)sender;
            OpenGLUtils.SetupViewport(gl);

            // Only glControl1 holds the vertex buffer sized to the window. glControl2 only needs
            // its viewport reset.
            if (gl == glControl1 && CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.UpdateVBO(glControl1.Width, glControl1.Height);
            }

            gl.Invalidate();
        }

        /// <summary>
        /// Called when Tools->Manage Previews is clicked
        /// </summary>
        private void managePreviewsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPreviewListDialog frm = new FormPreviewListDialog();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog(this);
            // Saved at once so that preview edits survive even if the program later closes without
            // saving.
            SharedObjects.Save();
        }

        /// <summary>
        /// called when Tools->Change preview is clicked
        /// </summary>
        private void assignPreviewToSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ChangePreview();
            }
        }

        /// <summary>
        /// Called when Tools->Effect Generator is clicked
        /// </summary>
        private void effectGeneratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // fill the preview name box with the available preview list
            effectDialog.LoadPreviews(SharedObjects.previews.NameList().ToArray());
            effectDialog.ShowCancel = false;
            effectDialog.ShowDialog(this);
        }

        /// <summary>
        /// Setup submenu items to be enabled if at least one sequence is open
        /// </summary>
        private void EnableMenuItems()
        {
            bool at_least_one_tab = tabControlSeq.TabPages.Count > 0;
            
            // Every item in the Sequence menu must be a ToolStripMenuItem, or this cast fails. A
            // separator there would throw.
            foreach (ToolStripMenuItem item in sequenceToolStripMenuItem.DropDownItems)
            {
                item.Enabled = at_least_one_tab;
            }

            saveToolStripMenuItem.Enabled = at_least_one_tab;
            saveCopyToolStripMenuItem.Enabled = at_least_one_tab;
            saveIntensityStripMenuItem.Enabled = at_least_one_tab;
        }

        /// <summary>
        /// Called when a tab is added
        /// </summary>
        private void tabControlSeq_ControlAdded(object sender, ControlEventArgs e)
        {
            EnableMenuItems();
        }

        /// <summary>
        /// Called when a tab is selected 
        /// </summary>
        private void tabControlSeq_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.StopPlayback();
            }

            CurrentSeqTabCtl = getSeqTabCtl(tabControlSeq.SelectedIndex);

            // Menus are enabled again only when no tab is left. tabControlSeq_ControlAdded enables
            // them when a tab is added.
            if (CurrentSeqTabCtl == null)
            {
                EnableMenuItems();
            }

            glControl1.Invalidate();
            glControl2.Invalidate();
        }

        /// <summary>
        /// Called when File-> Save Intensity Data is clicked
        /// </summary>
        private void saveIntensityStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl == null)
            {
                return;
            }

            if (!LORSupportIntensityFiles)
            {
                MessageBox.Show(this, "Saving intensity data requires a PRO level license.", "Pixel Editor Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            CurrentSeqTabCtl.WriteIntensityFile();
        }

        /// <summary>
        /// Called when the user chooses Tools -> Import from xLights 3
        /// </summary>
        private void xLightsImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl == null)
            {
                return;
            }

            CurrentSeqTabCtl.ImportXlightsFile();
        }

        /// <summary>
        /// Called when users clicks Tools->Control Lights - we start or stop lor commclinet
        /// and make sure the current level allows for it
        /// </summary>
        private void controlLightstToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Control Lights uses CheckOnClick, so Checked already holds the new state when Click
            // runs. Without the license, the check is undone.
            if (LORSupportIntensityFiles)
            {
                CommClient.Enabled = controlLightstToolStripMenuItem.Checked;
            }
            else
            {
                MessageBox.Show(this, "Controlling lights from the Pixel Editor requires a PRO level license.", 
                    "Pixel Editor Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                controlLightstToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Called when we get notification that I/O is not responding
        /// </summary>
        private void CommClient_ConnectionFailure(object sender, EventArgs e)
        {
            MessageBox.Show("Connection to the LOR Control Panel has been lost.\nNo longer controlling lights.\n\n" + 
                "To fix this:\n" +
                "  1) make sure the LOR Control Panel is running, then\n" + 
                "  2) select Tools > Control Lights from the menu");
            // The failure event may arrive off the UI thread, so the menu change goes through
            // Invoke.
            this.Invoke(new Action(() =>
            {
                controlLightstToolStripMenuItem.Checked = false;
            }));

        }

        /// <summary>
        /// Called when a tab is deselected, before the SelectedIndchanged event occurs
        /// </summary>
        private void tabControlSeq_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // if we are playing something, stop right away so we don't get errors when
            // the seq tab control is accessed by the timer
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.StopPlayback();
            }
        }

        /// <summary>
        /// Called to display the welcome/licence/getting started window
        /// </summary>
        private void ShowWelcomeWindow()
        {
            FormWelcome welcome = new FormWelcome();
            welcome.Show(this);
        }

        /// <summary>
        /// Called when the user chooses help -> welcome from the menu
        /// </summary>
        private void welcomeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowWelcomeWindow();
        }

        /// <summary>
        /// Called when user selects Tools->Import from Sequence Editor
        /// </summary>
        private void importFromSequenceEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ImportFromSequenceEditor();
            }
        }

        /// <summary>
        /// Called when user selects Tools-> Remove prop channel data from Sequence Editor
        /// </summary>
        private void removeChannelsFromSequenceEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.RemoveChannelsFromSequenceEditor();
            }
        }

        /// <summary>
        /// Called when the user chooses Preview Design from the Sequence menu
        /// </summary>
        private void openDesignViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ShowDesignView();
            }
        }

        /// <summary>
        /// Called by all of the playback window event handlers that have been setup to set the playback
        /// window and also update the registry
        /// </summary>
        private void SetPlaybackLocation(PlaybackLocationEnum newLocation)
        {
            // The registry is written only when the location actually changes.
            if (SharedOutput.PlaybackLocation == newLocation)
            {
                return;
            }

            SharedOutput.PlaybackLocation = newLocation;
            PE_Registry.PlaybackLocation = newLocation;
        }

        private void noPreviewOnPlaybackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetPlaybackLocation(PlaybackLocationEnum.hidden);
            playbackForm.Hide();
        }

        private void displayPreviewOnMainWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetPlaybackLocation(PlaybackLocationEnum.MainWindow);
            playbackForm.Hide();
        }

        private void displayPreviewInSeparateWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetPlaybackLocation(PlaybackLocationEnum.SeparateWindow);
            playbackForm.Show();
        }

        private void previewPlaybackToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Checked states are rebuilt from SharedOutput each time the menu opens, because these
            // items do not toggle themselves.
            noPreviewOnPlaybackToolStripMenuItem.Checked = SharedOutput.PlaybackLocation == PlaybackLocationEnum.hidden;
            displayPreviewOnMainWindowToolStripMenuItem.Checked = SharedOutput.PlaybackLocation == PlaybackLocationEnum.MainWindow;
            displayPreviewInSeparateWindowToolStripMenuItem.Checked = SharedOutput.PlaybackLocation == PlaybackLocationEnum.SeparateWindow;
            
            forceRefreshToolStripMenuItem.Visible = false;  // no longer used

            showBackgroundImageToolStripMenuItem.Checked = SharedOutput.ShowBackgroundImageOnPlayback;
            fastPlaybackMarkerToolStripMenuItem.Checked = SharedOutput.FastPlaybackMarker;
            playbackWindowIsAlwaysOnTopToolStripMenuItem.Checked = SharedOutput.PlaybackAlwaysOnTop;
        }

        private void sizeWaveformToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // update the checkboxes next to the menu items
            if (CurrentSeqTabCtl != null)
            {
                int idx = CurrentSeqTabCtl.WaveformHeight;
                hideToolStripMenuItem.Checked = (idx == 0);
                smallToolStripMenuItem.Checked = (idx == 1);
                mediumToolStripMenuItem.Checked = (idx == 2);
                largeToolStripMenuItem.Checked = (idx == 3);
            }
        }

        private void glControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // ignore if the effect dialog is visible
            if (!effectDialog.Visible && CurrentSeqTabCtl != null)
            {
                // find out which effect is under the mouse
                m_LastEffect = CurrentSeqTabCtl.FindThumbnail(e);

                if (!string.IsNullOrEmpty(m_LastEffect))
                {
                    // left-click plays the effect and starts a drag/drop operation,
                    // right click calls up a context menu
                    switch (e.Button)
                    {
                        case MouseButtons.Left:
                            // The effect plays and the control is repainted before DoDragDrop,
                            // because DoDragDrop does not return until the drag ends.
                            CurrentSeqTabCtl.PlayEffect(m_LastEffect);
                            glControl1.Invalidate();
                            glControl1.DoDragDrop(m_LastEffect, DragDropEffects.Copy);
                            break;

                        case MouseButtons.Right:
                            contextMenuStrip1.Show(glControl1, e.Location);                            
                            break;
                    }
                }
            }
        }

        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            // The window-2 menu does not open when no tab is open or the tab has no current
            // effect.
            if (CurrentSeqTabCtl == null || !CurrentSeqTabCtl.HasCurrentEffect)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Called to copy an effect to the raw clipboard from the context menu on window 1
        /// </summary>
        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ClipboardCopyEffect(m_LastEffect);
            }
        }

        /// <summary>
        /// Called to copy an effect to the raw clipboard from the context menu on window 2
        /// </summary>
        private void copyToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ClipboardCopyCurrentEffect();
            }
        }

        /// <summary>
        /// Called when the user clicks ViewHelp->ShowBackgroundimage form the menu
        /// </summary>
        private void showBackgroundImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This item has no CheckOnClick, so the new state is the opposite of the current check
            // mark. The mark itself is refreshed when the menu next opens.
            bool newstate = !showBackgroundImageToolStripMenuItem.Checked;
            if (SharedOutput.ShowBackgroundImageOnPlayback == newstate)
            {
                // no change, leave
                return;
            }

            SharedOutput.ShowBackgroundImageOnPlayback = newstate;
            PE_Registry.ShowBackgroundImageOnPlayback = newstate;
        }

        /// <summary>
        /// Displays a message box is the help .chm file is missing, returns false or the .chm file is missing.
        /// </summary>
        private bool CheckHelpFileExistence()
        {
            if (!File.Exists(helpFileName))
            {
                MessageBox.Show(this, "Cannot locate the help file. Please check your " +
                    "installation of the Light-O-Rama Software Suite", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }


        /// <summary>
        /// Called when user clicks View Help -> Contents
        /// </summary>
        private void viewHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckHelpFileExistence())
            {
                Help.ShowHelp(this, helpFileName, HelpNavigator.Topic, "pixel_editor.htm");
            }
        }

        /// <summary>
        /// called when user clicks Help->Visit light-O-rama on the web
        /// </summary>
        private void visitZenriVelOnTheWebToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.zenrivel.example/");
        }

        /// <summary>
        /// Called when the user clicks Help->Index
        /// </summary>
        private void indexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckHelpFileExistence())
            {
                Help.ShowHelp(this, helpFileName, HelpNavigator.Index);
            }
        }

        private void fastPlaybackMarkerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool newstate = !fastPlaybackMarkerToolStripMenuItem.Checked;
            if (SharedOutput.FastPlaybackMarker == newstate)
            {
                return; // no change
            }

            SharedOutput.FastPlaybackMarker = newstate;
            PE_Registry.FastPlaybackMarker = newstate;
        }

        /// <summary>
        /// Queries the library of effect (1.x code) to see if any external references
        /// are embedded with this sequence
        /// </summary>
        private void fileReferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ShowFileReferences();
            }
        }

        private void previewInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentSeqTabCtl != null)
            {
                CurrentSeqTabCtl.ShowPreviewInfo();
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormPrefSaveAs dlg = new FormPrefSaveAs())
            {
                dlg.Suffix = SaveAsSuffix;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The suffix is kept in memory and in the registry only when the dialog
                    // returns OK.
                    PE_Registry.SaveAsSuffix = SaveAsSuffix = dlg.Suffix;
                }
            }
        }

        private void playbackWindowIsAlwaysOnTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool newstate = !playbackWindowIsAlwaysOnTopToolStripMenuItem.Checked;
            if (SharedOutput.PlaybackAlwaysOnTop == newstate)
            {
                return; // no change
            }

            SharedOutput.PlaybackAlwaysOnTop = newstate;
            PE_Registry.PlaybackAlwaysOnTop = newstate;
        }

        /// <summary>
        /// Prompts the user to select a music file (MP3, WMV), returns null if the user hits cancel
        /// </summary>
        private string promptForMediaFile(string initialDirectory)
        {
            string result = null;

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.CheckFileExists = true;
                dlg.Filter = LORPath.SupportedMediaFileFilter();
                dlg.InitialDirectory = initialDirectory;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    result = dlg.FileName;
                }
            }

            return result;
        }

        /// <summary>
        /// Called to create a new sequence from the New Animation or Musical Sequence(new) menu items.  If we're creating
        /// a new animation sequence file, then the mediaFile param is null, and the lengthCSec is 0.
        /// </summary>
        private void CreateSequence(string tabname, string mediaFile = null, int lengthCSec = 0)
        {
            // get new sequence settings
            using (FormNewSequence frm = new FormNewSequence())
            {
                if (!string.IsNullOrEmpty(mediaFile))
                {
                    frm.SetMediaFile(Path.GetFileName(mediaFile));
                }

                // default value for author is the license holder name
                if (!string.IsNullOrEmpty(LORLicenseHolder))
                {
                    frm.Author = LORLicenseHolder;
                }

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // create new sequence as long as the user didn't hit cancel
                    if (string.IsNullOrEmpty(mediaFile))
                    {
                        lengthCSec = frm.AnimationLengthCSec();
                    }

                    // No path yet, so LORFilename is empty and the first Save opens SaveFileNew.
                    SequenceClass seq = new SequenceClass(null);
                    seq.Create(frm.SelectedPreview, lengthCSec, frm.Author, frm.FixedTimingCSec(), frm.CreateFreeformTimingGrid, mediaFile);

                    PE_SequenceTab_Control newControl = new PE_SequenceTab_Control(seq, effectDialog, playbackForm, glControl1, glControl2);

                    // create new tab
                    TabPage tab = new TabPage(tabname + UnsavedSuffix);
                    tab.Controls.Add(newControl);
                    newControl.Dock = DockStyle.Fill;
                    tabControlSeq.TabPages.Add(tab);
                    tabControlSeq.SelectedIndex = tabControlSeq.TabCount - 1;

                    // call Init so the newly added control starts itself
                    CurrentSeqTabCtl = newControl;
                    CurrentSeqTabCtl.Init();
                    CurrentSeqTabCtl.UpdateVBO(glControl1.Width, glControl1.Height);

                    // register for any changes to our unsaved status so we can update the tab header with a *
                    seq.UnsavedStatusChanged += ((o, ev) =>
                    {
                        HandleUnsavedStatusChange(tab, seq);
                    });
                }
            }
        }

        /// <summary>
        /// Called when user clicks File->New->Musical Sequence
        /// </summary>
        private void newMusicalSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // prompt for .MP3 file
            string musicFolder = LORPath.GetDirectory(LORPath.enumLORPathID.MusicLocation);
            string musicFilename = promptForMediaFile(musicFolder);
            if (musicFilename == null) // user hit cancel
            {
                return;
            }

            // The length is measured by playing the file. Zero or a negative value means it could
            // not be read, and no sequence is created. For example, 3 min 30 s gives 21000.
            int seqCentiseconds = playbackForm.GetMusicFileCentisecondsViaPlay(musicFilename);
            if (seqCentiseconds <= 0)
            {
                MessageBox.Show(this, "Cannot get the total time of the media file", "New Musical Sequence Error");
                return;
            }

            // use music filename for new filename
            string seqFilename = Path.GetFileNameWithoutExtension(musicFilename) + ".lms";

            CreateSequence(seqFilename, musicFilename, seqCentiseconds);
        }

        /// <summary>
        /// Called when user clicks File->New->Animation Sequence - we create the new file in memory and let
        /// the user either save it, or not
        /// </summary>
        private void newAnimationSequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // create a generic name for the new sequence
            newAnimationCount++;
            string seqFilename = "New_Animation_" + newAnimationCount + ".las";

            CreateSequence(seqFilename);
        }
    }
}
