// Stand-in for UnityEngine's Object (the engine is not available here): the base of every engine
// object. A destroyed object equals null under ==, != and the implicit bool, as in Unity;
// Instantiate copies a GameObject tree, Destroy works at the end of the frame (or after t seconds).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null), bNull = ReferenceEquals(b, null);
			if (aNull && bNull)
				return true;
			if (bNull)
				return a.destroyed;
			if (aNull)
				return b.destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && o is null)
				return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj)
				Engine.Destroy(obj, t);
		}

		/// <summary>Marks the root of target's hierarchy to survive Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go is null && target is Component)
				go = ((Component)target).gameObject;
			if (go)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		/// <summary>
		/// Copies a GameObject (or a component's GameObject) with its children and components: new
		/// component instances (their field initialisers run), then public and [SerializeField] fields
		/// copied; references into the copied tree point at the copies. A live copy wakes at once.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			Component component = original as Component;
			GameObject source = component is null ? original as GameObject : component.gameObject;
			if (source is null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(source, null, map);
			root.name = source.name + "(Clone)";
			root.transform.localPosition = source.transform.position;
			root.transform.localRotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			Engine.SyncTree(root);
			return component is null ? root : map[component];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelfField = source.activeSelfField;
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			Transform t = copy.transform, s = source.transform;
			if (parent != null)
			{
				t.parentField = parent;
				parent.children.Add(t);
			}
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in s.children)
				CopyTree(child.gameObject, t, map);
			return copy;
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
						f.SetValue(copy, Remap(f.GetValue(source), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!(o is null))
			{
				Object copy;
				return map.TryGetValue(o, out copy) ? copy : o;
			}
			Array array = value as Array;
			if (array != null && array.Rank == 1)
			{
				Array a = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					a.SetValue(Remap(array.GetValue(i), map), i);
				return a;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					list.Add(Remap(item, map));
				return list;
			}
			// Any other value, including a class instance, a dictionary or a multi-dimensional
			// array, is returned as is, so the clone shares it with the source. Unity instead
			// copies the fields of a [Serializable] class into a new instance for the clone and
			// does not copy types it cannot serialize, such as dictionaries.
			return value;
		}
	}
}
