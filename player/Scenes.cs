// The scene builders by name: each is a static class with a Name and a Build method, building
// what the Unity scene file of that name would hold. A name with no builder is a scene this
// project lacks.
using System;
using System.Reflection;

public static class Scenes {
	public const string First = "Starter";

	public static Action Find(string name) {
		foreach(Type t in typeof(Scenes).Assembly.GetTypes()) {
			FieldInfo f = t.GetField("Name", BindingFlags.Public | BindingFlags.Static);
			if(f != null && (string)f.GetValue(null) == name)
				return (Action)Delegate.CreateDelegate(typeof(Action), t.GetMethod("Build"));
		}
		return null;
	}
}
