// Stand-in for the bases from Unity UI Extensions (not their code): the primitive graphic base,
// the Bezier path sampler and the VR input module that the game's line renderer and VR cursor
// call.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
	public class UIPrimitiveBase : MaskableGraphic
	{
		/// <summary>One quad in the graphic's colour from four corners and their uvs.</summary>
		protected UIVertex[] SetVbo (Vector2[] vertices, Vector2[] uvs)
		{
			var vbo = new UIVertex[4];
			for (int i = 0; i < vertices.Length; i++) {
				UIVertex vert = UIVertex.simpleVert;
				vert.color = color;
				vert.position = vertices [i];
				vert.uv0 = uvs [i];
				vbo [i] = vert;
			}
			return vbo;
		}
	}

	/// <summary>Cubic Bezier curves through control points 0-1-2-3, 3-4-5-6, ...</summary>
	public class BezierPath
	{
		public int SegmentsPerCurve = 10;
		Vector2[] points = new Vector2[0];

		public void SetControlPoints (Vector2[] newControlPoints) { points = newControlPoints; }

		public List<Vector2> GetDrawingPoints0 () { return Sample (); }
		public List<Vector2> GetDrawingPoints1 () { return Sample (); }
		public List<Vector2> GetDrawingPoints2 () { return Sample (); }

		List<Vector2> Sample ()
		{
			var list = new List<Vector2> ();
			for (int c = 0; c + 3 < points.Length; c += 3)
				for (int j = c == 0 ? 0 : 1; j <= SegmentsPerCurve; j++) {
					float t = (float)j / SegmentsPerCurve, u = 1 - t;
					list.Add (points [c] * (u * u * u) + points [c + 1] * (3 * u * u * t) + points [c + 2] * (3 * u * t * t) + points [c + 3] * (t * t * t));
				}
			return list;
		}
	}

	/// <summary>Hands the VR cursor's enter, exit and submit to the target's handlers, as the event system would.</summary>
	public class VRInputModule : MonoBehaviour
	{
		public static Vector3 cursorPosition;

		public static void PointerEnter (GameObject obj)
		{
			foreach (IPointerEnterHandler h in obj.GetComponents<IPointerEnterHandler> ()) h.OnPointerEnter (new PointerEventData (null) { position = cursorPosition });
		}

		public static void PointerExit (GameObject obj)
		{
			foreach (IPointerExitHandler h in obj.GetComponents<IPointerExitHandler> ()) h.OnPointerExit (new PointerEventData (null) { position = cursorPosition });
		}

		public static void PointerSubmit (GameObject obj)
		{
			foreach (ISubmitHandler h in obj.GetComponents<ISubmitHandler> ()) h.OnSubmit (new BaseEventData ());
		}
	}
}
