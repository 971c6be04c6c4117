// Replaces the Zenject library (Zenject.DiContainer): the old-API container; bindings, singletons, constructor/member injection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Zenject
{
	public class DiContainer
	{
		private const BindingFlags Members = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		private readonly List<BindingConditionSetter> bindings = new List<BindingConditionSetter>();
		// Concrete type -> its single instance; prefab -> its single clone.
		private readonly Dictionary<object, object> singles = new Dictionary<object, object>();

		public DiContainer()
		{
			Bind<DiContainer>().ToInstance(this);
		}

		public BinderGeneric<TContract> Bind<TContract>()
		{
			return new BinderGeneric<TContract>(this, null);
		}

		public BinderGeneric<TContract> Bind<TContract>(string identifier)
		{
			return new BinderGeneric<TContract>(this, identifier);
		}

		// T (a GameObjectFactory) becomes a singleton that clones this prefab.
		public void BindGameObjectFactory<T>(GameObject prefab) where T : class
		{
			AddBinding(typeof(T), null, () => SingleFactory(typeof(T), prefab));
		}

		// A new object of type: the constructor, then [Inject] members and [PostInject] methods; extraArgs serve by type first.
		public object Instantiate(Type type, params object[] extraArgs)
		{
			List<object> extras = new List<object>(extraArgs ?? new object[0]);
			object obj = Construct(type, extras);
			Inject(obj, extras);
			return obj;
		}

		public T Resolve<T>()
		{
			return (T)Resolve(typeof(T), null, null);
		}

		internal BindingConditionSetter AddBinding(Type contract, string identifier, Func<object> provider)
		{
			BindingConditionSetter binding = new BindingConditionSetter();
			binding.Contract = contract;
			binding.Identifier = identifier;
			binding.Provider = provider;
			bindings.Add(binding);
			return binding;
		}

		// A binding for WhenInjectedInto(injectedInto) wins over an unconditional one; List<T> / IList<T> get every binding of T.
		internal object Resolve(Type type, string identifier, Type injectedInto)
		{
			// Where several unconditional bindings match, the first one added wins; Zenject
			// instead fails with an error that it found multiple matches.
			BindingConditionSetter found = null;
			foreach (BindingConditionSetter binding in bindings)
			{
				if (binding.Contract != type || binding.Identifier != identifier)
					continue;
				if (binding.InjectedInto == null)
				{
					if (found == null)
						found = binding;
				}
				else if (binding.InjectedInto == injectedInto)
				{
					found = binding;
					break;
				}
			}
			if (found != null)
				return found.Provider();
			if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(IList<>)))
				return ResolveAll(type.GetGenericArguments()[0], injectedInto);
			// Zenject throws a ZenjectResolveException for a missing binding; this stub throws
			// InvalidOperationException.
			throw new InvalidOperationException("Zenject: no binding for " + type.FullName + (identifier != null ? " (id \"" + identifier + "\")" : "")
				+ " while injecting " + (injectedInto != null ? injectedInto.FullName : "(root)"));
		}

		// A List<type> of the distinct instances of every binding of type that applies to injectedInto.
		internal IList ResolveAll(Type type, Type injectedInto)
		{
			IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
			foreach (BindingConditionSetter binding in bindings)
			{
				if (binding.Contract == type && binding.Identifier == null && (binding.InjectedInto == null || binding.InjectedInto == injectedInto))
				{
					object instance = binding.Provider();
					if (!list.Contains(instance))
						list.Add(instance);
				}
			}
			return list;
		}

		internal object Single(Type type)
		{
			object obj;
			if (singles.TryGetValue(type, out obj))
				return obj;
			List<object> none = new List<object>();
			obj = Construct(type, none);
			singles[type] = obj;
			Inject(obj, none);
			return obj;
		}

		internal object SinglePrefab(GameObject prefab, Type type)
		{
			object clone;
			if (!singles.TryGetValue(prefab, out clone))
			{
				clone = UnityEngine.Object.Instantiate(prefab);
				singles[prefab] = clone;
				InjectGameObject((GameObject)clone);
			}
			return FindComponent((GameObject)clone, type);
		}

		internal object SingleGameObject(Type type)
		{
			object obj;
			if (singles.TryGetValue(type, out obj))
				return obj;
			obj = new GameObject(type.Name).AddComponent(type);
			singles[type] = obj;
			Inject(obj, new List<object>());
			return obj;
		}

		private object SingleFactory(Type type, GameObject prefab)
		{
			object obj;
			if (!singles.TryGetValue(type, out obj))
			{
				obj = Instantiate(type, prefab);
				singles[type] = obj;
			}
			return obj;
		}

		internal void InjectGameObject(GameObject gameObject)
		{
			foreach (MonoBehaviour component in gameObject.GetComponentsInChildren<MonoBehaviour>(true))
				Inject(component, new List<object>());
		}

		internal object FindComponent(GameObject gameObject, Type type)
		{
			foreach (MonoBehaviour component in gameObject.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (type.IsInstanceOfType(component))
					return component;
			}
			return gameObject.GetComponent(type);
		}

		// The public constructor with the most parameters, each parameter resolved.
		private object Construct(Type type, List<object> extras)
		{
			ConstructorInfo[] constructors = type.GetConstructors();
			if (constructors.Length == 0)
				return Activator.CreateInstance(type, true);
			ConstructorInfo constructor = constructors[0];
			foreach (ConstructorInfo candidate in constructors)
			{
				if (candidate.GetParameters().Length > constructor.GetParameters().Length)
					constructor = candidate;
			}
			ParameterInfo[] parameters = constructor.GetParameters();
			object[] args = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
				args[i] = Value(parameters[i].ParameterType, null, type, extras);
			return constructor.Invoke(args);
		}

		// [Inject] fields and properties, then [PostInject] methods, base classes first.
		internal void Inject(object obj, List<object> extras)
		{
			List<Type> types = new List<Type>();
			for (Type t = obj.GetType(); t != null; t = t.BaseType)
				types.Insert(0, t);
			foreach (Type t in types)
			{
				foreach (FieldInfo field in t.GetFields(Members))
				{
					InjectAttribute inject = (InjectAttribute)Attribute.GetCustomAttribute(field, typeof(InjectAttribute));
					if (inject != null)
						field.SetValue(obj, Value(field.FieldType, inject.Identifier, obj.GetType(), extras));
				}
				foreach (PropertyInfo property in t.GetProperties(Members))
				{
					InjectAttribute inject = (InjectAttribute)Attribute.GetCustomAttribute(property, typeof(InjectAttribute));
					if (inject != null)
						property.SetValue(obj, Value(property.PropertyType, inject.Identifier, obj.GetType(), extras));
				}
			}
			foreach (Type t in types)
			{
				foreach (MethodInfo method in t.GetMethods(Members))
				{
					if (Attribute.IsDefined(method, typeof(PostInjectAttribute)))
						method.Invoke(obj, null);
				}
			}
		}

		private object Value(Type type, string identifier, Type injectedInto, List<object> extras)
		{
			foreach (object extra in extras)
			{
				if (identifier == null && type.IsInstanceOfType(extra))
				{
					extras.Remove(extra);
					return extra;
				}
			}
			return Resolve(type, identifier, injectedInto);
		}
	}
}
