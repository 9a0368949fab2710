/*
 * Lets the user lay out the props of one preview on an OpenGL canvas and edit them, by mouse or
 * keyboard, together with the preview's name, background image and brightness. SetPreview must be
 * called once before the form is shown; it binds the preview and fills the list box with either
 * its props or its prop groups. The list box selection drives everything else: the paint handler
 * draws selected props with handles, and the mouse, keyboard and menu handlers act on the selected
 * props. Mouse drags learn which handle was hit by reading the colour of the clicked pixel back
 * from the screen. Most changes are made directly on the preview's prop objects, and Save writes
 * the name, background and brightness back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Effects;
using ZenriVel.PixelEditor.Core;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Cursor = System.Windows.Forms.Cursor;

namespace ZenriVel.PixelEditor
{
    public partial class FormPreviewDesign : FormBase
    {
        /// <summary>
        /// Red channel value of the handle for point 0 of a freeform prop; point i is drawn with
        /// red 248 - i, just below the corner handle codes 251 to 254.
        /// </summary>
        private const byte handleFreeform = 248;

        /// <summary>
        /// Set once by SetPreview; every handler that touches props reads it, so they assume it is
        /// not null.
        /// </summary>
        private PreviewClass m_preview;
        /// <summary>
        /// Stays false until the GL control's Load event has run, so Paint does nothing before a
        /// context and viewport exist.
        /// </summary>
        private bool m_glLoaded;
        /// <summary>
        /// OpenGL texture name of the background image; 0 means there is no background to draw.
        /// </summary>
        private int m_texture;
        /// <summary>
        /// Background image path, kept apart from the preview until Save so that Set and Clear can
        /// be abandoned by closing the form.
        /// </summary>
        private string m_backgroundFile;
        /// <summary>
        /// True while selection or rotation code sets the bulb controls itself; the bulb handlers
        /// check it and then leave the props alone.
        /// </summary>
        private bool m_processingSelectionChange;
        /// <summary>
        /// Props that the current mouse drag acts on; filled on mouse down and emptied on mouse up
        /// or leave, so an empty list means no drag.
        /// </summary>
        private readonly List<PropClass> dragProps = new List<PropClass>();
        /// <summary>
        /// Mouse position of the last down or move event, used so that each move applies only the
        /// change since the last event.
        /// </summary>
        private Point m_lastMouseLocation;
        private byte m_dragAction; // 0=none, 1=drag prop, 251-254=resize handles, <=handleFreeform=freeform point

        /// <summary>
        /// Filling the shape combo from the enum and then selecting by the enum's integer value
        /// relies on combo indices matching enum values, the same mapping the shape handler uses
        /// when it casts SelectedIndex back.
        /// </summary>
        public FormPreviewDesign()
        {
            InitializeComponent();

            PopulateComboFromEnum(typeof (PropBulbShapes), comboBoxBulbShape);
            comboBoxBulbShape.SelectedIndex = (int) PropBulbShapes.Oval;

            // The ValueChanged handlers keep these labels current later; they are filled here
            // because no change event runs for the designer's starting values.
            labelBulbSizeValue.Text = trackBarBulbSize.Value.ToString();
            SetTransparencyLabel();
        }

        /// <summary>
        /// A second call throws, because the form keeps only one preview and one SaveLocationID for
        /// its lifetime.
        /// </summary>
        public void SetPreview(PreviewClass preview)
        {
            if (m_preview != null)
            {
                throw new Exception("SetPreview can only be called once");
            }
            Text = "Preview Design - " + preview.Name;
            InitPreview(preview);
        }

        /// <summary>
        /// SaveLocationID is set to the preview's id, which lets each preview keep its own saved
        /// window location instead of the shared designer value.
        /// </summary>
        private void InitPreview(PreviewClass preview)
        {
            m_preview = preview;
            SaveLocationID = m_preview.id;
            textBoxName.Text = m_preview.Name;
            m_backgroundFile = m_preview.BackgroundFile;
            trackBarDesignBrightness.Value = m_preview.Brightness;
            LoadListOfPropsOrGroups();
        }

        /// <summary>
        /// Rebinds the list box to the props or to the groups, picked by the Groups menu check, so
        /// the same list box and selection code serve both modes.
        /// </summary>
        private void LoadListOfPropsOrGroups()
        {
            if (groupsToolStripMenuItem.Checked)
            {
                listBoxProps.DataSource = m_preview.propGroups.ObjectList();
            }
            else
            {
                listBoxProps.DataSource = m_preview.props.ObjectList();
            }
            // Binding a new data source can leave the first item selected, so the selection is
            // cleared and nothing starts out selected or highlighted.
            listBoxProps.ClearSelected();
        }

        /// <summary>
        /// buttonSave has DialogResult OK, so the form closes after this handler unless
        /// DialogResult is reset to None, as is done when the name is empty.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Length == 0)
            {
                MessageBox.Show("A preview name is required!", @"Error",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxName.Focus();
                DialogResult = DialogResult.None;
                return;
            }
            // Values go back into the preview only here; group boundaries are recomputed after
            // drag edits and then listeners are told that props changed.
            m_preview.Name = textBoxName.Text;
            m_preview.BackgroundFile = m_backgroundFile;
            m_preview.Brightness = trackBarDesignBrightness.Value;
            m_preview.UpdatePropGroupBoundaries();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Adds the four corners of a square handle around (x, y) and must be called between
        /// GL.Begin(Quads) and GL.End. The red value is the handle's identity code, which MouseDown
        /// later reads back from the screen.
        /// </summary>
        private void DrawHandle(float x, float y, float sizeX, float sizeY, byte redIntensity)
        {
            GL.Color3(redIntensity, (byte) 0, (byte) 0);
            GL.Vertex2(x - sizeX, y - sizeY);
            GL.Vertex2(x + sizeX, y - sizeY);
            GL.Vertex2(x + sizeX, y + sizeY);
            GL.Vertex2(x - sizeX, y + sizeY);
        }

        /// <summary>
        /// Redraws the whole scene: background, then every prop, then the handles of the selected
        /// props, and finally swaps buffers so the front buffer holds exactly what MouseDown will
        /// sample.
        /// </summary>
        private void glControl1_Paint(object sender, PaintEventArgs e)
        {
            if (!m_glLoaded) return;
            var ctrl = (GLControl)sender;
            ctrl.MakeCurrent();

            GL.ClearColor(Color.Black);
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // Background brightness is the track bar as a fraction of its maximum; with the
            // maximum of 20, a value of 10 paints the texture at 0.5.
            if (m_texture != 0)
            {
                OpenGLUtils.PaintBackgroundTexture(m_texture, trackBarDesignBrightness.Value / (float)trackBarDesignBrightness.Maximum);
            }
                
            // Draw the props
            var props = m_preview.props.ObjectList();
            // Selected entries may be props or groups, so each is expanded through GetPropList and
            // compared by name; selecting a group therefore highlights all of its member props.
            var selectedPropNames = new HashSet<string>();
            foreach (IPropOrGroup iprop in listBoxProps.SelectedItems)
            {
                foreach (PropClass prop in iprop.GetPropList())
                {
                    selectedPropNames.Add(prop.Name);
                }
            }

            SharedOutput.PaintStart();
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);

            // Bulbs are drawn first and their handles after them, so the handles stay on top and
            // can be hit by the pixel read in MouseDown.
            GL.Begin(PrimitiveType.Triangles);
            var selectedProps = new List<PropClass>();
            foreach (var prop in props)
            {
                bool selected = selectedPropNames.Contains(prop.Name);
                // Bulb size is in pixels, turned into a fraction of the control size; for example
                // a bulb size of 4 on a 400 pixel wide control gives a width of 0.01.
                var area = new RectangleF(0, 0, (float) prop.PreviewBulbSize/glControl1.Width,
                    (float) prop.PreviewBulbSize/glControl1.Height);
                SharedOutput.PaintDesign(prop, selected, area);
                if (selected)
                {
                    // A selected prop whose boundary is zero in both width and height gets no
                    // handles.
                    if (prop.propBoundaryWidth > 0 || prop.propBoundaryHeight > 0)
                    {
                        // Freeforms can have a size of zero
                        selectedProps.Add(prop);
                    }
                }
            }
            SharedOutput.PaintEnd();

            // Draw the handles for the selected props
            float HandleSizeX = 9.0f/glControl1.Width;
            // Dividing by the control size keeps the handles the same size on screen whatever size
            // the window is.
            float HandleSizeY = 9.0f/glControl1.Height;

            GL.Begin(PrimitiveType.Quads);
            foreach (PropClass prop in selectedProps)
            {
                // A freeform prop shows one handle per line point, placed at the point plus the
                // prop's offset; any other prop shows four corner handles.
                if (prop.IsFreeform)
                {
                    float xoffset = prop.offsetX;
                    float yoffset = prop.offsetY;
                    for (int i = 0; i < prop.LinePointCount; i++)
                    {
                        PointF pt = prop.GetLinePoint(i);
                        // For example, point 3 gets red 245, which MouseMove turns back into index
                        // 248 - 245 = 3.
                        DrawHandle(pt.X + xoffset, pt.Y + yoffset, HandleSizeX, HandleSizeY, (byte)(handleFreeform - i));
                    }
                }
                else
                {
                    // Codes per corner: 254 left-bottom, 252 left-top, 251 right-bottom, 253
                    // right-top; MouseMove relies on this mapping to pick the scaling signs.
                    DrawHandle(prop.propBoundaryLeft, prop.propBoundaryBottom, HandleSizeX, HandleSizeY, 254);
                    DrawHandle(prop.propBoundaryLeft, prop.propBoundaryTop, HandleSizeX, HandleSizeY, 252);
                    DrawHandle(prop.propBoundaryRight, prop.propBoundaryBottom, HandleSizeX, HandleSizeY, 251);
                    DrawHandle(prop.propBoundaryRight, prop.propBoundaryTop, HandleSizeX, HandleSizeY, 253);
                }
            }

            GL.End();

            ctrl.SwapBuffers();
        }

        /// <summary>
        /// Width and height must both be above zero so the ratio never divides by zero, for example
        /// while the window is minimized.
        /// </summary>
        private void SetAspectRatio()
        {
            if (m_preview != null && glControl1.Visible && glControl1.Width > 0 && glControl1.Height > 0)
            {
                // For example a 600 by 400 control gives an aspect ratio of 1.5.
                m_preview.AspectRatio = (double)glControl1.Width / glControl1.Height;
            }
        }

        /// <summary>
        /// The viewport must follow the new size, or both drawing and the pixel read in MouseDown
        /// would use the old dimensions.
        /// </summary>
        private void glControl1_Resize(object sender, EventArgs e)
        {
            var ctrl = (GLControl) sender;
            OpenGLUtils.SetupViewport(ctrl);

            SetAspectRatio();
            ctrl.Invalidate();
        }

        /// <summary>
        /// Runs once when the GL context exists; this is the first moment the background texture
        /// can be created, so the saved file is loaded here and not in InitPreview.
        /// </summary>
        private void glControl1_Load(object sender, EventArgs e)
        {
            var ctrl = (GLControl) sender;
            m_glLoaded = true;
            ctrl.MakeCurrent();
            GL.ClearColor(Color.Black);
            OpenGLUtils.SetupViewport(ctrl);
            SetAspectRatio();

            // If the file is missing or cannot be loaded, m_texture stays 0 and the canvas is
            // drawn without a background.
            if (!string.IsNullOrEmpty(m_backgroundFile) && File.Exists(m_backgroundFile))
            {
                try
                {
                    m_texture = OpenGLUtils.LoadTexture(m_backgroundFile);
                }
                catch (Exception)
                {
                    // File is corrupt or inaccessible
                }
            }
        }

        /// <summary>
        /// A chosen file only takes effect for the preview when Save is pressed; until then it
        /// lives in m_backgroundFile.
        /// </summary>
        private void buttonBackSet_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Filter = @"Image Files (*.bmp, *.jpg, *.png)|*.bmp;*.jpg;*.png";
            if (ofd.ShowDialog() != DialogResult.OK) return;
            m_backgroundFile = ofd.FileName;
            // The texture of the image set before is released first (deleting 0 is ignored).
            GL.DeleteTextures(1, ref m_texture);
            m_texture = OpenGLUtils.LoadTexture(m_backgroundFile);
            glControl1.Invalidate();
        }

        /// <summary>
        /// Clearing sets the path to empty, so Save stores no background and the Load event will
        /// not try to load one next time.
        /// </summary>
        private void buttonBackClear_Click(object sender, EventArgs e)
        {
            GL.DeleteTextures(1, ref m_texture);
            m_texture = 0;
            m_backgroundFile = string.Empty;
            glControl1.Invalidate();
        }

        /// <summary>
        /// Brightness is read from the track bar while painting, so repainting is all that is
        /// needed.
        /// </summary>
        private void trackBarDesignBrightness_Scroll(object sender, EventArgs e)
        {
            glControl1.Invalidate();
        }

        /// <summary>
        /// Fills the bulb controls from the first selected item when that item is a prop; in every
        /// other case (nothing selected, or a group) they show defaults of Oval shape, size 2 and
        /// full opacity.
        /// </summary>
        private void listBoxProps_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_processingSelectionChange = true;

            var shape = PropBulbShapes.Oval;
            int size = 2;
            byte opacity = 255;

            if (listBoxProps.SelectedItem is PropClass)
            {
                var prop = (PropClass) listBoxProps.SelectedItem;
                shape = prop.BulbShape;
                size = prop.PreviewBulbSize;
                opacity = prop.Opacity;
            }

            // The flag is held around these sets so that the bulb handlers, which check it, apply
            // nothing to the selected props while the controls are being filled.
            comboBoxBulbShape.SelectedIndex = (int) shape;
            // The prop's bulb size must lie in the track bar range of 1 to 100.
            trackBarBulbSize.Value = size;
            OpacityTrackbarValue = opacity;
            m_processingSelectionChange = false;

            glControl1.Invalidate();
        }

        /// <summary>
        /// Maps the 0 to 15 transparency track bar onto a byte opacity in steps of 16 (256/16).
        /// Position 0 gives 255 and position 15 gives 255 - 240 = 15. Going the other way, integer
        /// division truncates: opacity 128 gives (255 - 128)/16 = 7, which reads back as 143.
        /// </summary>
        private byte OpacityTrackbarValue
        {
            get
            {
                return (byte) (255 - trackBarTransparency.Value*(256/16));
            }
            set
            {
                trackBarTransparency.Value = (255 - value)/(256/16);
            }
        }

        /// <summary>
        /// Among the props whose bounding box contains the point, picks the one with the smallest
        /// squared distance to its centre and adds it to the list box selection without clearing
        /// the rest. It returns null when no prop contains the point or when the name isn't in the
        /// list, as in groups mode, where the list holds group names.
        /// </summary>
        private PropClass SelectClosestProp(float x, float y)
        {
            // Squared distances are compared, which gives the same winner as true distances
            // without a square root.
            double closestDistance = float.MaxValue;
            PropClass closestProp = null;
            foreach (PropClass prop in m_preview.props.ObjectList())
            {
                if (prop.InsideBoundingBox(x, y, glControl1.Size))
                {
                    double dx = x - prop.CenterX;
                    double dy = y - prop.CenterY;
                    double dist = dx*dx + dy*dy;
                    if (dist < closestDistance)
                    {
                        closestDistance = dist;
                        closestProp = prop;
                    }
                }
            }
            if (closestProp != null)
            {
                var ix = listBoxProps.FindStringExact(closestProp.Name);
                if (ix != -1)
                {
                    listBoxProps.SetSelected(ix, true);
                    listBoxProps.Focus();
                    glControl1.Invalidate();
                }
                else
                {
                    closestProp = null;
                }
            }
            return closestProp;
        }

        /// <summary>
        /// Decides what a left-button drag will do. Shift+click only adds the nearest prop to the
        /// selection. Otherwise a handle hit starts resizing or point moving, a click inside a
        /// selected prop starts a move, and a click elsewhere replaces the selection with the
        /// closest prop under the mouse and starts moving it.
        /// </summary>
        private void glControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only support left mouse button for now.
            if (e.Button != MouseButtons.Left) return;

            // Converts pixels to a -1..1 range with y pointing up; on a 400 by 300 control the
            // point (100, 75) becomes (-0.5, 0.5).
            float eventLocationX = ((float) e.X/glControl1.Width)*2.0f - 1.0f;
            float eventLocationY = 1.0f - ((float) e.Y/glControl1.Height)*2.0f;

            // Starts from 0 so that a click hitting nothing leaves no drag action from an earlier
            // click.
            m_dragAction = 0;
            if (ModifierKeys.HasFlag(Keys.Shift))
            {
                // Select the closest prop
                SelectClosestProp(eventLocationX, eventLocationY);
            }
            else
            {
                // See if we're over a prop.  If so, we're going into move mode.
                dragProps.Clear();

                // All props of the selected items, including group members, become drag targets,
                // so moving one selected prop moves the whole selection.
                bool overProp = false;
                foreach (IPropOrGroup ipropgroup in listBoxProps.SelectedItems)
                {
                    foreach (PropClass prop in ipropgroup.GetPropList())
                    {
                        dragProps.Add(prop);
                        if (prop.InsideBoundingBox(eventLocationX, eventLocationY, glControl1.Size))
                        {
                            overProp = true;
                        }
                    }
                }

                // The only way to find out where we clicked on a prop/handle is by reading off the screen.
                glControl1.MakeCurrent();
                var viewport = new int[4];
                // The viewport height is needed to turn the window's top-left origin into OpenGL's
                // bottom-left origin for ReadPixels.
                GL.GetInteger(GetPName.Viewport, viewport);
                // Reads the front buffer, the frame on screen, so the sampled colour matches what
                // the user clicked on.
                GL.ReadBuffer(ReadBufferMode.Front);
                var pixel = new byte[3];
                GL.ReadPixels(e.X, viewport[3] - e.Y, 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, pixel);
                // A handle only counts as hit if something is selected and the pixel is pure red
                // above 150 in a code that was drawn: 251 to 254 for corners, 248 minus the point
                // index for the points of one selected freeform prop. So a red bulb is not taken
                // for a handle that isn't there. A freeform point with index 98 or more gives a
                // red value of 150 or less and is not picked up here.
                if (dragProps.Count > 0 && pixel[0] > 150 && pixel[1] == 0 && pixel[2] == 0
                    && ((pixel[0] >= 251 && pixel[0] <= 254) || (pixel[0] <= handleFreeform && dragProps.Count == 1
                        && dragProps[0].IsFreeform && handleFreeform - pixel[0] < dragProps[0].LinePointCount)))
                {
                    // Handles are drawn in pure red; the red intensity identifies the handle.
                    m_dragAction = pixel[0];
                }
                else if (overProp)
                {
                    // Moving keeps every selected prop in dragProps, not only the one under the
                    // mouse.
                    m_dragAction = 1;
                }
                else
                {
                    // Clicking on empty canvas or on an unselected prop drops the old selection,
                    // so only the prop found under the mouse, if any, is then dragged.
                    dragProps.Clear();
                    listBoxProps.ClearSelected();
                    PropClass item = SelectClosestProp(eventLocationX, eventLocationY);
                    if (item != null)
                    {
                        dragProps.Add(item);
                        m_dragAction = 1;
                    }
                }
            }
            // Saved in every branch, so the first MouseMove measures from the click point.
            m_lastMouseLocation = e.Location;
        }

        /// <summary>
        /// Emptying the drag list ends the drag; MouseMove returns early while it is empty.
        /// </summary>
        private void glControl1_MouseUp(object sender, MouseEventArgs e)
        {
            dragProps.Clear();
        }

        /// <summary>
        /// Leaving the canvas ends the drag too, so motion seen after the mouse comes back does not
        /// keep moving props.
        /// </summary>
        private void glControl1_MouseLeave(object sender, EventArgs e)
        {
            dragProps.Clear();
        }

        /// <summary>
        /// Scaling always goes to every prop in dragProps, so a corner handle of one selected prop
        /// resizes all of them.
        /// </summary>
        private void ScaleDragProps(float dx, float dy)
        {
            foreach (PropClass prop in dragProps)
            {
                prop.ChangeScale(dx, dy);
            }
        }

        /// <summary>
        /// Turns the mouse motion since the last event into a change in the same -1..1 space as the
        /// props and applies it according to m_dragAction.
        /// </summary>
        private void glControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragProps.Count == 0) return;

            // The factor of 4 is halved again for moves, giving 2 units per control width; on a
            // 400 pixel wide control, 10 pixels right gives 0.1 here and an offset of 0.05. Corner
            // scaling uses the full 0.1.
            float mouseMoveValueX = (e.X - m_lastMouseLocation.X)/(float) glControl1.Width*4.0f;
            float mouseMoveValueY = (e.Y - m_lastMouseLocation.Y)/(float) glControl1.Height*4.0f;

            // Updated before the switch so each event applies only the motion since the previous
            // one.
            m_lastMouseLocation = e.Location;
            switch (m_dragAction)
            {
                case 1:
                    // Clicked inside prop - need to Move it.
                    foreach (PropClass iprop in dragProps)
                    {
                        // The y change is negated because screen y grows downward while prop y
                        // grows upward.
                        iprop.AddOffset(mouseMoveValueX/2.0f, -mouseMoveValueY/2.0f);
                    }
                    break;
                // Signs are chosen per corner so that dragging a handle away from the prop gives
                // positive values in both axes; for the right-bottom corner, moving right and down
                // are both outward.
                case 251:
                    ScaleDragProps(mouseMoveValueX, mouseMoveValueY);
                    break;
                // Left-top corner: moving left or up is outward, and both give negative mouse
                // deltas, so they are negated.
                case 252:
                    ScaleDragProps(-mouseMoveValueX, -mouseMoveValueY);
                    break;
                // Right-top corner: right is outward as it stands, and up is made positive by
                // negating y.
                case 253:
                    ScaleDragProps(mouseMoveValueX, -mouseMoveValueY);
                    break;
                // Left-bottom corner: left is made positive by negating x, and down is already
                // positive.
                case 254:
                    ScaleDragProps(-mouseMoveValueX, mouseMoveValueY);
                    break;
                default:
                    // should be a freeform bulb
                    if (m_dragAction <= handleFreeform && dragProps.Count == 1)
                    {
                        // Reverses the colour code from Paint; red 245 gives point index 3.
                        var ix = handleFreeform - m_dragAction;
                        dragProps[0].MoveLinePoint(ix, mouseMoveValueX/2.0f, -mouseMoveValueY/2.0f);
                    }
                    break;
            }

            glControl1.Invalidate();
        }

        /// <summary>
        /// Used by actions that can work on many items; it shows a message and returns false when
        /// the selection is empty.
        /// </summary>
        private bool CheckSelectionAny()
        {
            if (listBoxProps.SelectedItems.Count == 0)
            {
                MessageBox.Show(@"Nothing is selected", @"Props",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Used by actions that need exactly one item; zero or several selected items both show the
        /// same message.
        /// </summary>
        private bool CheckSelectionSingle()
        {
            if (listBoxProps.SelectedItems.Count != 1)
            {
                MessageBox.Show(@"Please select 1 prop", @"Props",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The prop is added only if the dialog returns OK and no existing prop has the same name;
        /// names identify props throughout this form, in the list box, in painting and in deletion.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            var dlg = new FormPropDialog();
            dlg.SetDefaults();
            if (dlg.ShowDialog(this) != DialogResult.OK) return;

            // Ensure the name is unique
            if (m_preview.props.FindByName(dlg.PropName) != null)
            {
                MessageBox.Show(@"Unable to add """ + dlg.PropName + @""" (names must be unique)", @"Props",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var prop = new PropClass();
            dlg.Form2Object(prop);   // Save the dialog data into the class
            m_preview.props.Add(prop);
            LoadListOfPropsOrGroups();
            // Setting the list box Text selects the item with matching text, so the new prop ends
            // up selected.
            listBoxProps.Text = prop.Name;
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// The dialog edits a form copy, and the prop changes only on OK; after that the list is
        /// rebound so a new name is shown and sorted.
        /// </summary>
        private void ModifyProp(PropClass prop)
        {
            if (prop == null)
            {
                return;
            }
            var dlg = new FormPropDialog();
            dlg.Object2Form(prop);  // Populate the dialog with the selected prop
            if (dlg.ShowDialog(this) != DialogResult.OK) return;
            dlg.Form2Object(prop);  // Save the dialog data into the class
            LoadListOfPropsOrGroups();
            listBoxProps.Text = prop.Name;
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// A double click on empty list space gives index -1 and is ignored; otherwise the single
        /// selected item opens the prop or group editor that matches its exact type.
        /// </summary>
        private void listBoxProps_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = listBoxProps.IndexFromPoint(e.Location);
            if (index == -1)
            {
                return;
            }
            if (!CheckSelectionSingle())
            {
                return;
            }
            if (listBoxProps.SelectedItem.GetType() == typeof(PropClass))
            {
                ModifyProp((PropClass) listBoxProps.SelectedItem);
            }
            else if (listBoxProps.SelectedItem.GetType() == typeof(PropGroup))
            {
                ModifyGroup((PropGroup) listBoxProps.SelectedItem);
            }
        }

        /// <summary>
        /// Only reachable from the Prop menu, which is hidden in groups mode, so the selected item
        /// is taken to be a prop.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
            {
                return;
            }
            ModifyProp((PropClass) listBoxProps.SelectedItem);
        }

        /// <summary>
        /// Serves both the prop and group Delete commands and the Delete key, with wording chosen
        /// by the current list mode. Items are removed by their display name; if one removal
        /// throws, its message is shown, and the list is still reloaded and listeners notified for
        /// the removals that did succeed.
        /// </summary>
        private void DeletePropsOrGroups()
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            int count = listBoxProps.SelectedItems.Count;
            var whichCategory = groupsToolStripMenuItem.Checked ? @"Groups" : @"Props";
            // For example three selected props give "3 props"; a single selection gives its quoted
            // name.
            var deleteItemList = count > 1
                ? count + @" " + whichCategory.ToLower()
                : "\"" + listBoxProps.SelectedItem + "\"";
            if (MessageBox.Show(@"Are you sure you want to delete " + deleteItemList + @"?",
                whichCategory, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                foreach (IPropOrGroup ipropgroup in listBoxProps.SelectedItems)
                {
                    if (ipropgroup.GetType() == typeof (PropGroup))
                    {
                        m_preview.propGroups.RemoveName(ipropgroup.ToString());
                    }
                    else
                    {
                        m_preview.props.RemoveName(ipropgroup.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, whichCategory,MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            LoadListOfPropsOrGroups();
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DeletePropsOrGroups();
        }

        /// <summary>
        /// Copies one prop under each name given in the dialog, shifting each copy a little further
        /// right and down so copies don't cover each other. An exception stops the loop, and copies
        /// made before it stay.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
            {
                return;
            }
            var sourceName = listBoxProps.SelectedItem.ToString();
            var dlg = new FormPropCopy();
            dlg.SourceName = sourceName;
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            var newNames = dlg.GetNewNames();
            if (newNames.Count == 0)
            {
                return;
            }
            float count = 0;
            try
            {
                foreach (string aName in newNames)
                {
                    PropClass a = m_preview.props.CopyName(sourceName, aName);
                    // Offsets grow by 0.03 for each copy: three copies land at 0.03, 0.06 and 0.09
                    // away from the source.
                    count += 0.03f;
                    a.AddOffset(count, -count);
                }
                LoadListOfPropsOrGroups();
                // Selects the first copy by its text.
                listBoxProps.Text = newNames[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, @"Props", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Looks the prop up by the selected item's name and shows its channel layout as HTML.
        /// </summary>
        private void buttonLayout_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
            {
                return;
            }
            var propName = listBoxProps.SelectedItem.ToString();
            var dlg = new FormPropLayout();
            var prop = m_preview.props.FindByName(propName);
            dlg.html = prop.ChannelLayoutHtml();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Applies the slider to all selected props. It is skipped in groups mode because every
        /// selected item is cast to PropClass, which only holds in props mode.
        /// </summary>
        private void trackBarBulbSize_Scroll(object sender, EventArgs e)
        {
            if (listBoxProps.SelectedItems.Count == 0 || m_processingSelectionChange || groupsToolStripMenuItem.Checked)
            {
                return;
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                prop.PreviewBulbSize = trackBarBulbSize.Value;
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// SelectionChangeCommitted only fires for user choices; the index is cast to the enum on
        /// the same index-to-value mapping the constructor relies on.
        /// </summary>
        private void comboBoxBulbShape_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (listBoxProps.SelectedItems.Count == 0 || m_processingSelectionChange || groupsToolStripMenuItem.Checked)
            {
                return;
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                prop.BulbShape = (PropBulbShapes) comboBoxBulbShape.SelectedIndex;
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// The opacity is worked out once from the slider through OpacityTrackbarValue and given to
        /// every selected prop.
        /// </summary>
        private void trackBarTransparency_Scroll(object sender, EventArgs e)
        {
            if (listBoxProps.SelectedItems.Count == 0 || m_processingSelectionChange || groupsToolStripMenuItem.Checked)
            {
                return;
            }

            var val = OpacityTrackbarValue;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                prop.Opacity = val;
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Turns each selected prop by a relative angle; Ctrl+Right and Ctrl+Left pass 2π/100,
        /// about 3.6 degrees.
        /// </summary>
        private void Rotate(double deltaRadians)
        {
            if (listBoxProps.SelectedItems.Count == 0 || groupsToolStripMenuItem.Checked)
            {
                return;
            }

            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                prop.Rotate(deltaRadians);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Sets an absolute angle in degrees on each selected prop, unlike Rotate, which adds
        /// radians.
        /// </summary>
        private void RotateTo(int degrees)
        {
            if (listBoxProps.SelectedItems.Count == 0 || groupsToolStripMenuItem.Checked)
            {
                return;
            }

            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                prop.RotateTo(degrees);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// The texture is deleted while the form and its GL control still exist; setting it to 0
        /// keeps later code from using the deleted name.
        /// </summary>
        private void FormPreviewDesignDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_texture != 0)
            {
                GL.DeleteTextures(1, ref m_texture);
                m_texture = 0;
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// One arrow key press moves by one pixel in the -1..1 space: 2/Width per step, so 0.005 on
        /// a 400 pixel wide control. Group members are expanded, so this works in both list modes.
        /// </summary>
        private void MoveSelectedItems(float xFactor, float yFactor)
        {
            var factorx = 2.0f / glControl1.Width * xFactor;
            var factory = 2.0f / glControl1.Height * yFactor;
            foreach (IPropOrGroup iprop in listBoxProps.SelectedItems)
            {
                foreach (PropClass prop in iprop.GetPropList())
                {
                    prop.AddOffset(factorx, factory);
                }
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Each Ctrl+Up or Ctrl+Down press changes the scale of every selected prop, group members
        /// included, by 0.01 on both axes.
        /// </summary>
        private void ScaleSelectedItems(float incr)
        {
            foreach (IPropOrGroup iprop in listBoxProps.SelectedItems)
            {
                foreach (PropClass prop in iprop.GetPropList())
                {
                    prop.ChangeScale(incr, incr);
                }
            }
            glControl1.Invalidate();
        }

        /// Override default handling procedure.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only capture keys when focused inside the list of selected items
            // so that way other text boxes and whatnot can use arrow keys to move
            // cursors around still...
            if (listBoxProps.Focused)
            {
                // Only keys that ProcessKey handles are consumed; all others go on to normal
                // processing.
                if (ProcessKey(keyData))
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Returns true when the key combination was handled. Plain arrows move, Ctrl+Up/Down
        /// scale, Ctrl+Left/Right rotate, and Ctrl+0 on either keyboard row or keypad resets
        /// rotation.
        /// </summary>
        protected bool ProcessKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Delete:
                    DeletePropsOrGroups();
                    break;
                case Keys.Control | Keys.A:
                    SelectAll();
                    break;
                case Keys.Left:
                    MoveSelectedItems(-1, 0);
                    break;
                case Keys.Right:
                    MoveSelectedItems(1, 0);
                    break;
                case Keys.Up:
                    MoveSelectedItems(0, 1);
                    break;
                case Keys.Down:
                    MoveSelectedItems(0, -1);
                    break;
                case Keys.Control | Keys.Up:
                    ScaleSelectedItems(0.01f);
                    break;
                case Keys.Control | Keys.Down:
                    ScaleSelectedItems(-0.01f);
                    break;
                case Keys.Control | Keys.Right:
                    Rotate(Math.PI*2.0/100.0);
                    break;
                case Keys.Control | Keys.Left:
                    Rotate(-Math.PI*2.0/100.0);
                    break;
                case Keys.Control | Keys.NumPad0:
                case Keys.Control | Keys.D0:
                    RotateTo(0);
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate make the list redraw once rather than once per item selected.
        /// </summary>
        private void SelectAll()
        {
            listBoxProps.BeginUpdate();
            for (int i = 0; i < listBoxProps.Items.Count; i++)
            {
                listBoxProps.SetSelected(i, true);
            }
            listBoxProps.EndUpdate();
            glControl1.Invalidate();
        }

        /// <summary>
        /// The three rotation menu items set absolute angles of 0, 90 and -90 degrees through
        /// RotateTo.
        /// </summary>
        private void toolStripMenuItemRotateZero_Click(object sender, EventArgs e)
        {
            m_processingSelectionChange = true;
            RotateTo(0);
            m_processingSelectionChange = false;
        }

        private void toolStripMenuItemRotateRight_Click(object sender, EventArgs e)
        {
            m_processingSelectionChange = true;
            RotateTo(90);
            m_processingSelectionChange = false;
        }

        private void toolStripMenuItemRotateLeft_Click(object sender, EventArgs e)
        {
            m_processingSelectionChange = true;
            RotateTo(-90);
            m_processingSelectionChange = false;
        }

        /// <summary>
        /// Resetting position returns props to their default place and then adds a growing offset,
        /// so several reset props end up in a diagonal line instead of on top of each other. The
        /// selection is cleared afterward.
        /// </summary>
        private void ResetProps(bool resetPosition, bool resetSize)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float count = 0; // Counter used to introduce a slight offset.
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                if (resetPosition)
                {
                    prop.ResetPosition();
                    // The first prop moves by 0.03, the second by 0.06, and so on.
                    count += 0.03f;         // Added a slight offset so that items don't pile up exactly
                    prop.AddOffset(count, -count);
                }
                if (resetSize)
                {
                    prop.ResetSize();
                }
            }
            listBoxProps.ClearSelected();
            glControl1.Invalidate();
        }

        private void toolStripMenuItemResetPosition_Click(object sender, EventArgs e)
        {
            ResetProps(true, false);
        }

        private void toolStripMenuItemResetSize_Click(object sender, EventArgs e)
        {
            ResetProps(false, true);
        }

        private void toolStripMenuItemResetBoth_Click(object sender, EventArgs e)
        {
            ResetProps(true, true);
        }

        /// <summary>
        /// Prop y grows upward, so left and bottom edges align to the smallest value and right and
        /// top edges to the largest. For lefts of -0.5 and -0.2, the edge is -0.5 and the second
        /// prop moves by -0.3.
        /// </summary>
        private void toolStripMenuItemAlignLefts_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float edge = float.MaxValue;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                edge = Math.Min(edge, prop.propBoundaryLeft);
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                float dx = edge - prop.propBoundaryLeft;
                prop.MoveX(dx);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Centers align to the mean CenterX, not to any one prop; centers of 0.2, 0.4 and 0.9 all
        /// move to 0.5.
        /// </summary>
        private void toolStripMenuItemAlignCenters_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float avg = 0.0f;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                avg += prop.CenterX;
            }
            avg /= listBoxProps.SelectedItems.Count;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                float dx = avg - prop.CenterX;
                prop.MoveX(dx);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Right edges move to the largest right boundary among the selected props.
        /// </summary>
        private void toolStripMenuItemAlignRights_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float edge = float.MinValue;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                edge = Math.Max(edge, prop.propBoundaryRight);
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                float dx = edge - prop.propBoundaryRight;
                prop.MoveX(dx);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Top is the larger y, so the highest top edge is the target.
        /// </summary>
        private void toolStripMenuItemAlignTops_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float edge = float.MinValue;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                edge = Math.Max(edge, prop.propBoundaryTop);
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                float dy = edge - prop.propBoundaryTop;
                prop.MoveY(dy);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Middles use the mean CenterY, the same way Centers uses CenterX.
        /// </summary>
        private void toolStripMenuItemAlignMiddles_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float avg = 0.0f;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                avg += prop.CenterY;
            }
            avg /= listBoxProps.SelectedItems.Count;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                float dy = avg - prop.CenterY;
                prop.MoveY(dy);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Bottom is the smaller y, so the lowest bottom edge is the target.
        /// </summary>
        private void toolStripMenuItemAlignBottoms_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float edge = float.MaxValue;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                edge = Math.Min(edge, prop.propBoundaryBottom);
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                float dy = edge - prop.propBoundaryBottom;
                prop.MoveY(dy);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// All selected props get the smallest ScaleX among them. If any selected prop is freeform,
        /// a message is shown and no prop changes, because the check finishes before any prop is
        /// resized.
        /// </summary>
        private void toolStripMenuItemSameWidth_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float scale = float.MaxValue;
            bool error = false;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                scale = Math.Min(scale, prop.ScaleX);
                if (prop.IsFreeform)
                {
                    error = true;
                }
            }
            if (error)
            {
                MessageBox.Show(this, @"Cannot scale freeform props", @"Error");
                return;
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                prop.SetWidth(scale);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Same as width, using the smallest ScaleY.
        /// </summary>
        private void toolStripMenuItemSameHeight_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float scale = float.MaxValue;
            bool error = false;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                scale = Math.Min(scale, prop.ScaleY);
                if (prop.IsFreeform)
                {
                    error = true;
                }
            }
            if (error)
            {
                MessageBox.Show(this, @"Cannot scale freeform props", @"Error");
                return;
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                prop.SetHeight(scale);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Takes the smallest ScaleX and the smallest ScaleY on their own, which may come from
        /// different props, and gives both to every prop.
        /// </summary>
        private void toolStripMenuItemSameSize_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny())
            {
                return;
            }
            float scaleX = float.MaxValue;
            float scaleY = float.MaxValue;
            bool error = false;
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                scaleX = Math.Min(scaleX, prop.ScaleX);
                scaleY = Math.Min(scaleY, prop.ScaleY);
                if (prop.IsFreeform)
                {
                    error = true;
                }
            }
            if (error)
            {
                MessageBox.Show(this, @"Cannot scale freeform props", @"Error");
                return;
            }
            foreach (PropClass prop in listBoxProps.SelectedItems)
            {
                prop.ScaleTo(scaleX, scaleY);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Needs at least 3 items, since with 2 the outer edges already set the single gap. Props
        /// are sorted left to right by centre; the first stays put and each later one is placed one
        /// gap past the right edge of the one before, which has already been moved.
        /// </summary>
        private void toolStripMenuItemHSpacingEqual_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny() || listBoxProps.SelectedItems.Count < 3)
            {
                return;
            }
            var orderedProps =
                listBoxProps.SelectedItems.OfType<PropClass>().OrderBy(p => p.CenterX).ToList();
            float boundsLeft = orderedProps.Select(p => p.propBoundaryLeft).Min();
            float boundsRight = orderedProps.Select(p => p.propBoundaryRight).Max();

            // Calc spaces between the bounds of the props
            float spaceAvailable = boundsRight - boundsLeft;

            // Take width of each prop out
            float propWidths = orderedProps.Select(p => p.propBoundaryWidth).Sum();
            spaceAvailable = spaceAvailable - propWidths;

            // Divide by number of spaces to get the desired Width between each prop
            float desiredWidth = spaceAvailable/(orderedProps.Count() - 1.0f);
            for (int i = 1; i < orderedProps.Count(); i++)
            {
                float moveX = orderedProps[i - 1].propBoundaryRight + desiredWidth - orderedProps[i].propBoundaryLeft;
                orderedProps[i].MoveX(moveX);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Props are sorted left to right and each is moved so its left edge meets the right edge
        /// of the one before; the leftmost stays put.
        /// </summary>
        private void toolStripMenuItemHSpacingRemove_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny() || listBoxProps.SelectedItems.Count < 2)
            {
                return;
            }
            List<PropClass> orderedProps =
                listBoxProps.SelectedItems.OfType<PropClass>().OrderBy(p => p.CenterX).ToList();
            for (int i = 1; i < orderedProps.Count(); i++)
            {
                float moveX = orderedProps[i - 1].propBoundaryRight - orderedProps[i].propBoundaryLeft;
                orderedProps[i].MoveX(moveX);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Works like horizontal spacing but top to bottom: sorted by descending CenterY, each
        /// prop's top is placed one gap below the bottom of the prop above it.
        /// </summary>
        private void toolStripMenuItemVSpacingEqual_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny() || listBoxProps.SelectedItems.Count < 3)
            {
                return;
            }
            var orderedProps =
                listBoxProps.SelectedItems.OfType<PropClass>().OrderByDescending(p => p.CenterY).ToList();
            float boundsBottom = orderedProps.Select(p => p.propBoundaryBottom).Min();
            float boundsTop = orderedProps.Select(p => p.propBoundaryTop).Max();

            // Calc spaces between the bounds of the props
            float spaceAvailable = boundsTop - boundsBottom;

            // Take height of each prop out
            float propHeights = orderedProps.Select(p => p.propBoundaryHeight).Sum();
            spaceAvailable = spaceAvailable - propHeights;

            // Divide by number of spaces to get the desired height between each prop
            float desiredHeight = spaceAvailable/(orderedProps.Count() - 1.0f);
            for (int i = 1; i < orderedProps.Count(); i++)
            {
                // Subtracting the gap moves downward because y grows upward.
                float moveY = orderedProps[i - 1].propBoundaryBottom - desiredHeight - orderedProps[i].propBoundaryTop;
                orderedProps[i].MoveY(moveY);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Each prop is moved up or down so its top meets the bottom of the prop above it; the
        /// topmost stays put.
        /// </summary>
        private void toolStripMenuItemVSpacingRemove_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionAny() || listBoxProps.SelectedItems.Count < 2)
            {
                return;
            }
            List<PropClass> orderedProps =
                listBoxProps.SelectedItems.OfType<PropClass>().OrderByDescending(p => p.CenterY).ToList();
            for (int i = 1; i < orderedProps.Count(); i++)
            {
                float moveY = orderedProps[i - 1].propBoundaryBottom - orderedProps[i].propBoundaryTop;
                orderedProps[i].MoveY(moveY);
            }
            glControl1.Invalidate();
        }

        /// <summary>
        /// Props mode shows the Prop and Format menus and enables bulb size, since those commands
        /// cast the selection to props.
        /// </summary>
        private void propsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            propsToolStripMenuItem.Checked = true;
            groupsToolStripMenuItem.Checked = false;
            toolStripDropDownButtonProp.Visible = true;
            toolStripDropDownButtonFormat.Visible = true;
            toolStripDropDownButtonGroup.Visible = false;
            trackBarBulbSize.Enabled = true;
            LoadListOfPropsOrGroups();
            glControl1.Invalidate();
        }

        /// <summary>
        /// Groups mode hides the prop-only menus and disables bulb size, so no command that casts
        /// selected items to PropClass can run on groups.
        /// </summary>
        private void groupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            propsToolStripMenuItem.Checked = false;
            groupsToolStripMenuItem.Checked = true;
            toolStripDropDownButtonProp.Visible = false;
            toolStripDropDownButtonFormat.Visible = false;
            toolStripDropDownButtonGroup.Visible = true;
            trackBarBulbSize.Enabled = false;
            LoadListOfPropsOrGroups();
            glControl1.Invalidate();
        }

        /// <summary>
        /// A new group is built and added only when the dialog returns OK; cancelling changes
        /// nothing.
        /// </summary>
        private void ShowGroupDialog(FormPropGroup d)
        {
            d.StartPosition = FormStartPosition.CenterParent;
            if (d.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            PropGroup group = new PropGroup();
            d.Form2Object(group);
            m_preview.propGroups.Add(group);
            LoadListOfPropsOrGroups();
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// The dialog lists selected groupable props first, checked, and then the other groupable
        /// props, unchecked. A warning is shown when any selected prop is not groupable, but the
        /// dialog still opens.
        /// </summary>
        private void createGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var d = new FormPropGroup();
            // Load selected items first.
            int count = 0;
            foreach (PropClass p in listBoxProps.SelectedItems)
            {
                if (p.IsGroupable)
                {
                    d.AddItem(p, true);
                    count++;
                }
            }
            if (count != listBoxProps.SelectedItems.Count)
            {
                MessageBox.Show(this,
                    @"Props added to a group must have a string type of RGB and be sequenced using the Pixel Editor. One or more of the items you selected do not meet this criteria.",
                    @"Warning");
            }
            // Then load everything else.
            for (int i = 0; i < listBoxProps.Items.Count; i++)
            {
                // List items are cast to PropClass; this command is on the Prop menu, which is
                // only visible in props mode.
                var p = (PropClass) listBoxProps.Items[i];
                if (p.IsGroupable && !listBoxProps.GetSelected(i))
                {
                    d.AddItem(p, false);
                }
            }
            ShowGroupDialog(d);
        }


        /// <summary>
        /// Creating from the group menu starts with every groupable prop in the preview offered and
        /// none checked.
        /// </summary>
        private void createToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormPropGroup d = new FormPropGroup();
            // Load everything.
            foreach (PropClass p in m_preview.props.ObjectList())
            {
                if (p.IsGroupable)
                {
                    d.AddItem(p, false);
                }
            }
            ShowGroupDialog(d);
        }

        /// <summary>
        /// Current members come first, checked, and then the other groupable props, unchecked. On
        /// OK the dialog writes back into the same group object, so the list keeps its entry and is
        /// not rebound.
        /// </summary>
        private void ModifyGroup(PropGroup group)
        {
            if (group == null)
            {
                return;
            }
            var dlg = new FormPropGroup();
            dlg.Object2Form(group);  // Populate the dialog with the selected group
            List<PropClass> orgprops = group.GetPropList();
            // Load selected items first.
            foreach (PropClass p in orgprops)
            {
                if (p.IsGroupable)
                {
                    dlg.AddItem(p, true);
                }
            }
            // Then load everything else.
            foreach (PropClass p in m_preview.props.ObjectList())
            {
                if (p.IsGroupable && !orgprops.Contains(p))
                {
                    dlg.AddItem(p, false);
                }
            }
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            dlg.Form2Object(group);
            glControl1.Invalidate();
            m_preview.onPropsChanged(EventArgs.Empty);
        }

        private void modifyGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckSelectionSingle())
            {
                return;
            }
            ModifyGroup((PropGroup)listBoxProps.SelectedItem);
        }

        private void deleteGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeletePropsOrGroups();
        }

        /// <summary>
        /// Shows transparency as the inverse of opacity; slider position 0 shows "0%", and position
        /// 15 (opacity 15) shows 1 - 15/255, about "94%".
        /// </summary>
        private void SetTransparencyLabel()
        {
            double transparencyValue = 1.0 - OpacityTrackbarValue / 255.0;
            labelBulbTransparencyValue.Text = transparencyValue.ToString("0%");
        }

        /// <summary>
        /// ValueChanged also fires when code sets the value, so the label stays in step when the
        /// selection fills the slider.
        /// </summary>
        private void trackBarBulbSize_ValueChanged(object sender, EventArgs e)
        {
            labelBulbSizeValue.Text = trackBarBulbSize.Value.ToString();
        }

        private void trackBarTransparency_ValueChanged(object sender, EventArgs e)
        {
            SetTransparencyLabel();
        }
    }
}
