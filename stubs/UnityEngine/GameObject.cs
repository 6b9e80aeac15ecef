// Stand-in for Unity's GameObject (UnityEngine): name, tag, layer, activity, components and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag is set that is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) {
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			this.components.Add(t);
			Engine.objects.Add(this);
			foreach(Type c in components) AddComponent(c);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy {
			get { return activeSelfValue && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if(activeSelfValue == value) return;
			activeSelfValue = value;
			// Neither OnEnable nor OnDisable is sent here, as Unity does when activity changes.
			if(value) Engine.Awaken(this);
			else Engine.StopInactiveCoroutines();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if(!Engine.building && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach(Component c in components)
				if(type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component {
			List<T> list = new List<T>();
			foreach(Component c in components)
				if(c is T && !c.destroyed) list.Add((T)c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() where T : Component {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component {
			List<T> list = new List<T>();
			Collect(transform, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, List<T> list, bool includeInactive) where T : Component {
			if(!includeInactive && !t.gameObject.activeInHierarchy) return;
			list.AddRange(t.gameObject.GetComponents<T>());
			foreach(Transform child in t.children) Collect(child, list, includeInactive);
		}

		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// A name, or a path "A/B" that ends the hierarchy path of an active object; null on a miss.
		public static GameObject Find(string path) {
			string[] parts = path.Trim('/').Split('/');
			foreach(GameObject go in Engine.objects) {
				if(go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				while(i >= 0 && t.parent != null && t.parent.name == parts[i]) { t = t.parent; i--; }
				if(i < 0 && (!path.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}
	}
}
