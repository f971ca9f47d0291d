//Stand-in for the Unity engine's objects: only the members that ColorTiles, its start and these stand-ins use
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		private string m_name;
		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}
		//Copy the object with its components and children; a component gives its copy on the new object
		public static Object Instantiate(Object original)
		{
			Component component = original as Component;
			GameObject source = component == null ? (GameObject)original : component.gameObject;
			GameObject clone = Clone(source);
			return component == null ? clone : clone.m_components[source.m_components.IndexOf(component)];
		}
		static GameObject Clone(GameObject source)
		{
			GameObject clone = new GameObject(source.name);
			clone.SetActive(source.activeSelf);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			foreach(Component component in source.m_components.Skip(1))
			{
				Component copy = (Component)component.MemberwiseClone();
				copy.m_gameObject = clone;
				clone.m_components.Add(copy);
			}
			foreach(Transform child in source.transform.m_children)
			{
				Clone(child.gameObject).transform.parent = clone.transform;
			}
			return clone;
		}
		//Destroy a game object with its components and children
		public static void Destroy(Object obj)
		{
			obj.m_destroyed = true;
			if(!(obj is GameObject gameObject))
				return;
			gameObject.transform.parent = null;
			Engine.m_objects.Remove(gameObject);
			foreach(Component component in gameObject.m_components)
			{
				component.m_destroyed = true;
			}
			foreach(Transform child in gameObject.transform.m_children.ToArray())
			{
				Destroy(child.gameObject);
			}
		}
		//As in Unity, a destroyed object equals null
		public static bool operator ==(Object x, Object y)
		{
			return IsNull(x) ? IsNull(y) : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}
		public override bool Equals(object other)
		{
			return base.Equals(other);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.m_destroyed;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_components = new List<Component>();
		private bool m_active = true;
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.m_objects.Add(this);
		}
		public Transform transform
		{
			get { return (Transform)m_components[0]; }
		}
		public bool activeSelf
		{
			get { return m_active; }
		}
		public bool activeInHierarchy
		{
			get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		//An active object by name
		public static GameObject Find(string name)
		{
			return Engine.m_objects.Find(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
		}
		public T GetComponent<T>() where T : Component
		{
			return m_components.OfType<T>().FirstOrDefault();
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.m_gameObject = this;
			m_components.Add(component);
			return component;
		}
		public void SetActive(bool value)
		{
			m_active = value;
		}
		//Call the method on every behaviour of the object, as NGUI sends touches
		public void SendMessage(string methodName, object value)
		{
			foreach(MonoBehaviour behaviour in m_components.OfType<MonoBehaviour>().ToArray())
			{
				behaviour.Call(methodName, value);
			}
		}
	}
}
