// The first scene: StarterAntiIOS, which loads "Mecanim", and TimeScaler.
using UnityEngine;

public static class StarterScene {
	public const string Name = "Starter";

	public static void Build() {
		GameObject starter = new GameObject("Starter");
		starter.AddComponent<StarterAntiIOS>();
		starter.AddComponent<TimeScaler>();
		Make.MainCamera(Vector3.zero);
	}
}
