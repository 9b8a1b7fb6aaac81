namespace UnityEngine.UI.Extensions
{
	/// <summary>
	/// VR cursor. 
	/// Use rigidbodies on all ISelectHandler elements. And add triggers to this game object. 
	/// Press the left mouse button on ISelectHandler elements to click the target
	/// </summary>
	[AddComponentMenu("UI/Extensions/VR Cursor")]
	public class VRCursor : MonoBehaviour
	{
		public float xSens;
		public float ySens;
		Collider currentCollider;
		
		void Update ()
		{
			Vector3 temp;
			// Maps mouse pixels to world units, e.g. mouse (200,100) with both sens at 0.01 gives
			// x 2, y 0 after the y shift of -1. Depth stays fixed.
			temp.x = Input.mousePosition.x * xSens;
			temp.y = Input.mousePosition.y * ySens - 1;
			temp.z = transform.position.z;
			transform.position = temp;

			VRInputModule.cursorPosition = this.transform.position;

			if (Input.GetMouseButtonDown (0)) {
				if (currentCollider)
					VRInputModule.PointerSubmit (currentCollider.gameObject);
			}

		}
		
		/// <summary>
		/// Only the most recently entered collider is kept, and any exit clears it.
		/// </summary>
		void OnTriggerEnter (Collider other)
		{
			VRInputModule.PointerEnter (other.gameObject);
			currentCollider = other;
		}
		
		void OnTriggerExit (Collider other)
		{
			VRInputModule.PointerExit (other.gameObject);
			currentCollider = null;
		}
	}

}
