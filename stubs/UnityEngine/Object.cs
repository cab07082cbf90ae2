// Stand-in for Unity: objects, game objects, components and transforms. Not Unity.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

#pragma warning disable 660, 661
namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }
		internal bool destroyed;

		static bool Dead (Object o) => o is null || o.destroyed;
		// A destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) => Dead (a) ? Dead (b) : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !Dead (o);

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) => Engine.destroying.Add (obj);

		// Copies the object with its children and components into the scene; fields that pointed
		// inside the original point inside the copy.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var map = new Dictionary<object, object> ();
			GameObject copy = Copy (original as GameObject ?? ((Component)(Object)original).gameObject, null, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component> ().Where (c => !(c is Transform)))
				for (var t = c.GetType (); t != null; t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (c);
						if (v is Object && map.TryGetValue (v, out var inside))
							f.SetValue (c, inside);
						else if (v is Object[] a) {
							var b = (Object[])a.Clone ();
							for (int i = 0; i < b.Length; i++)
								if (!(b [i] is null) && map.TryGetValue (b [i], out var e))
									b [i] = (Object)e;
							f.SetValue (c, b);
						}
					}
			return (T)map [original];
		}

		static GameObject Copy (GameObject from, Transform parent, Dictionary<object, object> map) {
			var to = new GameObject (from.name) { tag = from.tag };
			map [from] = to;
			map [from.transform] = to.transform;
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			foreach (var c in from.components.Where (c => !(c is Transform))) {
				var k = (Component)c.MemberwiseClone ();
				to.components.Add (k);
				map [c] = k;
			}
			foreach (var child in from.transform.children)
				Copy (child.gameObject, to.transform, map);
			return to;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Adds the component only; Unity also calls Awake and adds what RequireComponent asks for,
		/// and neither happens here.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (string type) => components.FirstOrDefault (c => c.GetType ().Name == type);
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		// Scene objects only: prefabs are not found.
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name);
		/// <summary>
		/// A tag that is not defined gives null here (an empty array below), unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where (o => o.tag == tag).ToArray ();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool CompareTag (string tag) => gameObject.tag == tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public Component GetComponent (string type) => gameObject.GetComponent (type);
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: setting it sends no OnEnable or OnDisable, as Unity does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Instantiate copies this flag, so a copy of a started script never gets Start here, while
		/// Unity calls Start on each new copy.
		/// </summary>
		internal bool started;
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get => parentTransform;
			// Keeps the local position and rotation, so the world ones move with the new parent;
			// Unity's parent setter keeps the world ones.
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
		public Vector3 position {
			get => parentTransform is null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}
		// Assigning normalizes, so raw edits of the components still give a rotation.
		public Quaternion rotation {
			get => parentTransform is null ? localRotation : parent.rotation * localRotation;
			set {
				Quaternion q = N.Quaternion.Normalize (value);
				localRotation = parentTransform is null ? q : Quaternion.Inverse (parent.rotation) * q;
			}
		}
		public Vector3 forward {
			get => rotation * Vector3.forward;
			set => rotation = Quaternion.LookRotation (value, Vector3.up);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		public void Rotate (Vector3 eulers, Space relativeTo) =>
			rotation = relativeTo == Space.World ? Quaternion.Euler (eulers) * rotation : rotation * Quaternion.Euler (eulers);
		public void Translate (float x, float y, float z) => position = position + rotation * new Vector3 (x, y, z);
		public void LookAt (Transform target) => LookAt (target.position);
		public void LookAt (Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 1e-5f)
				rotation = Quaternion.LookRotation (direction, Vector3.up);
		}
	}
}
