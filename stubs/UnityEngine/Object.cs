/*
 * Stands in for Unity: objects, components and the hierarchy of GameObjects, with only the members
 * that the scripts in src/ call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Copies the GameObject with its children; the copy is named "(Clone)" and lies at the root.
		public static GameObject Instantiate(GameObject original)
		{
			return original.Copy(null);
		}

		// Takes effect at the end of the frame.
		public static void Destroy(GameObject obj)
		{
			Player.destroyed.Add(obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
	}

	public sealed class SerializeField : Attribute
	{
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool destroyed;

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform();
			Add(transform);
			Player.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name)
		{
			return Player.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Player.behaviours.Add(behaviour);
			}
			return component;
		}

		// A new component of each type, with the public values (numbers, flags, strings, colours) of the
		// original, as Unity copies serialized fields.
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
			copy.activeSelf = activeSelf;
			copy.transform.SetParent(parent);
			foreach (Component component in components.Skip(1))
			{
				Component added = copy.Add((Component)Activator.CreateInstance(component.GetType()));
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (field.FieldType.IsValueType || field.FieldType == typeof(string))
					{
						field.SetValue(added, field.GetValue(component));
					}
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Remove()
		{
			destroyed = true;
			foreach (Transform child in transform.children)
			{
				child.gameObject.Remove();
			}
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parent;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

		public void SetParent(Transform parent)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}
	}

	// Every GameObject's transform is a RectTransform, as on a UI canvas.
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
