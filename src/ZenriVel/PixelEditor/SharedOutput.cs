/*
 * Draws prop previews with OpenGL and can also send the matching intensities to lighting channels
 * through CommClient. PaintPreview colors bulbs in the sequence preview's vertex buffer from
 * composite channel intensities at a tick. PaintMix turns a mixer's colors into bulbs drawn
 * between PaintStart and PaintEnd, and PaintDesign draws props in design view. Lighting output is
 * bracketed by CommClient.StartBlock and SendBlock, with SetLightingChannel calls in between.
 * Static state holds the background texture handle, keyed to the last background file name, and
 * playback settings copied from PE_Registry when the class is first used.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;

using OpenTK.Graphics.OpenGL;

using ZenriVel.DotNetShared;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    public static class SharedOutput
    {
        /// <summary>
        /// OpenGL texture name of the loaded background image, where 0 means none is loaded.
        /// SetBackground, ClearBackgroundTexture and PaintPreview all read or change it.
        /// </summary>
        static int m_texture = 0;

        /// <summary>
        /// These are plain fields copied from PE_Registry once, at type initialization, so later
        /// changes in the registry are seen only if something assigns these fields again.
        /// </summary>
        internal static bool ShowBackgroundImageOnPlayback
            = PE_Registry.ShowBackgroundImageOnPlayback;

        internal static bool FastPlaybackMarker
            = PE_Registry.FastPlaybackMarker;
        
        internal static bool PlaybackAlwaysOnTop
            = PE_Registry.PlaybackAlwaysOnTop;

        internal static PlaybackLocationEnum PlaybackLocation 
            = PE_Registry.PlaybackLocation;

// ---------------------- Private Static Instances ---------------
        static string m_LastBackgroundFile = string.Empty;

        /// <summary>
        /// Each list holds one color. PropNodePaint picks colors by bulb index modulo the list
        /// length, so a one-entry list paints every bulb in that color.
        /// </summary>
        static List<Color> firstNodeColorList = new List<Color>() { Color.Blue };
        static List<Color> selectedColor = new List<Color>() { Color.Yellow };
        static List<Color> unselectedColor = new List<Color>() { Color.White };

        /// <summary>
        /// Passes the channel's addressing fields straight to CommClient, with the device type cast
        /// to int.
        /// </summary>
        static void SetLightingChannel(ChannelStruct ch, byte intensity)
        {
            CommClient.SetChannel((int)ch.devtype, ch.netnum, ch.unitnum, ch.circuit, intensity);
        }

        /// <summary>
        /// Draws each screen coordinate of the node at its position plus the offset in
        /// sizeAndOffset, at size sizeAndOffset.Size. Bulb i takes colorList[i % Count], so five
        /// bulbs with two colors get colors 0,1,0,1,0. A previewBrightness below 1 darkens the
        /// color. The return value is the number of bulbs actually drawn.
        /// </summary>
        static int PropNodePaint(PropNodeClass node, List<Color> colorList, RectangleF sizeAndOffset, PropClass prop)
        {
            // An empty list returns before the modulo below, which would otherwise divide by zero.
            if (colorList.Count == 0)
                return 0;

            int count = node.ScreenCoords.Count;
            int visibleBulbCount = 0;
            for (int i = 0; i < count; ++i)
            {
                float bri = node.ScreenCoords[i].previewBrightness;
                Color c = bri < 1.0f ? ColorUtils.Darken(colorList[i % colorList.Count], bri)
                                     : colorList[i % colorList.Count];
                // Fully black bulbs are neither drawn nor counted, so a dark node adds nothing to
                // the return value.
                if (c.R > 0 || c.G > 0 || c.B > 0)
                {
                    float x = node.ScreenCoords[i].ScreenX + sizeAndOffset.X;
                    float y = node.ScreenCoords[i].ScreenY + sizeAndOffset.Y;
                    VboPreviewHiRes.DrawBulbShape(x, y, sizeAndOffset.Size, prop.BulbShape, c, prop.Opacity);
                    ++visibleBulbCount;
                }
            }
            return visibleBulbCount;
        }

        /// <summary>
        /// Turns on alpha blending (source alpha, one minus source alpha) and opens a triangle
        /// batch. PaintEnd must follow, because it calls GL.End and turns blending off again.
        /// </summary>
        public static void PaintStart()
        {
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.Begin(PrimitiveType.Triangles);
        }

        public static void PaintEnd()
        {
            GL.End();
            GL.Disable(EnableCap.Blend);
        }

        /// <summary>
        /// Resetting the handle to 0 stops a second call from deleting the texture again, and it
        /// makes PaintPreview skip the background.
        /// </summary>
        internal static void ClearBackgroundTexture()
        {
            if (m_texture != 0)
            {
                GL.DeleteTextures(1, ref m_texture);
                m_texture = 0;
            }
        }

        /// <summary>
        /// Does nothing when the name matches the previous call, so repeated calls do not reload
        /// the image. Otherwise it frees the old texture and loads the new file if it exists. A
        /// load exception is swallowed and leaves m_texture at 0.
        /// </summary>
        internal static void SetBackground(string filename)
        {
            if (m_LastBackgroundFile == filename)
                return;

            ClearBackgroundTexture();

            if (string.IsNullOrEmpty(filename) == false && File.Exists(filename)) 
            {
                try
                {
                    m_texture = OpenGLUtils.LoadTexture(filename);
                }
                catch (Exception)
                {
                }
            }

            // The name is stored even when the file is missing or failed to load, so the same name
            // is not tried again until a different one has been set.
            m_LastBackgroundFile = filename;
        }

        /// <summary>
        /// Returns early for an empty window or a sequence without a preview. It matches the vertex
        /// buffer to the window, draws the background, and sets bulb colors for every ready prop.
        /// Then it uploads and paints the buffer, and optionally sends one lighting block. Groups
        /// and props that need recalculation are skipped.
        /// </summary>
        public static void PaintPreview(SequenceClass sequence, int tick, Size winsize, bool sendLightingCommands)
        {
            if (winsize.Width <= 0 || winsize.Height <= 0 || sequence.Preview == null)
                return;

            // The buffer is fitted to the window size before any bulb colors are written into it.
            sequence.Preview.UpdateVboIfNeeded(winsize.Width, winsize.Height);

            if (sendLightingCommands)
            {
                // Every SetLightingChannel call in the loop falls between this StartBlock and the
                // SendBlock at the end.
                CommClient.StartBlock();
            }

            // The background is drawn before the buffer is painted, so the bulbs appear over it,
            // dimmed by the sequence's playback brightness.
            if (m_texture != 0 && ShowBackgroundImageOnPlayback == true)
            {
                OpenGLUtils.PaintBackgroundTexture(m_texture, sequence.PlaybackBrightness);
            }

            VboPreviewBase vbo = sequence.Preview.vbo;

            foreach (SequencePropBase d in sequence.SeqPropList)
            {
                if (d.NeedsRecalc() == false)
                {
                    PropClass prop = d.PropOrGroup as PropClass;
                    if (prop != null)
                    {
                        // TryEnter with no timeout returns at once. If another thread holds the
                        // lock on d, this prop is skipped for this frame instead of stalling the
                        // render. The finally block releases the lock only when it was acquired.
                        bool gotLock = false;

                        try
                        {
                            Monitor.TryEnter(d, ref gotLock);
                            if (gotLock == true)
                            {
                                // Channel counter for GetCompositeIntensity. It advances once for
                                // each channel read, so the nodes of a prop read consecutive
                                // channels in NodeList order.
                                int idx = 0;

                                switch (prop.StringType)
                                {
                                    case PropStringType.kTraditional:
                                        {
                                            // A traditional prop with no colors is skipped
                                            // completely, which also keeps the modulo on the color
                                            // count below from dividing by zero.
                                            if (prop.TraditionalColorList.Count > 0)
                                            {
                                                switch (prop.TraditionalType)
                                                {
                                                    // Chase uses one channel per color on each node.
                                                    // With three colors, node 0 reads channels 0 to 2
                                                    // and node 1 reads channels 3 to 5. Each color is
                                                    // darkened by its channel intensity divided by 255,
                                                    // and the node's bulbs cycle through the darkened
                                                    // colors.
                                                    case PropTraditionalType.kChase:
                                                        {
                                                            foreach (PropNodeClass node in prop.NodeList)
                                                            {
                                                                List<Color> colorList = new List<Color>();
                                                                for (int i = 0; i < prop.TraditionalColorList.Count; ++i)
                                                                {
                                                                    byte intensity = d.GetCompositeIntensity(idx, tick);
                                                                    ++idx;
                                                                    float bri = intensity / 255.0f;

                                                                    colorList.Add(ColorUtils.Darken(prop.TraditionalColorList[i], bri));

                                                                    if (sendLightingCommands)
                                                                    {
                                                                        // Channel i of the node carries color i. The preview
                                                                        // uses the raw intensity, but the output goes
                                                                        // through the prop's dimming curve.
                                                                        SetLightingChannel(node.Channels[i], prop.ApplyDimmingCurve(intensity));
                                                                    }
                                                                }

                                                                int count = node.ScreenCoords.Count;
                                                                for (int i = 0; i < count; ++i)
                                                                {
                                                                    vbo.SetBulbColor(node.ScreenCoords[i].BulbIdx, colorList[i % colorList.Count], prop.Opacity);
                                                                }
                                                            }
                                                        }
                                                        break;

                                                    // Twinkle uses one channel per node. Every color is
                                                    // darkened by that single brightness, and only the
                                                    // node's first channel receives the output.
                                                    case PropTraditionalType.kTwinkle:
                                                        {
                                                            foreach (PropNodeClass node in prop.NodeList)
                                                            {
                                                                List<Color> colorList = new List<Color>();

                                                                byte intensity = d.GetCompositeIntensity(idx, tick);
                                                                ++idx;
                                                                float bri = intensity / 255.0f;

                                                                for (int i = 0; i < prop.TraditionalColorList.Count; ++i)
                                                                {
                                                                    colorList.Add(ColorUtils.Darken(prop.TraditionalColorList[i], bri));
                                                                }

                                                                if (sendLightingCommands)
                                                                {
                                                                    SetLightingChannel(node.Channels[0], prop.ApplyDimmingCurve(intensity));
                                                                }

                                                                int count = node.ScreenCoords.Count;
                                                                for (int i = 0; i < count; ++i)
                                                                {
                                                                    vbo.SetBulbColor(node.ScreenCoords[i].BulbIdx, colorList[i % colorList.Count], prop.Opacity);
                                                                }
                                                            }
                                                        }
                                                        break;

                                                    // NoChase also uses one channel per node. A bulb
                                                    // shows its color only when the intensity is exactly
                                                    // 255 and a 1-in-7 random draw hits, so any lower
                                                    // intensity shows as black. The raw intensity is
                                                    // sent without the dimming curve.
                                                    case PropTraditionalType.kNoChase:
                                                        {
                                                            Random r = RandomProvider.GetThreadRandom();

                                                            foreach (PropNodeClass node in prop.NodeList)
                                                            {
                                                                byte intensity = d.GetCompositeIntensity(idx, tick);
                                                                ++idx;

                                                                if (sendLightingCommands)
                                                                {
                                                                    SetLightingChannel(node.Channels[0], intensity);
                                                                }

                                                                int count = node.ScreenCoords.Count;
                                                                for (int i = 0; i < count; ++i)
                                                                {
                                                                    Color c = (intensity == 255 && r.Next(7) == 0) ? prop.TraditionalColorList[i % prop.TraditionalColorList.Count] : Color.Black;
                                                                    vbo.SetBulbColor(node.ScreenCoords[i].BulbIdx, c, prop.Opacity);
                                                                }
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                        }
                                        break;

                                    // RGB and RGB16 are handled the same way. Each node uses three
                                    // channels, and offsetR, offsetG and offsetB pick which of
                                    // them holds each component. For example, with offsetR 1,
                                    // offsetG 0 and offsetB 2, the second node's red comes from
                                    // channel 3 + 1 = 4.
                                    case PropStringType.kRGB:
                                    case PropStringType.kRGB16:
                                        {
                                            foreach (PropNodeClass node in prop.NodeList)
                                            {
                                                Color c = Color.FromArgb(
                                                        d.GetCompositeIntensity(idx + prop.offsetR, tick),
                                                        d.GetCompositeIntensity(idx + prop.offsetG, tick),
                                                        d.GetCompositeIntensity(idx + prop.offsetB, tick));

                                                if (sendLightingCommands)
                                                {
                                                    SetLightingChannel(node.Channels[prop.offsetR], prop.ApplyDimmingCurve(c.R));
                                                    SetLightingChannel(node.Channels[prop.offsetG], prop.ApplyDimmingCurve(c.G));
                                                    SetLightingChannel(node.Channels[prop.offsetB], prop.ApplyDimmingCurve(c.B));
                                                }

                                                // The counter steps by three per node, whatever the
                                                // offsets are, so the offsets must point within the
                                                // node's three channels.
                                                idx += 3;

                                                int count = node.ScreenCoords.Count;
                                                for (int i = 0; i < count; ++i)
                                                {
                                                    vbo.SetBulbColor(node.ScreenCoords[i].BulbIdx, c, prop.Opacity);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        finally
                        {
                            if (gotLock == true)
                            {
                                Monitor.Exit(d);
                            }
                        }
                    }
                }
            }

            // Colors are uploaded once, after every prop has been visited, and then drawn. The
            // lighting block is sent after the frame is painted.
            vbo.SendColorData();
            vbo.PaintBuffers();

            if (sendLightingCommands)
            {
                CommClient.SendBlock();
            }
        }

        /// <summary>
        /// Selected props are drawn yellow. Unselected traditional props with colors cycle through
        /// their own colors, and everything else is white. The node at FirstNodeIdx is remembered,
        /// and for an RGB prop with more than one node it is drawn again in blue to mark where the
        /// string starts.
        /// </summary>
        public static void PaintDesign(PropClass prop, bool isSelected, RectangleF sizeAndOffset)
        {
            List<Color> colorList = isSelected ? selectedColor : unselectedColor;
            int idx = 0;

            PropNodeClass firstNode = null;

            foreach (PropNodeClass node in prop.NodeList)
            {
                if (isSelected == false &&
                    prop.StringType == PropStringType.kTraditional &&
                    prop.TraditionalColorList.Count > 0)
                {
                    // ignore chase order
                    PropNodePaint(node, prop.TraditionalColorList, sizeAndOffset, prop);
                }
                else
                {
                    PropNodePaint(node, colorList, sizeAndOffset, prop);
                }

                // idx counts nodes, so after the loop it equals the node count checked below.
                if (idx == prop.FirstNodeIdx)
                {
                    firstNode = node;
                }

                ++idx;
            }

            if (prop.StringType == PropStringType.kRGB &&
                idx > 1 &&
                firstNode != null)
            {
                // The width and height are doubled while X and Y stay the same. PropNodePaint
                // passes Size to DrawBulbShape, so the marker bulb comes out twice as large.
                RectangleF rectangle = new RectangleF(sizeAndOffset.X, sizeAndOffset.Y, sizeAndOffset.Width * 2, sizeAndOffset.Height * 2);

                PropNodePaint(firstNode, firstNodeColorList, rectangle, prop);
            }
        }

        /// <summary>
        /// Turns one mixer color into the node's preview colors and channel outputs, then draws it
        /// through PropNodePaint. It returns the number of visible bulbs. Convert.ToByte on bri *
        /// 255 rounds to the nearest value and throws OverflowException outside 0 to 255, so bri
        /// must stay between 0 and 1.
        /// </summary>
        static int PaintPropNodeMix(PropNodeClass node, PropClass prop, Color effectColor, RectangleF sizeAndOffset,
                                    bool sendLightingCommands)
        {
            List<Color> colorList = new List<Color>();

            if (prop.StringType == PropStringType.kTraditional)
            {
                switch (prop.TraditionalType)
                {
                    // Chase gets one brightness per color channel from
                    // ApplyEffectColorToTradLight. That brightness both darkens the preview color
                    // and drives the matching channel.
                    case PropTraditionalType.kChase:
                        {
                            for (int chIdx = 0; chIdx < prop.TraditionalColorList.Count; ++chIdx)
                            {
                                Color ch = prop.TraditionalColorList[chIdx];
                                float bri = ColorUtils.ApplyEffectColorToTradLight(effectColor, ch);
                                colorList.Add(ColorUtils.Darken(ch, bri));

                                if (sendLightingCommands)
                                {
                                    SetLightingChannel(node.Channels[chIdx], prop.ApplyDimmingCurve(Convert.ToByte(bri * 255)));
                                }
                            }
                        }
                        break;

                    // Twinkle uses the HSL brightness of the effect color for every color and
                    // drives only the first channel. For pure red (255,0,0) the brightness is 0.5,
                    // so 127.5 rounds to an output of 128.
                    case PropTraditionalType.kTwinkle:
                        {
                            float bri = effectColor.GetBrightness();

                            for (int chIdx = 0; chIdx < prop.TraditionalColorList.Count; ++chIdx)
                            {
                                Color ch = prop.TraditionalColorList[chIdx];
                                colorList.Add(ColorUtils.Darken(ch, bri));
                            }

                            if (sendLightingCommands)
                            {
                                SetLightingChannel(node.Channels[0], prop.ApplyDimmingCurve(Convert.ToByte(bri * 255)));
                            }
                        }
                        break;

                    // NoChase paints black, so PropNodePaint draws no bulbs and no channel is
                    // sent.
                    case PropTraditionalType.kNoChase:
                        {
                            colorList.Add(Color.Black);
                        }
                        break;
                }
            }
            else
            {
                // A non-traditional prop shows the effect color itself and sends its three
                // components on the offset channels, as PaintPreview does.
                colorList.Add(effectColor);

                if (sendLightingCommands)
                {
                    SetLightingChannel(node.Channels[prop.offsetR], prop.ApplyDimmingCurve(effectColor.R));
                    SetLightingChannel(node.Channels[prop.offsetG], prop.ApplyDimmingCurve(effectColor.G));
                    SetLightingChannel(node.Channels[prop.offsetB], prop.ApplyDimmingCurve(effectColor.B));
                }
            }

            return PropNodePaint(node, colorList, sizeAndOffset, prop);
        }

        /// <summary>
        /// Holds the lock on mixer for the whole paint and waits for it, unlike the TryEnter in
        /// PaintPreview. Drawing sits between PaintStart and PaintEnd, and output sits inside one
        /// lighting block. A single prop samples the mixer at each node's BufferX and BufferY. A
        /// group maps each member's nodes into the group buffer according to its arrangement.
        /// </summary>
        public static void PaintMix(IPropPlayback mixer, MixChannel mixIdx, RectangleF sizeAndOffset,
                                    bool sendLightingCommands)
        {
            lock (mixer)
            {
                if (sendLightingCommands)
                {
                    CommClient.StartBlock();
                }

                PaintStart();

                if (mixer.PropOrGroup is PropClass)
                {
                    PropClass prop = (PropClass)mixer.PropOrGroup;
                    foreach (PropNodeClass node in prop.NodeList)
                    {
                        Color c = mixer.GetMixedColor(
                                            mixIdx,
                                            node.BufferX,
                                            node.BufferY);

                        PaintPropNodeMix(node, prop, c, sizeAndOffset, sendLightingCommands);
                    }
                }
                else if (mixer.PropOrGroup is PropGroup)
                {
                    PropGroup group = (PropGroup)mixer.PropOrGroup;
                    List<PropClass> props = group.GetPropList();
                    int offset = 0;

                    switch (group.Arrangement)
                    {
                        // Members sit side by side, so x is shifted by the widths of the members
                        // before it. With widths 10 and 20, a node of the second member at BufferX
                        // 3 is sampled at x 13.
                        case PropGroupArrangement.kHorizontal:
                            for (int i = 0; i < props.Count; ++i)
                            {
                                foreach (PropNodeClass node in props[i].NodeList)
                                {
                                    Color c = mixer.GetMixedColor(
                                                        mixIdx,
                                                        node.BufferX + offset,
                                                        node.BufferY);

                                    PaintPropNodeMix(node, props[i], c, sizeAndOffset, sendLightingCommands);
                                }
                                offset += props[i].BufferWi;
                            }
                            break;

                        // x is rescaled from the member's width to the group width, and y is
                        // stacked by heights. With a group width of 50 and a member width of 10,
                        // BufferX 3 gives 3 * 50 / 10 = 15. Multiplying before the integer
                        // division keeps the precision.
                        case PropGroupArrangement.kPixelWise:
                            int groupwidth = group.BufferWi;
                            for (int i = 0; i < props.Count; ++i)
                            {
                                foreach (PropNodeClass node in props[i].NodeList)
                                {
                                    int x = node.BufferX * groupwidth / props[i].BufferWi;
                                    Color c = mixer.GetMixedColor(
                                                        mixIdx,
                                                        x,
                                                        node.BufferY + offset);

                                    PaintPropNodeMix(node, props[i], c, sizeAndOffset, sendLightingCommands);
                                }
                                offset += props[i].BufferHt;
                            }
                            break;

                        // Members are stacked, so y is shifted by the heights of the members
                        // before them, and x is used unchanged.
                        case PropGroupArrangement.kVertical:
                            for (int i = 0; i < props.Count; ++i)
                            {
                                foreach (PropNodeClass node in props[i].NodeList)
                                {
                                    Color c = mixer.GetMixedColor(
                                                        mixIdx,
                                                        node.BufferX,
                                                        node.BufferY + offset);

                                    PaintPropNodeMix(node, props[i], c, sizeAndOffset, sendLightingCommands);
                                }
                                offset += props[i].BufferHt;
                            }
                            break;
                        // The sample point comes from the node's first screen coordinate, taken
                        // relative to the group's left and bottom boundary and scaled by
                        // PreviewResMultiplier. With ScreenX 12.5, a left boundary of 10 and a
                        // multiplier of 4, x is 10. The offset is not used here, and each node
                        // needs at least one screen coordinate.
                        case PropGroupArrangement.kMatrix:
                            int groupRes = group.PreviewResMultiplier;
                            for (int i = 0; i < props.Count; ++i)
                            {
                                foreach (PropNodeClass node in props[i].NodeList)
                                {
                                    int x = (int)((node.ScreenCoords[0].ScreenX - group.propBoundaryLeft) * groupRes);
                                    int y = (int)((node.ScreenCoords[0].ScreenY - group.propBoundaryBottom) * groupRes);
                                    Color c = mixer.GetMixedColor(
                                                        mixIdx,
                                                        x,
                                                        y);

                                    PaintPropNodeMix(node, props[i], c, sizeAndOffset, sendLightingCommands);
                                }
                            }
                            break;
                    }
                }

                // The triangle batch is closed before the lighting block is sent, and both happen
                // while the mixer lock is still held.
                PaintEnd();

                if (sendLightingCommands)
                {
                    CommClient.SendBlock();
                }
            }
        }

        /// <summary>
        /// Sets an orthographic projection around the prop or group bounds, with margins that make
        /// both axes span the same world distance. It returns a rectangle at 0,0 whose size is
        /// EffectBulbSize pixels expressed in world units. A null argument returns an all-zero
        /// rectangle and leaves the projection untouched. GL.Ortho multiplies onto whatever matrix
        /// is current.
        /// </summary>
        public static RectangleF SetScaleForEffectPlayback(IPropOrGroup PropOrGroup, Size ctrlSize)
        {
            RectangleF scale_rect = new RectangleF();
            scale_rect.X = 0;
            scale_rect.Y = 0;

            if(PropOrGroup != null)
            {
                double xLeft = PropOrGroup.propBoundaryLeft;
                double xRight = PropOrGroup.propBoundaryRight;
                double yBottom = PropOrGroup.propBoundaryBottom;
                double yTop = PropOrGroup.propBoundaryTop;
                // Clamping the range to 0.001 keeps a flat or zero-size prop from giving a zero
                // span.
                double xRange = Math.Max(.001d, xRight - xLeft);
                double yRange = Math.Max(.001d, yTop - yBottom);
                // Each side starts with a margin of one fifteenth of its range.
                double add_x = xRange / 15d;
                double add_y = yRange / 15d;

                if (xRange > yRange)
                {
                    // For example, with x range 30 and y range 10, add_x is 2 and add_y is 2 + 10,
                    // so both axes span 34.
                    add_y = add_x + (xRange - yRange) / 2;
                }
                else
                {
                    // When the height is greater or equal, the x margin is widened instead. With
                    // an x range of 10 and a y range of 30, add_y is 2 and add_x is 2 + 10 = 12,
                    // so both axes span 34.
                    add_x = add_y + (yRange - xRange) / 2;
                }

                // With a span of 34, an EffectBulbSize of 5 and a control 680 pixels wide, the
                // width is 34 * 5 / 680 = 0.25 world units, which is 5 pixels in world units.
                scale_rect.Width = (float)(xRange + (add_x * 2)) * PropOrGroup.EffectBulbSize / ctrlSize.Width;
                scale_rect.Height = (float)(yRange + (add_y * 2)) * PropOrGroup.EffectBulbSize / ctrlSize.Height;

                GL.Ortho(xLeft - add_x,
                        xRight + add_x,
                        yBottom - add_y,
                        yTop + add_y,
                        -1, 1);
            }

            return scale_rect;
        }
    }
}
