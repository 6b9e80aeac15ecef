// Stand-in for Unity's MonoBehaviour (UnityEngine): coroutines; the engine sends it its messages.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public bool useGUILayout = true;

		/// <summary>
		/// Runs even on an inactive object, where Unity logs an error and starts nothing.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) {
			object r = Engine.Invoke(this, methodName, value, true);
			return r is Coroutine ? (Coroutine)r : null;
		}
		public void StopCoroutine(string methodName) {
			foreach(Coroutine c in Engine.coroutines)
				if(c.owner == this && c.name == methodName) c.done = true;
		}
		public void StopAllCoroutines() {
			foreach(Coroutine c in Engine.coroutines)
				if(c.owner == this) c.done = true;
		}
	}
}
