/*
 * Builds a UI mesh for a thick polyline. OnPopulateMesh takes m_points, can swap them for points
 * sampled by a BezierPath, and maps them into the RectTransform's space. CreateLineSegment then
 * turns each pair of points into a four-vertex quad, and CreateLineCap adds caps when LineCaps is
 * on. In connected mode the quads of neighbouring segments are reshaped into miter, bevel or round
 * joins before each quad goes to the VertexHelper. Setting Points or uvRect marks the graphic
 * dirty, so Unity rebuilds the mesh.
 */
using UnityEngine;
using System.Collections.Generic;
namespace UnityEngine.UI.Extensions
{
    // UILineRenderer
    //
    [AddComponentMenu("UI/Extensions/Primitives/UILineRenderer")]
    public class UILineRendererOld : UIPrimitiveBase
    {
        public enum BezierType
        {
            None,
            Quick,
            Basic,
            Improved,
        }

        /// <summary>
        /// Sets how consecutive segments meet when LineList is off. Miter falls back to Bevel when
        /// the corner is too sharp or the segments are too short.
        /// </summary>
        public enum JoinType
        {
            Bevel,
            Miter,
            Round
        }

        /// <summary>
        /// Chooses which UV set CreateLineSegment gives a quad: a start cap, the line body, or an
        /// end cap.
        /// </summary>
        private enum SegmentType
        {
            Start,
            Middle,
            End,
        }

        /// <summary>
        /// U runs along the line and V across it. The start cap samples U 0 to 0.5, the end cap
        /// samples 0.5 to 1, and body quads stay on the U = 0.5 column, so the texture's centre
        /// column is stretched along the whole line.
        /// </summary>
        private static readonly Vector2 UV_TOP_LEFT = Vector2.zero;
        private static readonly Vector2 UV_BOTTOM_LEFT = new Vector2(0, 1);
        private static readonly Vector2 UV_TOP_CENTER = new Vector2(0.5f, 0);
        private static readonly Vector2 UV_BOTTOM_CENTER = new Vector2(0.5f, 1);
        private static readonly Vector2 UV_TOP_RIGHT = new Vector2(1, 0);
        private static readonly Vector2 UV_BOTTOM_RIGHT = new Vector2(1, 1);

        /// How far should the join miter extend.
        private const float MIN_MITER_JOIN = 15 * Mathf.Deg2Rad;

        /// How far should the bevel nice extend.
        private const float MIN_BEVEL_NICE_JOIN = 30 * Mathf.Deg2Rad;

        /// <summary>
        /// The UI LineRenderer is a very simple Line Drawer that Unity uGUI Framework. 
        /// It operates on a set of points that are the vertices of connected line segments.
        /// It will draw from the first point downto the last
        /// </summary>
  
        [SerializeField]
        public Vector2[] m_points;    /// the points for the UILines to be drawen between
        public bool UseMargins;
        public Vector2 Margin;  /// a margin that can be added in Pixels, this has been added to allow for lines to draw just inside the edge of a Graph Panel.
        public bool relativeSize;
        public bool LineList;
        public bool LineCaps;
        public JoinType LineJoins;  /// - this is a function that gets applied in the mesh population function, where it uses the points to create new points that make the lines join more seamlessly
        public BezierType BezierMode;   /// this is a feature that if turned on, it will take the points supplied to the Line Renderer and isntead calculate the points based on Beziers Curve.

        [SerializeField]
        private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
        /// <summary>
        /// This is the full width of each quad, in the same units as the mapped points. Each side
        /// is offset by half of it, and caps reach half of it past the line's ends.
        /// </summary>
        public float LineThickness = 2;
        public int BezierSegmentsPerCurve = 10;

        public Rect uvRect
        {
            get { return m_UVRect; }
            set
            {
                // Vertices are marked dirty only when the rect actually changes.
                if (m_UVRect == value) return;
                m_UVRect = value;
                SetVerticesDirty();
            }
        }

        /// <summary>
        /// Points to be drawn in the line.
        /// </summary>
        public Vector2[] Points
        {
            get { return m_points; }
            set
            {
                // The check compares references. Editing elements of the current array and
                // assigning the same array again returns here without calling SetAllDirty.
                if (m_points == value) return;

                m_points = value;

                SetAllDirty();
            }
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            //check if the list is null
            if (m_points == null) return;

            // This starts as the caller's array. Bezier sampling replaces it with a new array and
            // leaves m_points unchanged.
            Vector2[] pointsToDraw = m_points;

            //if we want to use Bezier drawing
            if (BezierMode != BezierType.None && m_points.Length > 3)
            {
                // Bezier sampling runs only when there are more than three points. With three or
                // fewer, the raw points are joined with straight segments.
                var besier = new BezierPath();
                besier.SetControlPoints(pointsToDraw);
                besier.SegmentsPerCurve = BezierSegmentsPerCurve;

                List<Vector2> drawingPoints;
                // Basic maps to GetDrawingPoints0 and Improved to GetDrawingPoints1. Quick, and
                // any other value, falls to GetDrawingPoints2.
                switch (BezierMode)
                {
                    case BezierType.Basic:
                        drawingPoints = besier.GetDrawingPoints0();
                        break;
                    case BezierType.Improved:
                        drawingPoints = besier.GetDrawingPoints1();               
                        break; default:
                        drawingPoints = besier.GetDrawingPoints2();
                        break;
                }
                pointsToDraw = drawingPoints.ToArray();
            }

            // With relativeSize on, points are fractions of the rect measured from its bottom-left
            // corner. For a 200x100 rect with pivot (0.5, 0.5), the point (0.25, 1) maps to
            // (0.25*200 - 100, 1*100 - 50) = (-50, 50).
            var sizeX = rectTransform.rect.width;
            var sizeY = rectTransform.rect.height;
            var offsetX = -rectTransform.pivot.x * rectTransform.rect.width;
            var offsetY = -rectTransform.pivot.y * rectTransform.rect.height;

            // With relativeSize off, points are taken as offsets from the rect's bottom-left
            // corner in local units.
            if (!relativeSize)
            {
                sizeX = 1;
                sizeY = 1;
            }

            // In relative mode, a Margin of (20, 10) on that 200x100 rect shrinks the mapped area
            // to 180x90 and moves the offsets to (-90, -45). Point (0, 0) then lands 10 units
            // inside the left edge and 5 units inside the bottom edge.
            if (UseMargins)
            {
                sizeX -= Margin.x;
                sizeY -= Margin.y;
                offsetX += Margin.x / 2f;
                offsetY += Margin.y / 2f;
            }

            // The mesh is rebuilt from scratch on every call, so earlier geometry never stays
            // behind.
            vh.Clear();


            var segments = new List<UIVertex[]>();

            // LineList draws independent pairs (0,1), (2,3) and so on, and each pair gets its own
            // caps. A trailing odd point is ignored, and no joins are added later.
            if (LineList)
            {
                for (var i = 1; i < pointsToDraw.Length; i += 2)
                {
                    var start = pointsToDraw[i - 1];
                    var end = pointsToDraw[i];
                    start = new Vector2(start.x * sizeX + offsetX, start.y * sizeY + offsetY);
                    end = new Vector2(end.x * sizeX + offsetX, end.y * sizeY + offsetY);

                    if (LineCaps)
                    {
                        //then we want to insert in a little segment fist
                        segments.Add(CreateLineCap(start, end, SegmentType.Start));
                    }

                    //add the main line
                    segments.Add(CreateLineSegment(start, end, SegmentType.Middle));


                    if (LineCaps)
                    {
                        //cap at the end
                        segments.Add(CreateLineCap(start, end, SegmentType.End));
                    }
                }

            }
            else
            { //add segment list even if not list so that the next section below this
                // Connected mode draws one segment per consecutive pair of points. With fewer than
                // two points, no segments are made.
                for (var i = 1; i < pointsToDraw.Length; i++)
                {
                    var start = pointsToDraw[i - 1];
                    var end = pointsToDraw[i];
                    start = new Vector2(start.x * sizeX + offsetX, start.y * sizeY + offsetY);
                    end = new Vector2(end.x * sizeX + offsetX, end.y * sizeY + offsetY);

                    // Caps go only before the first segment and after the last, so when LineCaps
                    // is on, each segment index is one ahead of its start point.
                    if (LineCaps && i == 1)
                    {
                        //then we want to insert in a little segment fist
                        segments.Add(CreateLineCap(start, end, SegmentType.Start));
                    }
                    // add the line
                    segments.Add(CreateLineSegment(start, end, SegmentType.Middle));

                    if (LineCaps && i == pointsToDraw.Length - 1)
                    {
                        //cap at the end
                        segments.Add(CreateLineCap(start, end, SegmentType.End));
                    }
                }
            }

            // add the joins
            for (var i = 0; i < segments.Count; i++)
            {
                // Segment i is joined to segment i + 1, caps included. Quad corners are 0 = start
                // - n, 1 = start + n, 2 = end + n and 3 = end - n, so vec1 points back along
                // segment i and vec2 points forward along the next segment. Their angle is the
                // angle at the shared point: 180 degrees for a straight run, smaller for sharper
                // turns.
                if (!LineList && i < segments.Count - 1)
                {
                    var vec1 = segments[i][1].position - segments[i][2].position;
                    var vec2 = segments[i + 1][2].position - segments[i + 1][1].position;
                    var angle = Vector2.Angle(vec1, vec2) * Mathf.Deg2Rad;
                    var sign = Mathf.Sign(Vector3.Cross(vec1.normalized, vec2.normalized).z);

                    // This is how far the edges' crossing point lies from the segment end. At 90
                    // degrees with thickness 2 it is 2 / (2 * tan 45) = 1. At 180 degrees tan(90)
                    // is very large, so the offset is near 0.
                    var offset = LineThickness / (2 * Mathf.Tan(angle / 2));

                    // These are the two end corners of segment i shifted along its direction by
                    // offset, in opposite directions. The sign of the cross product, which gives
                    // the turn direction, decides which corner moves forward.
                    var point1 = segments[i][2].position - vec1.normalized * offset * sign;
                    var point2 = segments[i][3].position + vec1.normalized * offset * sign;

                    var joinType = LineJoins;
                    if (joinType == JoinType.Miter)
                    {
                        // A miter is used only when the offset fits within half of both segments
                        // and the angle exceeds 15 degrees. It moves the shared corners of both
                        // quads to the same points, so no extra geometry is needed.
                        if (offset < vec1.magnitude / 2 && offset < vec2.magnitude / 2 && angle > MIN_MITER_JOIN)
                        {
                            segments[i][2].position = point1;
                            segments[i][3].position = point2;
                            segments[i + 1][0].position = point2;
                            segments[i + 1][1].position = point1;
                        }
                        else
                        {
                            //miter is too big, turn into bevel
                            joinType = JoinType.Bevel;
                        }
                    }


                    if (joinType == JoinType.Bevel)
                    {
                        // Above 30 degrees and within the length limits, only the corner on the
                        // side chosen by sign is moved, for both quads. The gap between the other
                        // corners is filled by the quad below, which is added even when the limits
                        // fail.
                        if (offset < vec1.magnitude / 2 && offset < vec2.magnitude / 2 && angle > MIN_BEVEL_NICE_JOIN)
                        {
                            if (sign < 0)
                            {
                                segments[i][2].position = point1;
                                segments[i + 1][1].position = point1;
                            }
                            else
                            {
                                segments[i][3].position = point2;
                                segments[i + 1][0].position = point2;
                            }
                        }

                        // This fill quad joins the end corners of segment i to the start corners
                        // of segment i + 1, after any move above.
                        UIVertex[] quad = { segments[i][2], segments[i][3], segments[i + 1][0], segments[i + 1][1] };
                        vh.AddUIVertexQuad(quad);

                    }

                    if (joinType == JoinType.Round)
                    {
                        // This is the centre of the round fan, scaled and offset the same way as
                        // the segment ends. A start cap shifts the segments by one against the points.
                        var lastEnd = new Vector2((pointsToDraw[LineCaps ? i : i + 1].x * sizeX) + offsetX, (pointsToDraw[LineCaps ? i : i + 1].y * sizeY) + offsetY);

                        var newLastEnd = lastEnd;

                        // With no corner moved, the fan's centre stays on the joint point and uses
                        // the V midpoint of the texture. When a corner is moved, the centre and
                        // its UV come from that corner.
                        var centerUv = new Vector2(0, .5f);

                        if (offset < vec1.magnitude / 2 && offset < vec2.magnitude / 2 && angle > MIN_BEVEL_NICE_JOIN)
                        {
                            if (sign < 0)
                            {
                                segments[i][2].position = point1;
                                segments[i + 1][1].position = point1;
                                newLastEnd = point1;
                                centerUv = segments[i][2].uv0;
                            }
                            else
                            {
                                segments[i][3].position = point2;
                                segments[i + 1][0].position = point2;
                                newLastEnd = point2;
                                centerUv = segments[i][3].uv0;

                            }

                        }

                        // These vectors run from the joint point to the two corners that bound the
                        // fan, on the side opposite the corner moved above.
                        var tri0 = segments[i][3].position - (Vector3)lastEnd;
                        var tri1 = segments[i + 1][0].position - (Vector3)lastEnd;

                        var tri0uv = segments[i][3].uv0;


                        // A positive sign makes the fan use the other side's pair of corners and
                        // that side's UV.
                        if (sign > 0)
                        {
                            // flip?
                            tri1 = segments[i][2].position - (Vector3)lastEnd;
                            tri0 = segments[i + 1][1].position - (Vector3)lastEnd;
                            tri0uv = segments[i][2].uv0;
                        }

                        // Twelve steps of at most PI/12 radians each cover up to 180 degrees. Once
                        // currV reaches tri0, RotateTowards returns tri0 and the remaining
                        // triangles have zero area.
                        var tris = 12;

                        var stream = new List<UIVertex>();
                        var currV = tri1;
                        for (var j = 0; j < tris; j++)
                        {
                            // Each step also limits the change in length to 0.1, so the arc eases
                            // between corners at different distances from the centre.
                            var newV = Vector3.RotateTowards(currV, tri0, Mathf.PI / tris, .1f);

                            stream.AddRange(CreateTriangle(new[] { newLastEnd, lastEnd + (Vector2)currV, lastEnd + (Vector2)newV }, new[] { centerUv, tri0uv, tri0uv }));
                            currV = newV;
                        }

                        vh.AddUIVertexTriangleStream(stream);

                    }

                }

                // Segment i is added only after its join with i + 1 has been resolved. Its start
                // corners were already adjusted while the previous iteration handled the join with
                // i - 1.
                vh.AddUIVertexQuad(segments[i]);

            }
        }

        /// <summary>
        /// Builds three vertices with the graphic's color and the given positions and UVs. Callers
        /// pass exactly three of each, and AddUIVertexTriangleStream reads them three at a time.
        /// </summary>
        private UIVertex[] CreateTriangle(Vector2[] vertices, Vector2[] uvs)
        {
            var triangle = new UIVertex[3];
            for (var i = 0; i < vertices.Length; i++)
            {
                var vert = UIVertex.simpleVert;
                vert.color = color;
                vert.position = vertices[i];
                vert.uv0 = uvs[i];
                triangle[i] = vert;
            }
            return triangle;
        }

        /// <summary>
        /// A cap is a short quad that extends half the thickness beyond the line's start or end, in
        /// the segment's direction, and uses the start or end UV set.
        /// </summary>
        private UIVertex[] CreateLineCap(Vector2 start, Vector2 end, SegmentType type)
        {
            if (type == SegmentType.Start)
            {

                // With thickness 2, start (0, 0) and end (10, 0), the start cap runs from (-1, 0)
                // to (0, 0).
                var capStart = start - ((end - start).normalized * LineThickness / 2);
                return CreateLineSegment(capStart, start, SegmentType.Start);
            }

            if (type == SegmentType.End)
            {
                var capEnd = end + ((end - start).normalized * LineThickness / 2);
                return CreateLineSegment(end, capEnd, SegmentType.End);
            }

            // Any other SegmentType returns null. Adding that null to segments would fail once the
            // join loop reads it.
            Debug.LogError("Bad SegmentType passed in to CreateLineCap. Must be SegmentType.Start or SegmentType.End");
            return null;
        }

        private UIVertex[] CreateLineSegment(Vector2 start, Vector2 end, SegmentType type)
        {
            Vector2[] uvs = middleUvs;

            if (type == SegmentType.Start)
            {
                uvs = startUvs;
            }
            else if (type == SegmentType.End)
            {
                uvs = endUvs;
            }

            // The offset n is the segment direction turned 90 degrees and scaled to half the
            // thickness. For start (0, 0), end (10, 0) and thickness 2, n is (0, 1), giving
            // corners (0, -1), (0, 1), (10, 1) and (10, -1). A zero-length segment normalizes to
            // zero, so all four corners coincide.
            var offset = new Vector2(start.y - end.y, end.x - start.x).normalized * LineThickness / 2;

            var v1 = start - offset;
            var v2 = start + offset;
            var v3 = end + offset;
            var v4 = end - offset;

            // The corner order v1 to v4 must match the index use in OnPopulateMesh's join code.
            return SetVbo(new[] { v1, v2, v3, v4 }, uvs);
        }

        private static readonly Vector2[] startUvs = new[] { UV_TOP_LEFT, UV_BOTTOM_LEFT, UV_BOTTOM_CENTER, UV_TOP_CENTER };
        private static readonly Vector2[] middleUvs = new[] { UV_TOP_CENTER, UV_BOTTOM_CENTER, UV_BOTTOM_CENTER, UV_TOP_CENTER };
        private static readonly Vector2[] endUvs = new[] { UV_TOP_CENTER, UV_BOTTOM_CENTER, UV_BOTTOM_RIGHT, UV_TOP_RIGHT };

    }
}
