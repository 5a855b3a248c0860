// Replacement for TouchScript's TapGesture: the pointer going down and up again over this object's
// Collider within half a second, seen by a ray from the active camera, raises Tapped.
using System;
using UnityEngine;

namespace TouchScript.Gestures {

	public class TapGesture : MonoBehaviour {
		public event EventHandler<EventArgs> Tapped;

		float downAt = -1;

		void Update() {
			if (Input.GetMouseButtonDown(0) && pointed()) {
				downAt = Time.time;
			}
			if (Input.GetMouseButtonUp(0)) {
				if (downAt >= 0 && Time.time - downAt <= 0.5f && pointed() && Tapped != null) {
					Tapped(this, EventArgs.Empty);
				}
				downAt = -1;
			}
		}

		bool pointed() {
			RaycastHit hit;
			return Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity)
				&& hit.collider.gameObject == gameObject;
		}
	}
}
