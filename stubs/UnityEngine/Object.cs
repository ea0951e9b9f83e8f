// A stand-in for the Unity engine: objects, components and the scripts' base class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Clones the object with its children and components, field values copied; references
		/// inside the copied hierarchy point at the copies. The clone joins the scene and wakes.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			GameObject clone = source.Copy(null, copies);
			clone.name = source.name + "(Clone)";
			foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>())
			{
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.GetValue(script) is Object value && copies.TryGetValue(value, out Object copy))
					{
						field.SetValue(script, copy);
					}
				}
			}
			PlayerLoop.Add(clone);
			return (T)copies[original];
		}

		/// <summary>
		/// The object and its children leave the scene at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			((GameObject)obj).destroyed = true;
			foreach (Transform child in ((GameObject)obj).transform.children)
			{
				Destroy(child.gameObject);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Clone()
		{
			var script = (MonoBehaviour)base.Clone();
			script.awoken = script.started = false;
			return script;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// A new object stays out of the scene, as a prefab does, until PlayerLoop.Add.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		GameObject()
		{
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// The first active object of the scene with the tag, or null.
		/// </summary>
		public static GameObject FindWithTag(string tag) => PlayerLoop.objects.FirstOrDefault(go => go.tag == tag && !go.destroyed && go.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Wake();
			return component;
		}

		/// <summary>
		/// Calls the named method, public or not, on every script of the object.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					PlayerLoop.Call(script, method, value);
				}
			}
		}

		/// <summary>
		/// Awake, once, for each script of an active object in the scene, then for its children.
		/// </summary>
		internal void Wake()
		{
			if (!inScene || !activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				if (!script.awoken)
				{
					script.awoken = true;
					PlayerLoop.Call(script, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.Wake();
			}
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject { name = name, tag = tag, activeSelf = activeSelf };
			copies[this] = copy;
			foreach (Component component in components)
			{
				Component clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform, copies);
			}
			return copy;
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// The parent's position plus the local one; the parent's scale is not applied.
		/// </summary>
		public Vector3 position
		{
			get
			{
				Vector3 origin = parent == null ? new Vector3() : parent.position;
				return new Vector3(origin.x + localPosition.x, origin.y + localPosition.y, origin.z + localPosition.z);
			}
			set
			{
				Vector3 origin = parent == null ? new Vector3() : parent.position;
				localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
			}
		}

		/// <summary>
		/// Moves by the vector in world units, whatever the scale's sign.
		/// </summary>
		public void Translate(Vector3 translation)
		{
			Vector3 at = position;
			position = new Vector3(at.x + translation.x, at.y + translation.y, at.z + translation.z);
		}

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent.children.Add(this);
		}
	}
}
