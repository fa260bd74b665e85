// Stand-in for the Unity engine (objects and components): a plain replacement that lets the
// scripts run. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string mName;

		public virtual string name
		{
			get { return mName; }
			set { mName = value; }
		}

		internal virtual bool IsDestroyed
		{
			get { return false; }
		}

		public static implicit operator bool(Object o)
		{
			return o != null && !o.IsDestroyed;
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Clones a GameObject with copies of its components' fields; the clone wakes at once.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			// The cast means only a GameObject can be passed, where Unity clones any Object.
			// MemberwiseClone is shallow, so a copied component shares arrays and other reference
			// fields with its source, while Unity deep-copies serialized data.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.Awoken = false;
			clone.transform.position = source.transform.position;
			foreach (Component c in source.Components)
			{
				if (!(c is Transform))
				{
					Component copy = (Component)c.Copy();
					copy.Owner = clone;
					clone.Components.Add(copy);
				}
			}
			clone.Wake();
			return clone;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			(go != null ? go : ((Component)target).gameObject).Kept = true;
		}

		/// <summary>
		/// The most recently created active match: Unity defines no order.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			for (int i = EngineHost.Objects.Count - 1; i >= 0; i--)
			{
				GameObject go = EngineHost.Objects[i];
				if (go.activeSelf)
				{
					foreach (Component c in go.Components)
					{
						if (type.IsInstanceOfType(c))
						{
							return c;
						}
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> Components = new List<Component>();
		internal bool Kept;
		internal bool Awoken;
		internal bool Destroyed;
		bool mActive = true;

		public string tag { get; set; }

		public GameObject(string name)
		{
			this.name = name;
			Awoken = !EngineHost.Building;
			AddComponent(typeof(Transform));
			EngineHost.Objects.Add(this);
		}

		internal override bool IsDestroyed
		{
			get { return Destroyed; }
		}

		public bool activeSelf
		{
			get { return mActive; }
		}

		public bool active
		{
			get { return mActive; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			mActive = value;
			if (value && !Awoken && !EngineHost.Building)
			{
				Wake();
			}
		}

		internal void Wake()
		{
			Awoken = true;
			foreach (Component c in Components.ToArray())
			{
				EngineHost.Send(c, "Awake");
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in Components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.Required) == null)
				{
					AddComponent(r.Required);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Owner = this;
			Components.Add(c);
			if (Awoken && mActive)
			{
				EngineHost.Send(c, "Awake");
			}
			return c;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// A tag that matches no active object gives null here, unlike Unity, which throws for a
		/// tag that is not defined in its tag manager.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.Objects.FindAll(go => go.mActive && go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject Owner;

		public GameObject gameObject { get { return Owner; } }

		public override string name
		{
			get { return Owner.name; }
			set { Owner.name = value; }
		}

		internal override bool IsDestroyed
		{
			get { return Owner == null || Owner.Destroyed; }
		}

		public T GetComponent<T>() where T : Component
		{
			return Owner.GetComponent<T>();
		}

		public Transform transform { get { return Owner.transform; } }
		public GUITexture guiTexture { get { return Owner.guiTexture; } }
		public GUIText guiText { get { return Owner.guiText; } }
		public AudioSource audio { get { return Owner.audio; } }
		public Animation animation { get { return Owner.animation; } }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		/// <summary>
		/// Setting enabled only stores the flag; Unity also calls OnEnable or OnDisable on the
		/// script.
		/// </summary>
		public bool enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool Started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			EngineHost.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		Vector3 mPosition;
		Vector3 mScale = new Vector3(1f, 1f, 1f);
		Vector3 mAngles;

		/// <summary>
		/// With no parent hierarchy, position and localPosition read and write the same field,
		/// whereas in Unity position is in world space and localPosition is relative to the parent.
		/// </summary>
		public Vector3 position
		{
			get { return mPosition; }
			set { mPosition = value; }
		}

		public Vector3 localPosition
		{
			get { return mPosition; }
			set { mPosition = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return mAngles; }
			set { mAngles = value; }
		}

		public Vector3 localScale
		{
			get { return mScale; }
			set { mScale = value; }
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type Required;

		public RequireComponent(Type requiredComponent)
		{
			Required = requiredComponent;
		}
	}
}
