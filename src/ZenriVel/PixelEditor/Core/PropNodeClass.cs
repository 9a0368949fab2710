using System.Collections.Generic;
using System.Drawing;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>One physical bulb of a node, where the preview draws it.</summary>
    public class ScreenCoordClass
    {
        /// <summary>Preview position, -1..1 on both axes with Y up (the design view's device units).</summary>
        public float ScreenX;
        public float ScreenY;

        /// <summary>Index of the bulb in the preview's vertex buffer (PreviewClass.AssignBulbIndexes).</summary>
        public int BulbIdx;

        /// <summary>1 or more draws the colour as is; lower darkens it in the design and mix views.</summary>
        public float previewBrightness = 1.0f;

        /// <summary>Position in the prop's own unit shape, before offset, scale and rotation.</summary>
        internal PointF Local;
    }

    /// <summary>
    /// One addressable node of a prop: its output channels (one per colour for a traditional chase,
    /// one for twinkle and no-chase, three for RGB), its bulbs, and its cell in the prop's effect
    /// buffer.
    /// </summary>
    public class PropNodeClass
    {
        private readonly List<ChannelStruct> m_channels = new List<ChannelStruct>();
        private readonly List<ScreenCoordClass> m_screenCoords = new List<ScreenCoordClass>();

        public IList<ChannelStruct> Channels
        {
            get { return m_channels; }
        }

        /// <summary>At least one bulb per node.</summary>
        public List<ScreenCoordClass> ScreenCoords
        {
            get { return m_screenCoords; }
        }

        public int BufferX { get; internal set; }
        public int BufferY { get; internal set; }
    }
}
