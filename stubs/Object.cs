// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component, MonoBehaviour,
// ScriptableObject, Transform and the components the scripts add): only the members the scripts call.
// The scene, the frames and the messages are the host's part, in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool Destroyed;
		private string Name;

		// A component goes by its GameObject's name.
		public string name
		{
			get { return this is Component ? ((Component)this).gameObject.Name : Name; }
			set { if(this is Component) ((Component)this).gameObject.Name = value; else Name = value; }
		}
		/// <summary>
		/// Stored but never read in this stub. In Unity, DontSave keeps the object out of saving
		/// and unloading.
		/// </summary>
		public HideFlags hideFlags { get; set; }

		// The engine destroys at the end of the frame; here it is at once.
		public static void Destroy(Object obj)
		{
			DestroyImmediate(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if(obj == null)
			{
				return;
			}
			obj.Destroyed = true;
			obj.OnDestroyed();
		}

		internal virtual void OnDestroyed()
		{
		}

		// Keeps the object's GameObject through level loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.KeptOnLoad = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach(GameObject go in Host.Scene.ToArray())
			{
				found.AddRange(go.GetComponents<T>());
			}
			return found.ToArray();
		}

		// A destroyed object compares equal to null and tests false, as the engine's do.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if(!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T obj = (T)Activator.CreateInstance(typeof(T), true);
			obj.name = "";
			return obj;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> Components = new List<Component>();
		internal bool KeptOnLoad;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			Host.Scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Host.Add(this, typeof(T), null);
		}

		public T GetComponent<T>()
		{
			T[] found = GetComponents<T>();
			return found.Length == 0 ? default(T) : found[0];
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach(Component component in Components)
			{
				if(component is T)
				{
					found.Add((T)(object)component);
				}
			}
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>(GetComponents<T>());
			foreach(Transform child in transform)
			{
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		internal override void OnDestroyed()
		{
			Host.Scene.Remove(this);
			foreach(Transform child in transform.Children.ToArray())
			{
				Destroy(child.gameObject);
			}
			foreach(Component component in Components.ToArray())
			{
				Destroy(component);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal override void OnDestroyed()
		{
			gameObject.Components.Remove(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool Started;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		internal override void OnDestroyed()
		{
			base.OnDestroyed();
			Host.Call(this, "OnDestroy");
		}
	}

	/// <summary>
	/// Position and a yaw-and-pitch frame (forward, up); children move on their own.
	/// </summary>
	public sealed class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> Children = new List<Transform>();
		private Transform _parent;
		private Vector3 Forward = Vector3.forward;
		private Vector3 Up = Vector3.up;

		public Vector3 position { get; set; }

		public Vector3 forward
		{
			get { return Forward; }
			// Only the forward vector changes here and Up is kept as it was. Unity instead
			// rebuilds the rotation from the new forward and the world up.
			set { Forward = value.normalized; }
		}

		public Vector3 right { get { return Vector3.Cross(Up, Forward).normalized; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if(_parent != null)
				{
					_parent.Children.Remove(this);
				}
				_parent = value;
				if(value != null)
				{
					value.Children.Add(this);
				}
			}
		}

		/// <summary>
		/// Turns by angle radians about an axis given in this transform's own frame.
		/// </summary>
		public void RotateAroundLocal(Vector3 axis, float angle)
		{
			Vector3 k = (right * axis.x + Up * axis.y + Forward * axis.z).normalized;
			Forward = Rotate(Forward, k, angle);
			Up = Rotate(Up, k, angle);
		}

		private static Vector3 Rotate(Vector3 v, Vector3 k, float angle)
		{
			float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
			return v * cos + Vector3.Cross(k, v) * sin + k * (Vector3.Dot(k, v) * (1 - cos));
		}

		public IEnumerator GetEnumerator()
		{
			return Children.ToArray().GetEnumerator();
		}
	}

	public class Collider : Component
	{
	}

	public sealed class CapsuleCollider : Collider
	{
		public float radius { get; set; }
		public float height { get; set; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial { get; set; }
	}

	public class Material : Object
	{
		public int renderQueue { get; set; }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public int[] triangles { get; set; }
		public Vector2[] uv { get; set; }
		public Vector2[] uv2 { get; set; }
	}

	public enum HideFlags
	{
		None,
		DontSave,
	}

	public class Texture : Object
	{
	}

	/// <summary>
	/// Art is not loaded: a texture is a blank placeholder.
	/// </summary>
	public class Texture2D : Texture
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type Required;

		public RequireComponent(Type requiredComponent)
		{
			Required = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
