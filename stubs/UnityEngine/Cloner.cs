// Part of the engine stand-in: Object.Instantiate. Clones a GameObject with its children and components
// and copies serialized fields, pointing references inside the clone at the clone's own objects
// (fields, arrays, lists and serializable classes and structs), as Unity's serialization does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is dropped in this stub, so adding a component with this attribute adds nothing
		/// else; in Unity the named component is added with it when it is missing.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	internal static class Cloner
	{
		static readonly Assembly engine = typeof(Object).Assembly;

		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original is GameObject ? (GameObject)original : original is Component ? ((Component)original).gameObject : null;
			if (source == null)
			{
				var copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<Object, Object>(), original.GetType(), typeof(object));
				// The copy keeps the original's name here, while Unity's Instantiate appends
				// "(Clone)" to every object it copies, not only to game objects.
				copy.name = original.name;
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneHierarchy(source, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map.ToArray())
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map, pair.Key.GetType(), typeof(Component));
					if (pair.Key is Behaviour)
						((Behaviour)pair.Value).SetEnabledSilently(((Behaviour)pair.Key).enabled);
				}
			}
			if (parent != null)
				clone.transform.SetParent(parent, false);
			Engine.AwakenHierarchy(clone);
			return map[original];
		}

		static GameObject CloneHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name, !source.activeSelf);
			clone.tag = source.tag;
			clone.layer = source.layer;
			map[source] = clone;
			foreach (Component c in source.components)
			{
				Component copy;
				if (c is Transform)
				{
					var t = (Transform)c;
					copy = c is RectTransform ? new RectTransform() : new Transform();
					var ct = (Transform)copy;
					ct.localPosition = t.localPosition;
					ct.localRotation = t.localRotation;
					ct.localScale = t.localScale;
					if (c is RectTransform)
						CopyFields(c, copy, map, typeof(RectTransform), typeof(Transform));
				}
				else
					copy = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.AddClonedComponent(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.Children().ToArray())
			{
				GameObject childClone = CloneHierarchy(child.gameObject, map);
				childClone.transform.SetParent(clone.transform, false);
			}
			return clone;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, Type type, Type stop)
		{
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
			{
				bool own = t.Assembly == engine;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (own && !f.IsNotSerialized || IsSerialized(f))
						f.SetValue(to, Remap(f.GetValue(from), map, own));
				}
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
				return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
				return false;
			return IsSerializableType(f.FieldType);
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializableType(t.GetGenericArguments()[0]);
			if (t.IsInterface || t.IsAbstract || t.IsGenericType)
				return false;
			return t.IsSerializable || t.Assembly == engine;
		}

		static object Remap(object value, Dictionary<Object, Object> map, bool shallow)
		{
			// A null reference to a serializable class stays null in the clone here; Unity's
			// serialization fills such a field with a new instance instead.
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
				return value;
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			if (value is Array)
			{
				var array = (Array)value;
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map, shallow), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					list.Add(Remap(item, map, shallow));
				return list;
			}
			if (shallow && !type.IsValueType && !type.IsSerializable)
				return value;
			if (!type.IsSerializable && type.Assembly != engine)
				return value;
			object clone = type.IsValueType ? value : Activator.CreateInstance(type, true);
			if (type.IsValueType)
			{
				object boxed = clone;
				CopyFields(value, boxed, map, type, typeof(ValueType));
				return boxed;
			}
			CopyFields(value, clone, map, type, typeof(object));
			return clone;
		}
	}
}
