// Stand-in for Unity's AnimationClip (UnityEngine): a length and its events.
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationClip : Object {
		public float length;
		public WrapMode wrapMode;
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}
}
