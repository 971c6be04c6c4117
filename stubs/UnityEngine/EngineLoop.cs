// Stand-in for the Unity engine (its player loop): the frame loop that the host and the tests drive, plus
// the engine's bookkeeping (live objects, coroutines, pending destroys, scenes). Not a Unity API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		static double fixedAccumulator;
		internal static bool inFrame;

		public static bool QuitRequested { get; internal set; }

		/// <summary>The last URL given to Application.OpenURL (null if none).</summary>
		public static string LastOpenedURL { get; internal set; }

		public static void Frame()
		{
			inFrame = true;
			// Time advances by a fixed 1/targetFrameRate seconds each frame, or 1/30 when
			// targetFrameRate is not positive, where Unity advances by the real time the frame
			// took.
			float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			Time.Advance(step);
			Input.BeginFrame();

			RunStarts();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Send("FixedUpdate");
				Time.inFixedStep = false;
			}
			RunStarts();
			Send("Update");
			Send("LateUpdate");
			// Unity resumes coroutines that yielded null or WaitForSeconds after Update and before
			// LateUpdate, but here every waiting coroutine resumes after LateUpdate.
			ResumeCoroutines();

			ProcessDestroyQueue();
			// A scene load asked for during a frame happens at the end of that same frame, while
			// Unity completes a LoadScene in the next frame.
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				DoLoadScene(name);
			}
			Input.EndFrame();
			inFrame = false;
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++)
				Frame();
		}

		public static void PressKey(KeyCode key)
		{
			Input.Press(key);
		}

		public static void SendApplicationPause(bool paused)
		{
			SendToAll("OnApplicationPause", paused);
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Forgets every object (no messages), the scenes, time, input and the quit flag; re-reads PlayerPrefs.</summary>
		public static void Reset()
		{
			foreach (var go in objects)
			{
				go.dead = true;
				foreach (var c in go.components)
					c.dead = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			pendingScene = null;
			fixedAccumulator = 0;
			inFrame = false;
			QuitRequested = false;
			LastOpenedURL = null;
			Application.targetFrameRate = -1;
			Time.Reset();
			Input.Reset();
			Resources.Reset();
			PlayerPrefs.Load();
		}

		internal static void LoadScene(string name)
		{
			if (inFrame)
				pendingScene = name;
			else
				DoLoadScene(name);
		}

		static void DoLoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
				return;
			}
			foreach (var go in objects.ToArray())
			{
				if (!go.dead && (object)go.transform.parent == null && !go.keepOnLoad)
					DestroyNow(go);
			}
			build();
		}

		internal static void Quit()
		{
			// Unity shuts the player down, but this only sends OnApplicationQuit once and sets
			// QuitRequested, and frames run on as long as the host calls Frame.
			if (QuitRequested)
				return;
			SendToAll("OnApplicationQuit");
			QuitRequested = true;
		}

		// Starts every awake, enabled, active behaviour that has not started yet.
		static void RunStarts()
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (!mb.started && mb.awoken && mb.IsRunning())
				{
					mb.started = true;
					var result = mb.SendMessageToSelf("Start");
					var routine = result as System.Collections.IEnumerator;
					if (routine != null)
						mb.StartCoroutine(routine);
				}
			}
		}

		static void Send(string message)
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (mb.started && mb.IsRunning())
					mb.SendMessageToSelf(message);
			}
		}

		static void SendToAll(string message, params object[] args)
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (!mb.dead && mb.awoken)
					mb.SendMessageToSelf(message, args);
			}
		}

		static void ResumeCoroutines()
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done)
					continue;
				if (co.owner.dead || !co.owner.gameObject.activeInHierarchy)
				{
					co.done = true;
					continue;
				}
				if (co.Ready())
					co.Step();
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (var co in coroutines)
			{
				if (ReferenceEquals(co.owner, owner))
					co.done = true;
			}
		}

		internal static void Destroy(Object obj)
		{
			if (inFrame)
			{
				if (!destroyQueue.Contains(obj))
					destroyQueue.Add(obj);
			}
			else
				DestroyNow(obj);
		}

		static void ProcessDestroyQueue()
		{
			while (destroyQueue.Count > 0)
			{
				var obj = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		// Destroys at once: OnDisable to the enabled behaviours, OnDestroy to the awoken ones, then the
		// objects are dead (== null) and leave the hierarchy.
		internal static void DestroyNow(Object obj)
		{
			if (obj.dead)
				return;
			var go = obj as GameObject;
			if ((object)go != null)
			{
				var all = new List<GameObject>();
				go.CollectTree(all);
				foreach (var g in all)
					foreach (var c in g.components.ToArray())
						(c as MonoBehaviour)?.Disable();
				foreach (var g in all)
					foreach (var c in g.components.ToArray())
						(c as MonoBehaviour)?.SendDestroy();
				go.transform.Detach();
				foreach (var g in all)
				{
					g.dead = true;
					foreach (var c in g.components)
						Forget(c);
				}
				objects.RemoveAll(g => g.dead);
				behaviours.RemoveAll(b => b.dead);
				return;
			}
			var component = obj as Component;
			if ((object)component != null)
			{
				if (component is Transform)
					return;
				var mb = component as MonoBehaviour;
				if ((object)mb != null)
				{
					mb.Disable();
					mb.SendDestroy();
				}
				component.gameObject.components.Remove(component);
				Forget(component);
				behaviours.RemoveAll(b => b.dead);
				return;
			}
			obj.dead = true;
		}

		static void Forget(Component c)
		{
			c.dead = true;
			var mb = c as MonoBehaviour;
			if ((object)mb != null)
				StopCoroutines(mb);
		}
	}
}
