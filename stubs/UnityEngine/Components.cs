// Stand-in for Unity: physics, animation, particles, cameras, canvases, input and networking. Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	// A sphere around the object's position, always a trigger.
	public class Collider : Component {
		public float radius = 0.5f;
		public Bounds bounds => new Bounds { extents = new Vector3 (radius, radius, radius) };
	}

	public struct Bounds {
		public Vector3 extents;
	}

	public struct RaycastHit { }

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity;
		internal Vector3 force;
		public void AddForce (Vector3 force) => this.force = this.force + force;
	}

	public class Animation : Behaviour {
		public string playing;
		public bool Play (string animation) {
			playing = animation;
			return true;
		}
	}

	public class ParticleSystem : Component {
		public float emissionRate;
		public Color startColor;
	}

	public class Canvas : Behaviour {
		public Camera worldCamera;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60, aspect = 16 / 9f, nearClipPlane = 0.3f, farClipPlane = 1000;
		Matrix4x4? projection;

		// A perspective from the field of view, until a script sets one.
		public Matrix4x4 projectionMatrix {
			get {
				if (projection != null)
					return projection.Value;
				float f = 1 / MathF.Tan (fieldOfView * Mathf.Deg2Rad / 2), n = nearClipPlane, far = farClipPlane;
				return new Matrix4x4 (new N.Matrix4x4 (f / aspect, 0, 0, 0, 0, f, 0, 0,
					0, 0, (far + n) / (n - far), 2 * far * n / (n - far), 0, 0, -1, 0));
			}
			set => projection = value;
		}

		// In camera space the camera looks down -z.
		public Matrix4x4 worldToCameraMatrix {
			get {
				N.Matrix4x4.Invert (N.Matrix4x4.CreateFromQuaternion (transform.rotation) * N.Matrix4x4.CreateTranslation (transform.position), out var worldToLocal);
				return new Matrix4x4 (N.Matrix4x4.CreateScale (1, 1, -1) * N.Matrix4x4.Transpose (worldToLocal));
			}
		}
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets the touches of the next frame and the device's tilt.
	public static class Input {
		public static Touch[] touches = new Touch [0];
		public static int touchCount => touches.Length;
		public static Vector3 acceleration;
	}

	public sealed class RPC : Attribute { }

	public enum RPCMode { OthersBuffered }

	// The other peer is not run here: what is sent to it is kept, and the host delivers its calls.
	public class NetworkView : Behaviour {
		public bool isMine;
		public string lastSent;

		IEnumerable<(MonoBehaviour, MethodInfo)> Methods (string name) =>
			from b in gameObject.components.OfType<MonoBehaviour> ()
			from m in b.GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			where m.Name == name && m.IsDefined (typeof (RPC))
			select (b, m);

		public void RPC (string name, RPCMode mode, params object[] args) {
			if (Methods (name).Any (t => t.Item2.GetParameters ().Select (p => p.ParameterType).SequenceEqual (args.Select (a => a.GetType ()))))
				lastSent = name + "(" + string.Join (", ", args) + ")";
			else
				Debug.LogError ("RPC call " + name + " matches no [RPC] method of " + gameObject.name + ": nothing sent");
		}

		// A call from the other peer; the arguments are read as the [RPC] method's parameters.
		public void Receive (string name, params string[] args) {
			var (b, m) = Methods (name).FirstOrDefault (t => t.Item2.GetParameters ().Length == args.Length);
			if (m == null)
				throw new ArgumentException ("no [RPC] method " + name + " with " + args.Length + " parameters on " + gameObject.name);
			m.Invoke (b, m.GetParameters ().Select ((p, i) => Convert.ChangeType (args [i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
		}
	}
}
