// Stand-in for Unity's legacy Animation (UnityEngine): clips with a length and events; the playing
// clip's time advances by deltaTime * speed and its events are sent as messages. Nothing moves.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animation : Behaviour {
		public AnimationClip clip;
		List<AnimationState> states = new List<AnimationState>();
		List<AnimationState> queue = new List<AnimationState>();
		AnimationState current;

		internal override Component Clone() {
			Animation a = (Animation)base.Clone();
			a.states = new List<AnimationState>();
			a.queue = new List<AnimationState>();
			a.current = null;
			foreach(AnimationState s in states) a.AddClip(s.clip, s.name);
			return a;
		}

		public void AddClip(AnimationClip clip, string newName) {
			states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
			if(this.clip == null) this.clip = clip;
		}
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool isPlaying { get { return current != null; } }
		public bool IsPlaying(string name) { return current != null && current.name == name; }

		public bool Play(string name) {
			AnimationState s = this[name];
			if(s == null) {
				Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			// Unlike Unity, whose Play leaves a clip that is already playing at its current time,
			// this stub always rewinds to zero, so the clip's events fire again.
			queue.Clear();
			current = s;
			s.time = 0f;
			s.fired = -1f;
			return true;
		}
		/// <summary>
		/// These forms and CrossFadeQueued ignore the fade length and switch at once, where Unity
		/// blends over the fade.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public AnimationState PlayQueued(string name) {
			AnimationState s = this[name];
			if(s == null) Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
			else if(current == null) Play(name);
			else queue.Add(s);
			return s;
		}
		public AnimationState CrossFadeQueued(string name) { return PlayQueued(name); }
		public AnimationState CrossFadeQueued(string name, float fadeLength) { return PlayQueued(name); }

		internal void Step() {
			if(!enabled || current == null) return;
			AnimationState s = current;
			float length = s.clip.length;
			s.time += Time.deltaTime * s.speed;
			bool loop = s.wrapMode == WrapMode.Loop;
			float end = loop || s.time < length ? s.time : length;
			foreach(AnimationEvent e in s.clip.events.ToArray())
				if(e.time > s.fired && e.time <= end && current == s)
					SendMessage(e.functionName, e.stringParameter);
			s.fired = end;
			if(current != s) return;
			if(loop && s.time >= length && length > 0) {
				s.time %= length;
				s.fired = -1f;
			}
			else if(!loop && s.time >= length) {
				current = null;
				if(queue.Count > 0) {
					AnimationState next = queue[0];
					queue.RemoveAt(0);
					List<AnimationState> rest = new List<AnimationState>(queue);
					Play(next.name);
					queue.AddRange(rest);
				}
			}
		}
	}
}
