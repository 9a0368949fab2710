using System.Drawing;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>The preview's bulbs as vertex buffers, built for the size of the window showing them.</summary>
    public partial class PreviewClass
    {
        private int m_vboWidth;
        private int m_vboHeight;
        private bool m_vboInvalid = true;

        private readonly VboPreviewHiRes m_vbo = new VboPreviewHiRes();

        /// <summary>The bulbs, as the last UpdateVboIfNeeded built them.</summary>
        public VboPreviewBase vbo
        {
            get { return m_vbo; }
        }

        partial void InvalidateVbo()
        {
            m_vboInvalid = true;
        }

        /// <summary>
        /// Rebuilds the bulb geometry when the window size or the props changed. Bulbs sit at their
        /// device-unit positions and keep the pixel size they have in the design view
        /// (PreviewBulbSize across).
        /// </summary>
        public void UpdateVboIfNeeded(int width, int height)
        {
            if (!m_vboInvalid && width == m_vboWidth && height == m_vboHeight)
                return;

            m_vbo.SetBulbCount(AssignBulbIndexes());
            foreach (PropClass prop in m_props.ObjectList())
            {
                SizeF size = new SizeF((float)prop.PreviewBulbSize / width, (float)prop.PreviewBulbSize / height);
                foreach (PropNodeClass node in prop.NodeList)
                {
                    foreach (ScreenCoordClass sc in node.ScreenCoords)
                    {
                        m_vbo.SetBulb(sc.BulbIdx, sc.ScreenX, sc.ScreenY, size, prop.BulbShape);
                    }
                }
            }

            m_vboWidth = width;
            m_vboHeight = height;
            m_vboInvalid = false;
        }
    }
}
