// Stand-in for Unity's HideInInspector attribute (UnityEngine).
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
