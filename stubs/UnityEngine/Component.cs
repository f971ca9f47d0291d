//Stand-in for the Unity engine's components: only the members that ColorTiles, its start and these stand-ins use
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;
		public GameObject gameObject
		{
			get { return m_gameObject; }
		}
		public Transform transform
		{
			get { return m_gameObject.transform; }
		}
		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}
		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}
		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}
		public T GetComponent<T>() where T : Component
		{
			return m_gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool m_started;
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
		//Call a message such as Start or Update, public or not, if the behaviour has it
		internal void Call(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	//Position and scale, local to the parent; no rotation
	public class Transform : Component
	{
		private Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if(m_parent != null)
					m_parent.m_children.Remove(this);
				m_parent = value;
				if(value != null)
					value.m_children.Add(this);
			}
		}
		public int childCount
		{
			get { return m_children.Count; }
		}
		public Transform GetChild(int index)
		{
			return m_children[index];
		}
		//Position in world space, through the parents' positions and scales
		public Vector3 position
		{
			// Rotation is ignored, unlike Unity, where a parent's rotation turns its children's
			// offsets.
			get
			{
				if(m_parent == null)
					return localPosition;
				Vector3 origin = m_parent.position;
				Vector3 scale = m_parent.lossyScale;
				return new Vector3(origin.x + localPosition.x * scale.x, origin.y + localPosition.y * scale.y, origin.z + localPosition.z * scale.z);
			}
			set
			{
				if(m_parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 origin = m_parent.position;
				Vector3 scale = m_parent.lossyScale;
				localPosition = new Vector3((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, (value.z - origin.z) / scale.z);
			}
		}
		Vector3 lossyScale
		{
			get
			{
				Vector3 scale = m_parent == null ? new Vector3(1, 1, 1) : m_parent.lossyScale;
				return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
			}
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play()
		{
			// Only the flag is set, and it stays true; Unity plays the clip and clears isPlaying
			// when it ends.
			isPlaying = true;
		}
	}

	public class Animation : Component
	{
		private string m_playing;
		public void Play(string animation)
		{
			// Only the name is recorded, so IsPlaying stays true until another Play; in Unity a
			// non-looping clip stops at its end.
			m_playing = animation;
		}
		public bool IsPlaying(string name)
		{
			return m_playing == name;
		}
	}

	public class HideInInspector : System.Attribute
	{
	}
}
