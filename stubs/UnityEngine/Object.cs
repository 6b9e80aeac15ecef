// Stand-in for Unity's Object (UnityEngine): names, Unity's null rule for destroyed objects,
// Instantiate, Destroy and FindObjectsOfType.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if(IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) {
			// Only a GameObject or Component can be copied here; another Object, such as a
			// Material, fails this cast, where Unity copies it.
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Copy(go);
			if(original is Component) return copy.GetComponent(original.GetType());
			return copy;
		}

		// Copies the hierarchy; references that point inside it are pointed at the copies, as Unity does.
		static GameObject Copy(GameObject go) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(go, null, map);
			root.name = go.name + "(Clone)";
			root.transform.localPosition = go.transform.position;
			root.transform.localRotation = go.transform.rotation;
			foreach(Object o in map.Values) {
				if(!(o is Component)) continue;
				for(Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(o);
						if(v is Object && map.ContainsKey((Object)v))
							f.SetValue(o, map[(Object)v]);
						else if(v is Object[]) {
							Object[] arr = (Object[])((Object[])v).Clone();
							for(int i = 0; i < arr.Length; i++)
								if((object)arr[i] != null && map.ContainsKey(arr[i])) arr[i] = map[arr[i]];
							f.SetValue(o, arr);
						}
					}
			}
			Engine.Awaken(root);
			return root;
		}

		static GameObject CopyTree(GameObject go, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(go.name);
			copy.tag = go.tag;
			copy.layer = go.layer;
			copy.activeSelfValue = go.activeSelf;
			map[go] = copy;
			map[go.transform] = copy.transform;
			copy.transform.parentValue = parent;
			if(parent != null) parent.children.Add(copy.transform);
			copy.transform.localPosition = go.transform.localPosition;
			copy.transform.localRotation = go.transform.localRotation;
			copy.transform.localScale = go.transform.localScale;
			foreach(Component c in go.components) {
				if(c is Transform) continue;
				// Every field is copied shallowly here, private ones too; Unity copies only
				// serialized fields, and copies lists rather than sharing them.
				Component cc = c.Clone();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach(Transform child in go.transform.children.ToArray())
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		public static void Destroy(Object obj) {
			if(obj) Engine.destroyQueue.Add(obj);
		}

		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach(GameObject go in Engine.objects.ToArray()) {
				if(!go.activeInHierarchy) continue;
				if(type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
				foreach(Component c in go.components)
					if(type.IsInstanceOfType(c)) found.Add(c);
			}
			Array arr = Array.CreateInstance(type, found.Count);
			for(int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}
}
