// Stand-in for Unity's Camera (UnityEngine): perspective or orthographic projection between
// screen pixels and the world; nothing is drawn.
namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				foreach(Camera c in Object.FindObjectsOfType(typeof(Camera)))
					if(c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		// Half the view's size at distance d, in world units.
		Vector2 Half(float d) {
			float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * d;
			return new Vector2(h * Screen.width / Screen.height, h);
		}
		/// <summary>
		/// Uses the whole screen; Unity maps through the camera's own pixel rect.
		/// </summary>
		Vector2 Ndc(Vector3 p) { return new Vector2(p.x / Screen.width * 2f - 1f, p.y / Screen.height * 2f - 1f); }

		public Ray ScreenPointToRay(Vector3 position) {
			Vector2 n = Ndc(position), h = Half(1f);
			if(orthographic) return new Ray(transform.TransformPoint(Vector3.zero) + transform.rotation * new Vector3(n.x * h.x, n.y * h.y, 0), transform.forward);
			// Unity starts this ray on the near clip plane; here it starts at the camera's
			// position.
			return new Ray(transform.position, transform.rotation * new Vector3(n.x * h.x, n.y * h.y, 1f));
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector2 n = Ndc(position), h = Half(position.z);
			return transform.position + transform.rotation * new Vector3(n.x * h.x, n.y * h.y, position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 h = Half(l.z);
			return new Vector3((l.x / h.x + 1f) * 0.5f * Screen.width, (l.y / h.y + 1f) * 0.5f * Screen.height, l.z);
		}
	}
}
