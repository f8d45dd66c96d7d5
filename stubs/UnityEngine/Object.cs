// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): only the members the game's scripts call. Objects live
// in Engine's scene; Engine runs their scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool IsGone => destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.IsGone, bNull = b is null || b.IsGone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Clones a GameObject, with its components' field values and its children, into the scene.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be cloned: passing a component throws InvalidCastException,
			// whereas Unity clones the component's object and returns the copied component.
			GameObject copy = ((GameObject)(Object)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake();
			return (T)(Object)copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			// A component passed here becomes null and nothing is destroyed, unlike Unity, which
			// removes the component from its object.
			Engine.Destroy(obj as GameObject, t);
		}

		/// <summary>
		/// Accepts only a GameObject, whereas Unity also accepts a component and keeps that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isTemplate;
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		// Scripts run only on active objects whose root is in the scene, not a template.
		internal bool Live => !destroyed && activeInHierarchy && !Root.isTemplate;

		internal GameObject Root => transform.parent is null ? this : transform.parent.gameObject.Root;

		public GameObject(string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			Engine.objects.Add(this);
			foreach (Type type in components)
			{
				if (type != typeof(RectTransform))
				{
					AddComponent(type);
				}
			}
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Engine.Wake();
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default;
		}

		/// <summary>
		/// No OnEnable or OnDisable is sent on a change, unlike Unity; activating only wakes
		/// scripts that have not yet been awoken.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value)
			{
				Engine.Wake();
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent is null ? "(Clone)" : "")) { tag = tag, layer = layer, active = active };
			copy.components.Clear();
			foreach (Component component in components)
			{
				// Fields are copied as they stand, so a reference to the original's own children
				// or components still points at the original, whereas Unity redirects it to the
				// copy.
				Component clone = component.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform = (Transform)copy.components[0];
			copy.transform.SetParent(parent, false);
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public string tag
		{
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		internal override bool IsGone => gameObject is null || gameObject.destroyed;

		public bool CompareTag(string tag) => gameObject.tag == tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(string methodName)
		{
			Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopRoutines(this, methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent => parentTransform;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 up => rotation * Vector3.up;

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		internal override Component Copy()
		{
			Transform copy = (Transform)base.Copy();
			copy.parentTransform = null;
			copy.children = new List<Transform>();
			return copy;
		}
	}

	/// <summary>
	/// The transform of UI objects; anchors are taken as centred, so anchoredPosition is the local x and y.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition
		{
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}
}
