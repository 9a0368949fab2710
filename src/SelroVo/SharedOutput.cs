/*
 * Draws light props with OpenGL in three views and can send the same intensities to lighting
 * hardware through CommClient. For sequence playback, PaintPreview reads each prop's intensities
 * at a tick, turns them into bulb colors written into the preview's vertex buffer, then uploads
 * and paints that buffer. For effect previews, SetScaleForEffectPlayback sets the projection and
 * returns the bulb size. PaintMix then samples the mixer once per node, and PaintPropNodeMix turns
 * each sample into bulb colors and channel values, which PropNodePaint draws between PaintStart
 * and PaintEnd. The background texture handle and its file name, the glitter Random and the fixed
 * color lists are shared static state, and each paint call brackets its lighting commands with
 * CommClient.StartBlock and SendBlock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SelroVoLib;
using LorriNix;
using OpenTK.Graphics.OpenGL;
using System.Drawing;
using System.IO;
using OpenTK;

namespace SelroVo
{
    public static class SharedOutput
    {
        /// <summary>
        /// Used only by the single-channel glitter mode in PaintPreview, to decide per bulb and per
        /// frame whether it lights.
        /// </summary>
        static Random random = new Random();

        /// <summary>
        /// OpenGL texture name of the loaded background image; 0 means none is loaded, and every
        /// caller tests that before using or deleting it.
        /// </summary>
        static int m_texture = 0;
        /// <summary>
        /// Read from the registry once, when the class is first used; PaintPreview checks it on
        /// every frame together with m_texture.
        /// </summary>
        internal static bool ShowBackgroundImageOnPlayback = PE_Registry.ShowBackgroundImageOnPlayback;
        static string m_LastBackgroundFile = string.Empty;

        /// <summary>
        /// Single-color lists, so PropNodePaint's index cycling gives every bulb of a node the same
        /// color.
        /// </summary>
        static List<Color> firstNodeColorList = new List<Color>() { Color.Blue };
        static List<Color> selectedColor = new List<Color>() { Color.Yellow };
        static List<Color> unselectedColor = new List<Color>() { Color.White };

        /// <summary>
        /// Forwards the channel's device type, network, unit and circuit with one intensity byte;
        /// the device type enum is passed as an int.
        /// </summary>
        static void SetLightingChannel(SelroVoLib.ChannelStruct ch, byte intensity)
        {
            CommClient.SetChannel((int)ch.devtype, ch.netnum, ch.unitnum, ch.circuit, intensity);
        }

        /// <summary>
        /// Draws each bulb of a node. Colors cycle through colorList by bulb index, so with three
        /// colors bulb 4 uses colorList[1]. A preview brightness below 1 darkens the color, and the
        /// bulb's screen position is shifted by the X and Y of sizeAndOffset and drawn at its Size.
        /// Returning early on an empty list also avoids the modulo by zero below.
        /// </summary>
        static void PropNodePaint(PropNodeClass node, List<Color> colorList, RectangleF sizeAndOffset, PropClass prop)
        {
            if (colorList.Count == 0)
            {
                return;
            }

            int c = node.ScreenCoords.Count;
            for (int i = 0; i < c; ++i)
            {
                float brightness = node.ScreenCoords[i].previewBrightness;
                Color tmp = brightness < 1
                    ? ColorUtils.Darken(colorList[i % colorList.Count], brightness)
                    : colorList[i % colorList.Count];

                // Bulbs whose color ends up fully black are not drawn at all, so unlit bulbs leave
                // the background visible.
                if (tmp.R > 0 || tmp.G > 0 || tmp.B > 0)
                {
                    float screenX = node.ScreenCoords[i].ScreenX + sizeAndOffset.X;
                    float screenY = node.ScreenCoords[i].ScreenY + sizeAndOffset.Y;
                    VBOhires.DrawBulbShape(screenX, screenY, sizeAndOffset.Size, prop.BulbShape, tmp, prop.Opacity);
                }
            }
        }

        /// <summary>
        /// Turns on standard alpha blending and opens a triangle batch. PaintMix draws its bulbs
        /// between this call and PaintEnd.
        /// </summary>
        public static void PaintStart()
        {
            GL.Enable(EnableCap.Blend);
            GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
            GL.Begin(PrimitiveType.Triangles);
        }

        /// <summary>
        /// The batch is closed before blending is turned off, because OpenGL does not accept most
        /// state changes between Begin and End.
        /// </summary>
        public static void PaintEnd()
        {
            GL.End();
            GL.Disable(EnableCap.Blend);
        }

        /// <summary>
        /// Resetting the handle to 0 lets PaintPreview see that no texture exists and keeps a
        /// second call from deleting the name again.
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
        /// Does nothing when the name matches the last one. Otherwise it frees the old texture and
        /// tries to load the new file, and any load exception is swallowed, which leaves m_texture
        /// at 0 so no background is painted. The name is recorded even when the file is missing or
        /// fails to load, so the same name is not retried until a different one is set.
        /// </summary>
        internal static void SetBackground(string filename)
        {
            if (m_LastBackgroundFile != filename)
            {
                ClearBackgroundTexture();

                if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
                {
                    try
                    {
                        m_texture = OpenGLUtils.LoadTexture(filename);
                    }
                    catch (Exception) { }
                }
                m_LastBackgroundFile = filename;
            }
        }

        public static void PaintPreview(SequenceClass sequence, int tick, Size winsize, bool sendLightingCommands)
        {
            // Returns before CommClient.StartBlock, so a zero-sized window or a sequence without a
            // preview never leaves a block open.
            if (winsize.Width <= 0 || winsize.Height <= 0 || sequence.Preview == null)
            {
                return;
            }

            // The buffer is brought up to date for the current window size before any bulb colors
            // are written into it.
            sequence.Preview.UpdateVboIfNeeded(winsize.Width, winsize.Height);

            if (sendLightingCommands)
            {
                CommClient.StartBlock();
            }

            // Painted before the props, so bulbs draw over the image, and dimmed by the sequence's
            // playback brightness.
            if (m_texture != 0 && ShowBackgroundImageOnPlayback)
            {
                OpenGLUtils.PaintBackgroundTexture(m_texture, sequence.PlaybackBrightness);
            }

            VBObase vbo = sequence.Preview.vbo;
            foreach (SequencePropBase seqprop in sequence.SeqPropList)
            {
                // Props waiting for recalculation get no color update and send no lighting
                // commands in this frame.
                if (seqprop.NeedsRecalc())
                {
                    continue;
                }

                // Only single props are painted here; entries whose PropOrGroup is not a PropClass
                // are skipped.
                PropClass prop = seqprop.PropOrGroup as PropClass;

                if (prop == null)
                {
                    continue;
                }

                bool gotLock = false;
                try
                {
                    // Does not block: if another thread holds this sequence prop, it is skipped
                    // for this frame rather than stalling the paint. The finally block releases
                    // the lock only when it was taken.
                    Monitor.TryEnter(seqprop, ref gotLock);
                    if (!gotLock)
                    {
                        continue;
                    }

                    int customIdx = 0; // customIdx = index into the data sent by the sequencer, or into the data stored in the file
                    switch (prop.StringType)
                    {
                        case PropStringType.TRADITIONAL_STRING:
                            if (prop.TraditionalColorList.Count > 0)
                            {
                                switch (prop.TraditionalType)
                                {
                                    // Each node uses one intensity per traditional color. With 4
                                    // colors, node 0 reads indices 0 to 3 and node 1 reads 4 to 7.
                                    // Channel j of the node receives color j's intensity through
                                    // the dimming curve, and the node's bulbs cycle through the
                                    // darkened colors.
                                    case PropTraditionalType.RGB_TO_4_COLOR:
                                        #region RGB to 4-color channels
                                        foreach (PropNodeClass node in prop.NodeList)
                                        {
                                            List<Color> tmpColorList = new List<Color>();
                                            for (int traditionalColor = 0; traditionalColor < prop.TraditionalColorList.Count; ++traditionalColor)
                                            {
                                                byte compositeIntensity = seqprop.GetCompositeIntensity(customIdx, tick);
                                                ++customIdx;
                                                // Scales the byte to 0 to 1 for darkening; for
                                                // example 128 gives about 0.502.
                                                float intensity = compositeIntensity / 255.0f;
                                                tmpColorList.Add(ColorUtils.Darken(prop.TraditionalColorList[traditionalColor], intensity));

                                                if (sendLightingCommands)
                                                {
                                                    SetLightingChannel(node.Channels[traditionalColor], prop.ApplyDimmingCurve((compositeIntensity)));
                                                }
                                            }

                                            int c = node.ScreenCoords.Count;
                                            for (int i = 0; i < c; ++i)
                                            {
                                                vbo.SetBulbColor(node.ScreenCoords[i].BulbIdx, tmpColorList[i % tmpColorList.Count], prop.Opacity);
                                            }
                                        }
                                        #endregion
                                        break;

                                    // One intensity per node darkens every traditional color
                                    // equally and is sent, through the dimming curve, on the
                                    // node's first channel only.
                                    case PropTraditionalType.CUSTOM_COLORS:
                                        #region Legacy Colors all same brightness
                                        foreach (PropNodeClass node in prop.NodeList)
                                        {
                                            List<Color> tmpColorList = new List<Color>();
                                            byte bt = seqprop.GetCompositeIntensity(customIdx, tick);
                                            ++customIdx;
                                            float i = bt / 255.0f;
                                            for (int traditionalColor = 0; traditionalColor < prop.TraditionalColorList.Count; ++traditionalColor)
                                            {
                                                tmpColorList.Add(ColorUtils.Darken(prop.TraditionalColorList[traditionalColor], i));
                                            }

                                            if (sendLightingCommands)
                                            {
                                                SetLightingChannel(node.Channels[0], prop.ApplyDimmingCurve(bt));
                                            }

                                            int c = node.ScreenCoords.Count;
                                            for (int j = 0; j < c; ++j)
                                            {
                                                vbo.SetBulbColor(node.ScreenCoords[j].BulbIdx, tmpColorList[j % tmpColorList.Count], prop.Opacity);
                                            }
                                        }
                                        #endregion
                                        break;

                                    // One intensity per node is sent raw, without the dimming
                                    // curve. Bulbs show their color only while the intensity is
                                    // exactly 255, and then each has a 1 in 7 chance per frame
                                    // because random.Next(7) returns 0 to 6; all others are drawn
                                    // black.
                                    case PropTraditionalType.CUSTOM_COLORS_SINGLE_CHANNEL:
                                        #region Legacy Colors random glitter
                                        foreach (PropNodeClass node in prop.NodeList)
                                        {
                                            byte bt = seqprop.GetCompositeIntensity(customIdx, tick);
                                            ++customIdx;

                                            if (sendLightingCommands)
                                            {
                                                SetLightingChannel(node.Channels[0], bt);
                                            }

                                            int c = node.ScreenCoords.Count;
                                            for (int i = 0; i < c; ++i)
                                            {
                                                Color color = bt == 255 && random.Next(7) == 0 ? prop.TraditionalColorList[i % prop.TraditionalColorList.Count] : Color.Black;
                                                vbo.SetBulbColor(node.ScreenCoords[i].BulbIdx, color, prop.Opacity);
                                            }
                                        }
                                        #endregion
                                        break;
                                }
                            }

                            break;

                        // Each node owns three consecutive intensities, and the offsets choose
                        // which slot is red, green and blue. With offsetR 1, offsetG 0 and offsetB
                        // 2, node 2 starts at customIdx 6 and reads red from 7, green from 6 and
                        // blue from 8. The same offsets pick the node's output channels.
                        case PropStringType.RGB_STRING:
                        case PropStringType.NON_ADDRESSABLE_RGB_STRING:
                            #region Color
                            foreach (PropNodeClass node in prop.NodeList)
                            {
                                Color color = Color.FromArgb(seqprop.GetCompositeIntensity(customIdx + prop.offsetR, tick),
                                                             seqprop.GetCompositeIntensity(customIdx + prop.offsetG, tick),
                                                             seqprop.GetCompositeIntensity(customIdx + prop.offsetB, tick));
                                if (sendLightingCommands)
                                {
                                    SetLightingChannel(node.Channels[prop.offsetR], prop.ApplyDimmingCurve(color.R));
                                    SetLightingChannel(node.Channels[prop.offsetG], prop.ApplyDimmingCurve(color.G));
                                    SetLightingChannel(node.Channels[prop.offsetB], prop.ApplyDimmingCurve(color.B));
                                }
                                customIdx += 3;

                                int c = node.ScreenCoords.Count;
                                for (int i = 0; i < c; ++i)
                                {
                                    vbo.SetBulbColor(node.ScreenCoords[i].BulbIdx, color, prop.Opacity);
                                }
                            }
                            #endregion
                            break;
                    }
                }
                finally
                {
                    if (gotLock)
                    {
                        Monitor.Exit(seqprop);
                    }
                }
            }

            // After every prop is processed, the colors are uploaded and drawn once. The lighting
            // block is sent last, so the hardware gets a whole frame at a time.
            vbo.SendColorData();
            vbo.PaintBuffers();

            if (sendLightingCommands)
            {
                CommClient.SendBlock();
            }
        }

        /// <summary>
        /// Selected props draw yellow. Unselected traditional props with colors show their own
        /// colors, and all others draw white. For RGB strings with at least two nodes, the node at
        /// FirstNodeIdx is drawn again in blue at double size to mark where the string starts. If
        /// FirstNodeIdx matches no node, no marker is drawn.
        /// </summary>
        public static void PaintDesign(PropClass prop, bool isSelected, RectangleF sizeAndOffset)
        {
            List<Color> colorList = isSelected ? selectedColor : unselectedColor;
            int idx = 0;
            PropNodeClass firstNode = null;
            foreach (PropNodeClass node in prop.NodeList)
            {
                if (!isSelected && prop.StringType == PropStringType.TRADITIONAL_STRING && prop.TraditionalColorList.Count > 0)
                {
                    PropNodePaint(node, prop.TraditionalColorList, sizeAndOffset, prop);
                }
                else
                {
                    PropNodePaint(node, colorList, sizeAndOffset, prop);
                }

                if (idx == prop.FirstNodeIdx)
                {
                    firstNode = node;
                }

                ++idx;
            }

            if (prop.StringType == PropStringType.RGB_STRING && idx > 1 && firstNode != null)
            {
                // X and Y stay the same and only the width and height double, so the marker bulb
                // sits at the same spot and is drawn twice as large.
                RectangleF doubleSizeOffset = new RectangleF(sizeAndOffset.X, sizeAndOffset.Y, sizeAndOffset.Width * 2, sizeAndOffset.Height * 2);
                PropNodePaint(firstNode, firstNodeColorList, doubleSizeOffset, prop);
            }
        }

        /// <summary>
        /// Turns one sampled effect color into the node's bulb colors and, when asked, its channel
        /// values, then draws the node.
        /// </summary>
        static void PaintPropNodeMix(PropNodeClass node, PropClass prop, Color effectColor, RectangleF sizeAndOffset, bool sendLightingCommands)
        {
            List<Color> colorList = new List<Color>();

            if (prop.StringType == PropStringType.TRADITIONAL_STRING)
            {
                switch (prop.TraditionalType)
                {
                    case PropTraditionalType.RGB_TO_4_COLOR:
                        for (int j = 0; j < prop.TraditionalColorList.Count; ++j)
                        {
                            Color color = prop.TraditionalColorList[j];
                            // The returned intensity times 255 must fall within 0 to 255, because
                            // Convert.ToByte throws outside the byte range and rounds inside it.
                            float intensity = ColorUtils.ApplyEffectColorToTradLight(effectColor, color);
                            colorList.Add(ColorUtils.Darken(color, intensity));

                            if (sendLightingCommands)
                            {
                                SetLightingChannel(node.Channels[j], prop.ApplyDimmingCurve(Convert.ToByte(intensity * 255)));
                            }
                        }
                        break;

                    case PropTraditionalType.CUSTOM_COLORS:
                        {
                            // Color.GetBrightness gives HSL lightness from 0 to 1. Pure red (255,
                            // 0, 0) gives 0.5, so the colors are darkened to half and 127.5 is
                            // rounded to 128 for the channel.
                            float brightness = effectColor.GetBrightness();
                            for (int j = 0; j < prop.TraditionalColorList.Count; ++j)
                            {
                                colorList.Add(ColorUtils.Darken(prop.TraditionalColorList[j], brightness));
                            }

                            if (sendLightingCommands)
                            {
                                SetLightingChannel(node.Channels[0], prop.ApplyDimmingCurve(Convert.ToByte(brightness * 255)));
                            }
                        }
                        break;

                    case PropTraditionalType.CUSTOM_COLORS_SINGLE_CHANNEL:
                        colorList.Add(Color.Black); // glitter effect - not worth it
                        break;
                }
            }
            else
            {
                // RGB and other non-traditional props take the effect color unchanged, with its
                // components sent on the channels at the prop's RGB offsets.
                colorList.Add(effectColor);
                if (sendLightingCommands)
                {
                    SetLightingChannel(node.Channels[prop.offsetR], prop.ApplyDimmingCurve(effectColor.R));
                    SetLightingChannel(node.Channels[prop.offsetG], prop.ApplyDimmingCurve(effectColor.G));
                    SetLightingChannel(node.Channels[prop.offsetB], prop.ApplyDimmingCurve(effectColor.B));
                }
            }

            PropNodePaint(node, colorList, sizeAndOffset, prop);
        }

        /// <summary>
        /// Holds the mixer's monitor for the whole frame, so any other code that locks the same
        /// object cannot change it while it is being sampled and drawn. Lighting commands and the
        /// GL triangle batch are both opened and closed inside the lock.
        /// </summary>
        public static void PaintMix(IPropPlayback mixer, MixChannel mixIdx, RectangleF sizeAndOffset, bool sendLightingCommands)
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
                        Color effectColor = mixer.GetMixedColor(mixIdx, node.BufferX, node.BufferY);
                        PaintPropNodeMix(node, prop, effectColor, sizeAndOffset, sendLightingCommands);
                    }
                }
                else if (mixer.PropOrGroup is PropGroup)
                {
                    PropGroup group = (PropGroup)mixer.PropOrGroup;
                    List<PropClass> propList = group.GetPropList();
                    switch (group.Arrangement)
                    {
                        // Props sit side by side in the mixer buffer, each shifted right by the
                        // widths of the props before it. With widths 10 and 20, the third prop's
                        // nodes are sampled from x = 30 onward.
                        case PropGroupArrangement.HORIZONTAL:
                            {
                                int xpos = 0;
                                for (int propIdx = 0; propIdx < propList.Count; ++propIdx)
                                {
                                    foreach (PropNodeClass node in propList[propIdx].NodeList)
                                    {
                                        Color effectColor = mixer.GetMixedColor(mixIdx, node.BufferX + xpos, node.BufferY);
                                        PaintPropNodeMix(node, propList[propIdx], effectColor, sizeAndOffset, sendLightingCommands);
                                    }

                                    xpos += propList[propIdx].BufferWi;
                                }
                            }
                            break;

                        // Same as the horizontal case but stacked, each prop shifted up by the
                        // buffer heights of the props before it.
                        case PropGroupArrangement.VERTICAL:
                            {
                                int ypos = 0;
                                for (int propIdx = 0; propIdx < propList.Count; ++propIdx)
                                {
                                    foreach (PropNodeClass node in propList[propIdx].NodeList)
                                    {
                                        Color effectColor = mixer.GetMixedColor(mixIdx, node.BufferX, node.BufferY + ypos);
                                        PaintPropNodeMix(node, propList[propIdx], effectColor, sizeAndOffset, sendLightingCommands);
                                    }

                                    ypos += propList[propIdx].BufferHt;
                                }
                            }
                            break;

                        // Each node is sampled at its first screen position relative to the
                        // group's left and bottom bounds, scaled by the group's multiplier. For
                        // example, ScreenX 12.5, left 10 and multiplier 4 give x = 10. Every node
                        // must have at least one screen coordinate.
                        case PropGroupArrangement.RANDOM:
                            int multiplier = group.PreviewResMultiplier;
                            for (int propIdx = 0; propIdx < propList.Count; ++propIdx)
                            {
                                foreach (PropNodeClass node in propList[propIdx].NodeList)
                                {
                                    int xpos = (int)((node.ScreenCoords[0].ScreenX - group.propBoundaryLeft) * multiplier);
                                    int ypos = (int)((node.ScreenCoords[0].ScreenY - group.propBoundaryBottom) * multiplier);
                                    Color effectColor = mixer.GetMixedColor(mixIdx, xpos, ypos); // get exact random position for its color
                                    PaintPropNodeMix(node, propList[propIdx], effectColor, sizeAndOffset, sendLightingCommands);
                                }
                            }
                            break;
                    }
                }

                PaintEnd();

                if (sendLightingCommands)
                {
                    CommClient.SendBlock();
                }
            }
        }

        /// <summary>
        /// Sets an orthographic projection around the prop's bounds with margins and returns the
        /// bulb size as a fraction of the control's size, with X and Y left at 0. With a null prop,
        /// nothing is projected and an empty rectangle is returned.
        /// </summary>
        public static RectangleF SetScaleForEffectPlayback(IPropOrGroup PropOrGroup, Size ctrlSize)
        {
            RectangleF sizeAndOffset = new RectangleF();
            sizeAndOffset.X = 0;
            sizeAndOffset.Y = 0;

            if (PropOrGroup != null)
            {
                double left = PropOrGroup.propBoundaryLeft, right = PropOrGroup.propBoundaryRight,
                       bottom = PropOrGroup.propBoundaryBottom, top = PropOrGroup.propBoundaryTop;
                // The 0.001 floor keeps a flat or single-point prop from producing a zero span,
                // which would collapse the projection and the margins.
                double w = Math.Max(0.001, right - left), h = Math.Max(0.001, top - bottom);
                double movex = w / 15, movey = h / 15; // add 1/15th as margins

                // Padding the shorter side makes the visible area square; w = 30, h = 10 gives
                // movex = 2 and movey = 2 + 10, so both sides span 34.
                if (w > h) // add extra padding to shorter side
                {
                    movey = movex + (w - h) / 2;
                }
                else
                {
                    movex = movey + (h - w) / 2;
                }

                // The padded span times the bulb size, divided by the control's pixel width. For
                // example, a span of 34, EffectBulbSize 3 and a width of 680 give 0.15.
                sizeAndOffset.Width = (float)(w + movex * 2) * PropOrGroup.EffectBulbSize / ctrlSize.Width;
                sizeAndOffset.Height = (float)(h + movey * 2) * PropOrGroup.EffectBulbSize / ctrlSize.Height;
                // GL.Ortho multiplies onto the current matrix, so the caller must have reset it
                // for these bounds to map exactly onto the control.
                GL.Ortho(left - movex, right + movex, bottom - movey, top + movey, -1, 1);
            }

            return sizeAndOffset;
        }
    }
}
