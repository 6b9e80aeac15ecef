// Stand-in for Unity's Rigidbody (UnityEngine): velocity, gravity and forces move its object;
// nothing is resolved on contact.
namespace UnityEngine {
	/// <summary>
	/// AddForce changes velocity at once, scaled by Time.deltaTime; Unity applies forces in its
	/// next fixed step.
	/// </summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;

		public void AddForce(Vector3 force, ForceMode mode) { velocity += Change(force, mode); }
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity += Change(torque, mode); }
		Vector3 Change(Vector3 f, ForceMode mode) {
			if(mode == ForceMode.Force) return f / mass * Time.deltaTime;
			if(mode == ForceMode.Acceleration) return f * Time.deltaTime;
			if(mode == ForceMode.Impulse) return f / mass;
			return f;
		}

		internal void Step(float dt) {
			if(isKinematic) return;
			if(useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
			if(angularVelocity.sqrMagnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}
}
