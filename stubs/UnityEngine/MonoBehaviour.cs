// Stand-in for the Unity engine (UnityEngine.MonoBehaviour): receives the engine's messages (Awake, OnEnable,
// Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy, OnApplication*) found by name on its class,
// and runs coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

		internal bool awoken;
		internal bool started;
		bool enableSent;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			co.Step();
			if (!co.done)
				EngineLoop.coroutines.Add(co);
			return co;
		}

		internal bool IsRunning()
		{
			return !dead && enabled && gameObject.activeInHierarchy;
		}

		// Awake once, then OnEnable when enabled (the game object is active in hierarchy).
		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				SendMessageToSelf("Awake");
			}
			if (enabled && !enableSent && !dead && gameObject.activeInHierarchy)
			{
				enableSent = true;
				SendMessageToSelf("OnEnable");
			}
		}

		internal void Disable()
		{
			if (enableSent)
			{
				enableSent = false;
				SendMessageToSelf("OnDisable");
			}
		}

		internal void SendDestroy()
		{
			if (awoken)
				SendMessageToSelf("OnDestroy");
		}

		internal override void EnabledChanged()
		{
			if (dead || !awoken || !gameObject.activeInHierarchy)
				return;
			if (enabled)
				Activate();
			else
				Disable();
		}

		// Calls the message if the class (or a base class) declares it, private or public; an exception is
		// logged, as Unity does.
		internal object SendMessageToSelf(string message, params object[] args)
		{
			var method = FindMessage(GetType(), message, args.Length);
			if ((object)method == null)
				return null;
			try
			{
				return method.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static MethodInfo FindMessage(Type type, string message, int argCount)
		{
			string key = type.AssemblyQualifiedName + ":" + message;
			MethodInfo found;
			if (messages.TryGetValue(key, out found))
				return found;
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == message && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
				if ((object)found != null)
					break;
			}
			messages[key] = found;
			return found;
		}
	}
}
