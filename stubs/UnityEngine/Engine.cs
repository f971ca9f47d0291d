//Stand-in for Unity's player loop: Start, FixedUpdate, Update and coroutines, one frame each 0.02 s of game time.
//Game time moves only when Step or Run is called, so every run repeats.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public const float DeltaTime = 0.02f;
		internal static List<GameObject> m_objects = new List<GameObject>();
		private static List<Routine> m_routines = new List<Routine>();
		class Routine
		{
			public MonoBehaviour m_owner;
			public IEnumerator m_body;
			public float m_resumeAt;
		}
		//Destroy every object, as a new scene loads
		public static void Clear()
		{
			foreach(GameObject gameObject in m_objects.ToArray())
			{
				Object.Destroy(gameObject);
			}
			m_routines.Clear();
			Time.time = 0;
		}
		public static void Run(float seconds)
		{
			for(int i = (int)Math.Round(seconds / DeltaTime); i > 0; i--)
			{
				Step();
			}
		}
		//One frame
		public static void Step()
		{
			Routine[] routines = m_routines.ToArray();
			Time.time += DeltaTime;
			Send("Start");
			Send("FixedUpdate");
			Send("Update");
			foreach(Routine routine in routines)
			{
				if(Time.time + 0.001f >= routine.m_resumeAt)
					Resume(routine);
			}
		}
		//Call the message on the behaviours whose object is active; Start once
		static void Send(string message)
		{
			foreach(GameObject gameObject in m_objects.ToArray())
			{
				foreach(Component component in gameObject.m_components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if(behaviour == null || !gameObject.activeInHierarchy || (message == "Start" && behaviour.m_started))
						continue;
					behaviour.m_started = true;
					behaviour.Call(message);
				}
			}
		}
		//Run the coroutine to its first yield
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { m_owner = owner, m_body = body };
			m_routines.Add(routine);
			Resume(routine);
		}
		//Run the coroutine to its next yield; it ends with its object
		static void Resume(Routine routine)
		{
			if(routine.m_owner == null || !routine.m_body.MoveNext())
			{
				m_routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.m_body.Current as WaitForSeconds;
			routine.m_resumeAt = Time.time + (wait == null ? 0 : wait.m_seconds);
		}
	}

	public static class Time
	{
		public static float time;
	}

	public class WaitForSeconds
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}
}
