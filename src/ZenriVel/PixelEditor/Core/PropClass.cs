/*
 * Models a prop as strings of nodes, where each node gets consecutive output channels and one
 * screen point per bulb, and reads and writes it as settings-file XML. Nodes are built lazily.
 * Definition setters mark the structure stale, moving and scaling mark only the geometry stale,
 * and every read of NodeList or a boundary calls EnsureGeometry, which rebuilds whatever is stale
 * under a private lock. BuildNodes assigns channels and effect-buffer cells and places each bulb
 * on the unit shape. UpdateScreenCoords then scales, rotates and offsets those points and records
 * the bounding box. FromXml sets the backing fields directly and marks the structure stale once at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ZenriVel.DotNetShared;

namespace ZenriVel.PixelEditor.Core
{
    /// <summary>The shape a prop's strings are laid out in.</summary>
    public enum PropShape
    {
        /// <summary>The strings end to end along a straight line.</summary>
        Line,
        /// <summary>The strings end to end along a half circle.</summary>
        Arch,
        /// <summary>One column per string, each running bottom to top.</summary>
        Matrix,
        /// <summary>The strings end to end along the line through the freeform points.</summary>
        Freeform
    }

    /// <summary>
    /// A prop of a preview: its strings of nodes, the output channel of every node, where its bulbs
    /// sit in the preview, and how it is drawn.
    /// Channels are assigned in node order from StartChannel: a node takes ChannelsPerNode
    /// consecutive circuits; on DMX a node that would pass circuit 512 starts the next unit
    /// (universe) at circuit 1.
    /// Positions are in the design view's device units, -1..1 with Y up: the unit shape
    /// (-0.5..0.5) is scaled by ScaleX/ScaleY, rotated clockwise by Rotation and moved to
    /// offsetX/offsetY.
    /// </summary>
    public class PropClass : IPropOrGroup, INamedObject
    {
        /// <summary>
        /// The unit shape spans -0.5..0.5, so at 0.5 a prop is 0.5 units across, a quarter of the
        /// -1..1 view in each direction.
        /// </summary>
        public const float DefaultScale = 0.5f;
        /// <summary>
        /// The number of circuits in one DMX unit; BuildNodes moves a node to the next unit when it
        /// would run past this.
        /// </summary>
        private const int DmxUniverseSize = 512;

        /// <summary>
        /// Held while the dirty flags are set and while EnsureGeometry rebuilds the nodes and
        /// positions.
        /// </summary>
        private readonly object m_lock = new object();
        /// <summary>
        /// BuildNodes replaces this list rather than editing it, so a list a caller got from
        /// NodeList earlier keeps the old nodes after a rebuild.
        /// </summary>
        private List<PropNodeClass> m_nodes = new List<PropNodeClass>();
        /// <summary>
        /// Set when nodes, channels and unit-shape points must be rebuilt. Each rebuild also sets
        /// m_geometryDirty, so the screen positions follow.
        /// </summary>
        private bool m_structureDirty = true;
        /// <summary>
        /// Set when only the transformed screen positions and the bounding box are stale, for
        /// example after a move, a scale or a rotation.
        /// </summary>
        private bool m_geometryDirty = true;
        /// <summary>
        /// The colour count the nodes were built for. TraditionalColorList can be filled in place
        /// without going through its setter, so EnsureGeometry compares counts to notice the
        /// change. The value -1 never matches a real count.
        /// </summary>
        private int m_builtColorCount = -1;
        private float m_left, m_right, m_top, m_bottom;

        private PropStringType m_stringType = PropStringType.kRGB;
        private PropTraditionalType m_traditionalType = PropTraditionalType.kChase;
        private List<Color> m_traditionalColors = new List<Color>();
        private PropShape m_shape = PropShape.Line;
        private int m_stringCount = 1;
        private int m_nodesPerString = 50;
        private int m_bulbsPerNode = 1;
        private ChannelStruct m_startChannel = new ChannelStruct { devtype = enumDeviceType.DMXEntec, netnum = 0, unitnum = 1, circuit = 1 };
        private List<PointF> m_linePoints = new List<PointF>();
        private float m_offsetX, m_offsetY;
        private float m_scaleX = DefaultScale, m_scaleY = DefaultScale;
        private double m_rotation;

        public PropClass()
        {
            Name = string.Empty;
            offsetR = 0;
            offsetG = 1;
            offsetB = 2;
            BulbShape = PropBulbShapes.Oval;
            Opacity = 255;
            PreviewBulbSize = 2;
            EffectBulbSize = 10;
            SequenceMethod = PropSequenceMethod.AutoCalc;
            DimmingCurve = string.Empty;
        }

        // ---------------- definition (set by the prop dialog) ----------------

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public PropStringType StringType
        {
            get { return m_stringType; }
            // Each definition setter marks the structure stale, so the next NodeList or boundary
            // read rebuilds the nodes.
            set { m_stringType = value; Invalidate(); }
        }

        public PropTraditionalType TraditionalType
        {
            get { return m_traditionalType; }
            set { m_traditionalType = value; Invalidate(); }
        }

        /// <summary>The fixed bulb colours of a traditional string (may be filled in place).</summary>
        public List<Color> TraditionalColorList
        {
            get { return m_traditionalColors; }
            // Null is stored as an empty list. For a chase string the number of colours is the
            // number of channels per node.
            set { m_traditionalColors = value ?? new List<Color>(); Invalidate(); }
        }

        public PropShape Shape
        {
            get { return m_shape; }
            set { m_shape = value; Invalidate(); }
        }

        public int StringCount
        {
            get { return m_stringCount; }
            // This and the other count setters clamp to at least 1, so NodeCount is never zero and
            // every string has at least one node and bulb.
            set { m_stringCount = Math.Max(1, value); Invalidate(); }
        }

        public int NodesPerString
        {
            get { return m_nodesPerString; }
            set { m_nodesPerString = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>Bulbs lit together by one node (a traditional string has many per channel).</summary>
        public int BulbsPerNode
        {
            get { return m_bulbsPerNode; }
            set { m_bulbsPerNode = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>The output address of the first node's first channel.</summary>
        public ChannelStruct StartChannel
        {
            get { return m_startChannel; }
            set { m_startChannel = value; Invalidate(); }
        }

        /// <summary>RGB colour order: the position (0..2) of red, green and blue in a node's channels.</summary>
        public int offsetR { get; set; }
        public int offsetG { get; set; }
        public int offsetB { get; set; }

        /// <summary>The name of the dimming curve (DimmingCurveCollection) output levels go through; empty for none.</summary>
        public string DimmingCurve { get; set; }

        public PropSequenceMethod SequenceMethod { get; set; }
        public PropBulbShapes BulbShape { get; set; }

        /// <summary>Bulb alpha, 255 opaque.</summary>
        public byte Opacity { get; set; }

        /// <summary>Bulb diameter in pixels in the design view, 1..100.</summary>
        public int PreviewBulbSize { get; set; }

        /// <summary>Bulb size in pixels in the effect playback window.</summary>
        public float EffectBulbSize { get; set; }

        /// <summary>Only RGB strings sequenced by the Pixel Editor can join a group.</summary>
        public bool IsGroupable
        {
            get { return StringType == PropStringType.kRGB && SequenceMethod == PropSequenceMethod.AutoCalc; }
        }

        public int ChannelsPerNode
        {
            get
            {
                if (StringType != PropStringType.kTraditional)
                {
                    // RGB and RGB16 strings both take three channels per node.
                    return 3;
                }
                // A chase string takes one channel per colour: with 4 colours a node has 4
                // circuits. Twinkle and no-chase strings take one channel. A chase string with no
                // colours gives 0, so its nodes get no channels.
                return TraditionalType == PropTraditionalType.kChase ? TraditionalColorList.Count : 1;
            }
        }

        public int NodeCount
        {
            get { return StringCount * NodesPerString; }
        }

        /// <summary>The composite channels of the prop, in node order.</summary>
        public int ChannelCount
        {
            // For example, 2 strings of 50 RGB nodes give 2 × 50 × 3 = 300 channels.
            get { return NodeCount * ChannelsPerNode; }
        }

        public byte ApplyDimmingCurve(byte level)
        {
            // An empty or unknown curve name returns the level unchanged.
            return DimmingCurveCollection.Apply(DimmingCurve, level);
        }

        public List<PropClass> GetPropList()
        {
            // A prop acts as a group of one, so code that handles groups can treat it the same
            // way.
            return new List<PropClass> { this };
        }

        // ---------------- nodes ----------------

        /// <summary>The nodes in channel order.</summary>
        public List<PropNodeClass> NodeList
        {
            get
            {
                // Rebuilding first makes the returned nodes match the current definition and
                // position.
                EnsureGeometry();
                return m_nodes;
            }
        }

        /// <summary>The NodeList index of the start of the string: nodes are kept in channel order.</summary>
        public int FirstNodeIdx
        {
            get { return 0; }
        }

        /// <summary>The effect buffer: a line's nodes side by side, or a matrix of strings by nodes.</summary>
        public int BufferWi
        {
            // A matrix is StringCount columns by NodesPerString rows. Every other shape is one row
            // of all its nodes; for example, 2 strings of 50 nodes on an arch give 100 × 1.
            get { return Shape == PropShape.Matrix ? StringCount : NodeCount; }
        }

        public int BufferHt
        {
            get { return Shape == PropShape.Matrix ? NodesPerString : 1; }
        }

        /// <summary>The bulbs of all nodes.</summary>
        public int BulbCount
        {
            get { return NodeCount * BulbsPerNode; }
        }

        private void Invalidate()
        {
            lock (m_lock)
            {
                m_structureDirty = true;
            }
        }

        private void InvalidateGeometry()
        {
            lock (m_lock)
            {
                m_geometryDirty = true;
            }
        }

        private void EnsureGeometry()
        {
            lock (m_lock)
            {
                // The colour-count check catches colours added to or removed from
                // TraditionalColorList in place.
                if (m_structureDirty || m_builtColorCount != TraditionalColorList.Count)
                {
                    BuildNodes();
                }
                // After BuildNodes this is always true, so a structural rebuild always recomputes
                // the screen positions too.
                if (m_geometryDirty)
                {
                    UpdateScreenCoords();
                }
            }
        }

        private void BuildNodes()
        {
            // A freeform path needs at least two points. With fewer, it gets the two default
            // points (-0.5, 0) and (0.5, 0), which form a straight line.
            if (Shape == PropShape.Freeform && m_linePoints.Count < 2)
            {
                SetDefaultLinePoints(2);
            }
            var nodes = new List<PropNodeClass>();
            int chPerNode = ChannelsPerNode;
            ChannelStruct ch = StartChannel;
            // A string's bulbs are spread evenly over its length, so the count is taken per
            // string, not per node.
            int bulbsPerString = NodesPerString * BulbsPerNode;
            for (int s = 0; s < StringCount; s++)
            {
                for (int n = 0; n < NodesPerString; n++)
                {
                    var node = new PropNodeClass();
                    int nodeIdx = s * NodesPerString + n;
                    // A node is not split between two DMX universes.
                    if (ch.devtype == enumDeviceType.DMXEntec && ch.circuit + chPerNode - 1 > DmxUniverseSize && ch.circuit > 1)
                    {
                        ch.unitnum++;
                        ch.circuit = 1;
                    }
                    // A node's channels are consecutive circuits. The last value is carried into
                    // the next node, so nodes follow one another without gaps.
                    for (int c = 0; c < chPerNode; c++)
                    {
                        node.Channels.Add(ch);
                        ch.circuit++;
                    }
                    // In a matrix, string s is column s and node n is row n counted from the
                    // bottom, matching the unit-shape y, which rises with n.
                    if (Shape == PropShape.Matrix)
                    {
                        node.BufferX = s;
                        node.BufferY = n;
                    }
                    else
                    {
                        // In every other shape, all strings share one row, indexed by node number
                        // across the whole prop.
                        node.BufferX = nodeIdx;
                        node.BufferY = 0;
                    }
                    for (int b = 0; b < BulbsPerNode; b++)
                    {
                        // t is the centre of the bulb's slot along its string, so no bulb sits on
                        // a string's end. For example, with 50 nodes of 1 bulb, node 0 is at t
                        // 0.01 and node 49 at 0.99.
                        float t = (n * BulbsPerNode + b + 0.5f) / bulbsPerString;
                        node.ScreenCoords.Add(new ScreenCoordClass { Local = UnitShapePoint(s, t) });
                    }
                    nodes.Add(node);
                }
            }
            m_nodes = nodes;
            m_builtColorCount = TraditionalColorList.Count;
            m_structureDirty = false;
            // The new unit-shape points have no screen positions yet, so this forces
            // UpdateScreenCoords to run.
            m_geometryDirty = true;
        }

        /// <summary>The point at fraction t (0..1) along string s of the unit shape.</summary>
        private PointF UnitShapePoint(int s, float t)
        {
            // u is the position along the whole prop with its strings end to end. For example,
            // string 1 of 2 at t 0.5 gives u = 0.75.
            float u = (s + t) / StringCount;
            switch (Shape)
            {
                case PropShape.Arch:
                    // The angle runs from π at u 0 to 0 at u 1, so the arch goes from left to
                    // right over the top. x has radius 0.5 and y is sin − 0.5, so the ends are at
                    // (±0.5, -0.5) and the top is at (0, 0.5), filling the unit box.
                    double a = Math.PI * (1 - u);
                    return new PointF((float)(0.5 * Math.Cos(a)), (float)(Math.Sin(a) - 0.5));
                case PropShape.Matrix:
                    // Columns are centred in equal slots; 4 strings sit at x −0.375, −0.125, 0.125
                    // and 0.375. Each string runs from y −0.5 upward.
                    return new PointF((s + 0.5f) / StringCount - 0.5f, t - 0.5f);
                case PropShape.Freeform:
                    return PointAlongLine(u);
                default:
                    // A line runs along y 0 from x −0.5 to 0.5.
                    return new PointF(u - 0.5f, 0);
            }
        }

        /// <summary>
        /// Finds the point at fraction u of the path's total length by walking the segments and
        /// subtracting each length until the target falls within one. For example, with points
        /// (−0.5,0), (0,0) and (0,0.5), the total is 1; u 0.75 leaves 0.25 on the second segment,
        /// which gives (0, 0.25). The last segment takes any remainder, clamped by Min(1), and a
        /// zero-length segment gives its start point.
        /// </summary>
        private PointF PointAlongLine(float u)
        {
            float total = 0;
            for (int i = 1; i < m_linePoints.Count; i++)
            {
                total += Distance(m_linePoints[i - 1], m_linePoints[i]);
            }
            float target = u * total;
            for (int i = 1; i < m_linePoints.Count; i++)
            {
                PointF p = m_linePoints[i - 1], q = m_linePoints[i];
                float len = Distance(p, q);
                if (target <= len || i == m_linePoints.Count - 1)
                {
                    float f = len > 0 ? Math.Min(1, target / len) : 0;
                    return new PointF(p.X + (q.X - p.X) * f, p.Y + (q.Y - p.Y) * f);
                }
                target -= len;
            }
            // Reached only when there are fewer than two points.
            return m_linePoints[0];
        }

        private static float Distance(PointF p, PointF q)
        {
            return (float)Math.Sqrt((q.X - p.X) * (q.X - p.X) + (q.Y - p.Y) * (q.Y - p.Y));
        }

        /// <summary>Unit shape to preview position.</summary>
        private PointF Transform(PointF local)
        {
            // The point is scaled first, then rotated clockwise with Y up, then moved by the
            // offset. For example, with scale 0.5 and a 90° rotation, the local point (0.5, 0)
            // ends 0.25 below the offset.
            float x = local.X * ScaleX, y = local.Y * ScaleY;
            double c = Math.Cos(m_rotation), sn = Math.Sin(m_rotation);
            return new PointF((float)(offsetX + x * c + y * sn), (float)(offsetY - x * sn + y * c));
        }

        private void UpdateScreenCoords()
        {
            // The bounds start inverted so that the first point sets all four.
            float left = float.MaxValue, right = float.MinValue, bottom = float.MaxValue, top = float.MinValue;
            foreach (PropNodeClass node in m_nodes)
            {
                foreach (ScreenCoordClass sc in node.ScreenCoords)
                {
                    PointF p = Transform(sc.Local);
                    sc.ScreenX = p.X;
                    sc.ScreenY = p.Y;
                    left = Math.Min(left, p.X);
                    right = Math.Max(right, p.X);
                    bottom = Math.Min(bottom, p.Y);
                    top = Math.Max(top, p.Y);
                }
            }
            // With no bulb points, the box collapses to the offset point.
            if (left > right)
            {
                left = right = offsetX;
                bottom = top = offsetY;
            }
            m_left = left;
            m_right = right;
            m_bottom = bottom;
            m_top = top;
            m_geometryDirty = false;
        }

        // ---------------- geometry (the design window) ----------------

        public float propBoundaryLeft
        {
            get { EnsureGeometry(); return m_left; }
        }

        public float propBoundaryRight
        {
            get { EnsureGeometry(); return m_right; }
        }

        public float propBoundaryTop
        {
            get { EnsureGeometry(); return m_top; }
        }

        public float propBoundaryBottom
        {
            get { EnsureGeometry(); return m_bottom; }
        }

        public float propBoundaryWidth
        {
            get { return propBoundaryRight - propBoundaryLeft; }
        }

        public float propBoundaryHeight
        {
            get { return propBoundaryTop - propBoundaryBottom; }
        }

        public float CenterX
        {
            get { return (propBoundaryLeft + propBoundaryRight) / 2; }
        }

        public float CenterY
        {
            get { return (propBoundaryTop + propBoundaryBottom) / 2; }
        }

        /// <summary>
        /// Whether (x, y) is on the bounding box grown by half a bulb as a design view of this size
        /// draws it (PreviewBulbSize pixels across), so the bulbs of a flat line can be clicked.
        /// </summary>
        public bool InsideBoundingBox(float x, float y, Size view)
        {
            // The view spans 2 units over Width pixels, so size/width units is half of a
            // PreviewBulbSize-pixel bulb. For example, a 2-pixel bulb in an 800-pixel view grows
            // the box by 0.0025 on each side.
            float bulbX = (float)PreviewBulbSize / view.Width, bulbY = (float)PreviewBulbSize / view.Height;
            return x >= propBoundaryLeft - bulbX && x <= propBoundaryRight + bulbX && y >= propBoundaryBottom - bulbY && y <= propBoundaryTop + bulbY;
        }

        public float offsetX
        {
            get { return m_offsetX; }
        }

        public float offsetY
        {
            get { return m_offsetY; }
        }

        public float ScaleX
        {
            get { return m_scaleX; }
        }

        public float ScaleY
        {
            get { return m_scaleY; }
        }

        /// <summary>Clockwise rotation in radians.</summary>
        public double Rotation
        {
            get { return m_rotation; }
        }

        public void AddOffset(float dx, float dy)
        {
            m_offsetX += dx;
            m_offsetY += dy;
            // Moves change only the geometry; nodes and channels are kept.
            InvalidateGeometry();
        }

        public void MoveX(float dx)
        {
            AddOffset(dx, 0);
        }

        public void MoveY(float dy)
        {
            AddOffset(0, dy);
        }

        /// <summary>Adds to both scales; a positive delta grows the prop. A scale stays above 0.</summary>
        public void ChangeScale(float dx, float dy)
        {
            ScaleTo(m_scaleX + dx, m_scaleY + dy);
        }

        public void SetWidth(float scaleX)
        {
            ScaleTo(scaleX, m_scaleY);
        }

        public void SetHeight(float scaleY)
        {
            ScaleTo(m_scaleX, scaleY);
        }

        public void ScaleTo(float scaleX, float scaleY)
        {
            // The 0.01 floor stops a prop from collapsing or mirroring, and keeps MoveLinePoint's
            // division by scale away from zero.
            m_scaleX = Math.Max(0.01f, scaleX);
            m_scaleY = Math.Max(0.01f, scaleY);
            InvalidateGeometry();
        }

        public void Rotate(double deltaRadians)
        {
            // The rotation accumulates without being wrapped to one turn.
            m_rotation += deltaRadians;
            InvalidateGeometry();
        }

        /// <summary>Sets the rotation: 90 turns the prop to the right (clockwise), -90 to the left.</summary>
        public void RotateTo(int degrees)
        {
            // For example, 90 degrees is stored as π/2.
            m_rotation = degrees * Math.PI / 180;
            InvalidateGeometry();
        }

        public void ResetPosition()
        {
            m_offsetX = 0;
            m_offsetY = 0;
            InvalidateGeometry();
        }

        /// <summary>Back to the size every prop, freeform ones too, is made at: DefaultScale.</summary>
        public void ResetSize()
        {
            ScaleTo(DefaultScale, DefaultScale);
        }

        public bool IsFreeform
        {
            get { return Shape == PropShape.Freeform; }
        }

        /// <summary>The number of freeform points; setting it spreads that many along a horizontal line.</summary>
        public int LinePointCount
        {
            get { return m_linePoints.Count; }
            // Setting the count discards the existing points and spreads at least two evenly from
            // −0.5 to 0.5 on y 0; for example, 3 gives −0.5, 0 and 0.5. The unit shape changes, so
            // the structure is marked stale.
            set { SetDefaultLinePoints(value); Invalidate(); }
        }

        private void SetDefaultLinePoints(int count)
        {
            count = Math.Max(2, count);
            m_linePoints = new List<PointF>();
            for (int i = 0; i < count; i++)
            {
                m_linePoints.Add(new PointF((float)i / (count - 1) - 0.5f, 0));
            }
        }

        /// <summary>Freeform point i relative to (offsetX, offsetY), as drawn.</summary>
        public PointF GetLinePoint(int i)
        {
            // The point goes through the same scale and rotation as the bulbs, and the offset is
            // then removed.
            PointF p = Transform(m_linePoints[i]);
            return new PointF(p.X - offsetX, p.Y - offsetY);
        }

        /// <summary>Moves freeform point i by (dx, dy) preview units.</summary>
        public void MoveLinePoint(int i, float dx, float dy)
        {
            // This applies the inverse of Transform's rotation and then divides by the scale,
            // turning a preview-unit drag into a unit-shape delta. For example, with no rotation
            // and scale 0.5, dx 0.1 moves the point 0.2. The bulbs lie along these points, so the
            // structure is marked stale.
            double c = Math.Cos(m_rotation), sn = Math.Sin(m_rotation);
            float lx = (float)((dx * c - dy * sn) / ScaleX);
            float ly = (float)((dx * sn + dy * c) / ScaleY);
            m_linePoints[i] = new PointF(m_linePoints[i].X + lx, m_linePoints[i].Y + ly);
            Invalidate();
        }

        /// <summary>A table of every node's output channels, for the prop layout window.</summary>
        public string ChannelLayoutHtml()
        {
            var sb = new StringBuilder();
            sb.Append("<html><body><h3>").Append(System.Net.WebUtility.HtmlEncode(Name)).Append("</h3>");
            sb.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\"><tr><th>Node</th><th>Buffer x,y</th>");
            string[] names = ChannelNames();
            foreach (string n in names)
            {
                sb.Append("<th>").Append(System.Net.WebUtility.HtmlEncode(n)).Append("</th>");
            }
            sb.Append("</tr>");
            int idx = 1;
            foreach (PropNodeClass node in NodeList)
            {
                sb.Append("<tr><td>").Append(idx++).Append("</td><td>")
                  .Append(node.BufferX).Append(',').Append(node.BufferY).Append("</td>");
                for (int c = 0; c < names.Length; c++)
                {
                    // RGB columns read the channel at the colour-order offset. For example, with
                    // offsetR 1 the Red column shows node.Channels[1]. Traditional columns use the
                    // channel index as it is.
                    int chIdx = c < 3 && StringType != PropStringType.kTraditional ? new[] { offsetR, offsetG, offsetB }[c] : c;
                    ChannelStruct ch = node.Channels[chIdx];
                    sb.AppendFormat("<td>{0} net {1} unit {2} circuit {3}</td>", ch.devtype, ch.netnum, ch.unitnum, ch.circuit);
                }
                sb.Append("</tr>");
            }
            sb.Append("</table></body></html>");
            return sb.ToString();
        }

        private string[] ChannelNames()
        {
            if (StringType != PropStringType.kTraditional)
            {
                return new[] { "Red", "Green", "Blue" };
            }
            if (TraditionalType != PropTraditionalType.kChase)
            {
                return new[] { "Channel" };
            }
            // Named colours show their name; others show #RRGGBB from the low 24 bits, without
            // alpha.
            return TraditionalColorList.Select(c => c.IsNamedColor ? c.Name : "#" + (c.ToArgb() & 0xFFFFFF).ToString("X6")).ToArray();
        }

        // ---------------- settings file ----------------

        public XElement ToXml()
        {
            // Only the definition and the placement are stored; nodes, channels and screen
            // positions are rebuilt from them after loading.
            return new XElement("Prop",
                new XAttribute("Name", Name),
                new XAttribute("StringType", StringType),
                new XAttribute("TraditionalType", TraditionalType),
                new XAttribute("Shape", Shape),
                new XAttribute("StringCount", StringCount),
                new XAttribute("NodesPerString", NodesPerString),
                new XAttribute("BulbsPerNode", BulbsPerNode),
                new XAttribute("DeviceType", StartChannel.devtype),
                new XAttribute("Network", StartChannel.netnum),
                new XAttribute("Unit", StartChannel.unitnum),
                new XAttribute("Circuit", StartChannel.circuit),
                new XAttribute("offsetR", offsetR),
                new XAttribute("offsetG", offsetG),
                new XAttribute("offsetB", offsetB),
                new XAttribute("DimmingCurve", DimmingCurve ?? string.Empty),
                new XAttribute("SequenceMethod", SequenceMethod),
                new XAttribute("BulbShape", BulbShape),
                new XAttribute("Opacity", Opacity),
                new XAttribute("PreviewBulbSize", PreviewBulbSize),
                new XAttribute("EffectBulbSize", XmlUtil.R(EffectBulbSize)),
                new XAttribute("offsetX", XmlUtil.R(m_offsetX)),
                new XAttribute("offsetY", XmlUtil.R(m_offsetY)),
                new XAttribute("ScaleX", XmlUtil.R(m_scaleX)),
                new XAttribute("ScaleY", XmlUtil.R(m_scaleY)),
                new XAttribute("Rotation", XmlUtil.R(m_rotation)),
                XmlUtil.ColorsToXml(TraditionalColorList),
                new XElement("Points", m_linePoints.Select(p => new XElement("Point",
                    new XAttribute("X", XmlUtil.R(p.X)), new XAttribute("Y", XmlUtil.R(p.Y))))));
        }

        public void FromXml(XElement e)
        {
            // Fields are set directly rather than through the setters, with the counts clamped to
            // at least 1 as the setters do.
            Name = XmlUtil.Str(e, "Name", string.Empty);
            m_stringType = XmlUtil.Enum(e, "StringType", PropStringType.kRGB);
            m_traditionalType = XmlUtil.Enum(e, "TraditionalType", PropTraditionalType.kChase);
            m_shape = XmlUtil.Enum(e, "Shape", PropShape.Line);
            m_stringCount = Math.Max(1, XmlUtil.Int(e, "StringCount", 1));
            m_nodesPerString = Math.Max(1, XmlUtil.Int(e, "NodesPerString", 50));
            m_bulbsPerNode = Math.Max(1, XmlUtil.Int(e, "BulbsPerNode", 1));
            m_startChannel = new ChannelStruct
            {
                devtype = XmlUtil.Enum(e, "DeviceType", enumDeviceType.DMXEntec),
                netnum = XmlUtil.Int(e, "Network", 0),
                unitnum = (byte)XmlUtil.Int(e, "Unit", 1),
                circuit = (short)XmlUtil.Int(e, "Circuit", 1)
            };
            offsetR = XmlUtil.Int(e, "offsetR", 0);
            offsetG = XmlUtil.Int(e, "offsetG", 1);
            offsetB = XmlUtil.Int(e, "offsetB", 2);
            DimmingCurve = XmlUtil.Str(e, "DimmingCurve", string.Empty);
            SequenceMethod = XmlUtil.Enum(e, "SequenceMethod", PropSequenceMethod.AutoCalc);
            BulbShape = XmlUtil.Enum(e, "BulbShape", PropBulbShapes.Oval);
            Opacity = (byte)XmlUtil.Int(e, "Opacity", 255);
            PreviewBulbSize = XmlUtil.Int(e, "PreviewBulbSize", 2);
            EffectBulbSize = XmlUtil.Float(e, "EffectBulbSize", 10);
            m_offsetX = XmlUtil.Float(e, "offsetX", 0);
            m_offsetY = XmlUtil.Float(e, "offsetY", 0);
            m_scaleX = XmlUtil.Float(e, "ScaleX", DefaultScale);
            m_scaleY = XmlUtil.Float(e, "ScaleY", DefaultScale);
            m_rotation = XmlUtil.Double(e, "Rotation", 0);
            // A missing Colors element gives no colours. A missing Points element gives an empty
            // list, which BuildNodes turns into two default points for a freeform prop.
            m_traditionalColors = XmlUtil.ColorsFromXml(e);
            XElement points = e.Element("Points");
            m_linePoints = points == null ? new List<PointF>() : points.Elements("Point")
                .Select(p => new PointF(XmlUtil.Float(p, "X", 0), XmlUtil.Float(p, "Y", 0))).ToList();
            // Marking the structure stale is enough: the next rebuild also sets the geometry
            // stale, so positions and bounds are recomputed.
            Invalidate();
        }
    }
}
