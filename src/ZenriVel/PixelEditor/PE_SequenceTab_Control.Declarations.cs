/*
 * Declares helper types and a calculation loop for the sequence tab control. The loop waits on the
 * shared sequence's queued calculation tasks and re-arms itself after each fault-free round. It
 * stops and marks the intensity data bad on the first fault.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenriVel.PixelEditor.Controls;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using ZenriVel.PixelEditor.Effects;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using ZenriVel.PixelEditor.Core;

namespace ZenriVel.PixelEditor
{
    public partial class PE_SequenceTab_Control : UserControl
    {
        #region Declarations
 
        /// <summary>
        /// Point is a struct and cannot be null, so int.MinValue in both coordinates serves as the
        /// "no marker" value.
        /// </summary>
        private static readonly Point InvalidPlaybackMarker = new Point(int.MinValue, int.MinValue);

        private class VisualEffectsMenuItem
        {
            /// <summary>
            /// Because the field is readonly, its coordinates can change only in the constructor.
            /// </summary>
            private readonly Rectangle location = new Rectangle();

            public VisualEffectsMenuItem(string effect, int x, int y, int width, int height)
            {
                Effect = effect;
                location.X = x;
                location.Y = y;
                location.Width = width;
                location.Height = height;
            }

            public string Effect { get; private set; }

            /// <summary>
            /// Rectangle.Contains counts the left and top edges but not the right and bottom. For
            /// example, with x=0 and width=10, x=10 is outside.
            /// </summary>
            public bool Contains(int x, int y)
            {
                return location.Contains(x, y);
            }
        }
        #endregion

        /// <summary>
        /// Returns at once. The continuation runs after every task in m_seq.CalcTasks ends, and
        /// ContinueWhenAll throws if that array is empty.
        /// </summary>
        public void BackgroundCalcRecurse()
        {
            //Data is already queued, ready to execute
            Task.Factory.ContinueWhenAll(m_seq.CalcTasks, taskResults =>
            {
                string errmsg = "";
                int faultCount = 0; //unhandled exceptions
                foreach (var t in taskResults)
                {
                    // Handle returning true marks each inner exception as handled, so it is
                    // counted and not rethrown. errmsg keeps only the last message.
                    if (t.Status == TaskStatus.Faulted)
                        t.Exception.Handle(delegate(Exception e)
                        {
                            faultCount++;
                            errmsg = e.ToString();
                            return true;
                        });
                }

                // lets see if there was any exception (shouldn't be, but, you never know)
                if (faultCount == 0)
                {
                    // This schedules a new wait on CalcTasks as it stands now.
                    BackgroundCalcRecurse();
                }
                else                    
                {
                    m_seq.IntensityDataState = IntensityDataStateEnum.Bad;
                    MessageBox.Show(errmsg, "Pixel Editor Error (BackgroundCalcRecurse)");
                }
            }
            );
        }
        private enum PlayStateEnum
        {
            Stopped,
            Paused,
            Playing
        }
    }
}
