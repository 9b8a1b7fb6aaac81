// Stand-in for the Unity engine's UI, event and mesh types (not Unity's code): graphics with a
// mesh rebuilt through OnPopulateMesh, images, texts, buttons, the layout group, the raycaster
// and the event data the game's scripts call.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color color;
		public Vector2 uv0;
		public static UIVertex simpleVert { get { return new UIVertex { color = Color.white }; } }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction ();

	[System.Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new List<UnityAction> ();
		public void AddListener (UnityAction call) { calls.Add (call); }
		public void Invoke () { foreach (UnityAction a in calls.ToArray ()) a (); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
	public class BaseEventData { }

	public class PointerEventData : BaseEventData
	{
		/// <summary>
		/// The event system argument is ignored here; Unity's PointerEventData keeps it.
		/// </summary>
		public PointerEventData (EventSystem eventSystem) { }
		public Vector2 position;
	}

	public struct RaycastResult { public GameObject gameObject; }

	public interface IPointerEnterHandler { void OnPointerEnter (PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit (PointerEventData eventData); }
	public interface ISubmitHandler { void OnSubmit (BaseEventData eventData); }
}

namespace UnityEngine.UI
{
	/// <summary>
	/// The host reads a graphic's last mesh from vertexHelper after the frame that rebuilt it.
	/// </summary>
	public class VertexHelper
	{
		public readonly List<UIVertex> vertices = new List<UIVertex> ();
		public void Clear () { vertices.Clear (); }
		public void AddUIVertexQuad (UIVertex[] quad) { vertices.AddRange (quad); }
		public void AddUIVertexTriangleStream (List<UIVertex> stream) { vertices.AddRange (stream); }
	}

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		bool dirty = true;
		public VertexHelper vertexHelper { get; private set; }

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		public void SetAllDirty () { dirty = true; }
		public void SetVerticesDirty () { dirty = true; }
		protected virtual void OnPopulateMesh (VertexHelper vh) { vh.Clear (); }

		internal void Rebuild ()
		{
			if (!dirty || !enabled) return;
			dirty = false;
			var vh = new VertexHelper ();
			OnPopulateMesh (vh);
			vertexHelper = vh;
		}
	}

	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Text : MaskableGraphic
	{
		public string text;
	}

	public class Button : Behaviour, IPointerEnterHandler, IPointerExitHandler, ISubmitHandler
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent ();
		public bool isPointerInside { get; private set; }
		public void OnPointerEnter (PointerEventData eventData) { isPointerInside = true; }
		public void OnPointerExit (PointerEventData eventData) { isPointerInside = false; }
		/// <summary>
		/// Checks only interactable; Unity's Button also ignores a submit while it is inactive or
		/// disabled.
		/// </summary>
		public void OnSubmit (BaseEventData eventData) { if (interactable) onClick.Invoke (); }
	}

	public class HorizontalLayoutGroup : Behaviour
	{
		public float spacing;
	}

	public class GraphicRaycaster : MonoBehaviour
	{
		/// <summary>The active raycast targets under this canvas whose rect holds the pointer, topmost (latest) first.</summary>
		public void Raycast (PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			var list = new List<GameObject> ();
			Host.Walk (transform, list);
			for (int i = list.Count - 1; i >= 0; i--) {
				Graphic g = list [i].GetComponent<Graphic> ();
				if (g == null || !g.enabled || !g.raycastTarget || !list [i].activeInHierarchy) continue;
				Rect r = g.rectTransform.rect;
				Vector2 p = eventData.position - (Vector2)g.transform.position;
				if (p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height)
					resultAppendList.Add (new RaycastResult { gameObject = list [i] });
			}
		}
	}
}
