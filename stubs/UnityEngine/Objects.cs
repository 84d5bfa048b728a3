// Stand-in for the Unity engine's objects and components: only the members the game's scripts
// call. Nothing is rendered, played or simulated; what a component is told is printed or kept
// for the Player's `show`.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj, float t = 0)
		{
			Engine.Destroy(obj, t);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool awake;
		internal bool inScene;

		public string tag = "Untagged";

		internal GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			Engine.SetActive(this, value);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (awake && active && inScene)
			{
				Engine.Wake(component);
			}
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			// Only turning on calls anything here, and that is OnEnable; turning off calls no
			// OnDisable, while Unity calls OnDisable when an enabled behaviour on an active object
			// is switched off.
			set
			{
				bool wakes = value && !isEnabled && this is MonoBehaviour && gameObject.awake && gameObject.active;
				isEnabled = value;
				if (wakes)
				{
					Engine.Call((MonoBehaviour)this, "OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.StartCoroutine(this, methodName);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		/// <summary>
		/// Setting parent only stores it here: the child's position and rotation never follow the
		/// parent, as they do in Unity.
		/// </summary>
		public Transform parent { get; set; }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(eulerAngles);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}
	}

	public class AudioSource : Behaviour
	{
		bool muted;

		public bool mute
		{
			get { return muted; }
			set
			{
				if (muted != value)
				{
					Engine.Print(name + (value ? " muted" : " unmuted"));
				}
				muted = value;
			}
		}

		public void PlayOneShot(AudioClip clip)
		{
			Engine.Print("sound " + clip.name + (muted ? " (muted)" : ""));
		}
	}

	public class Animation : Behaviour
	{
		internal string clip;

		/// <summary>
		/// Always returns true here, with no clip check; Unity returns false when there is no clip
		/// of that name.
		/// </summary>
		public bool Play(string animation)
		{
			if (clip != animation)
			{
				Engine.Print(name + " plays " + animation);
			}
			clip = animation;
			return true;
		}

		/// <summary>
		/// Clips never end here, so this stays true until another Play, whereas Unity answers false
		/// once a clip that does not loop has finished.
		/// </summary>
		public bool IsPlaying(string name)
		{
			return clip == name;
		}
	}

	public class Light : Behaviour
	{
	}

	public class Collider : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class MeshRenderer : Component
	{
	}

	public class TextMesh : Component
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class RenderTexture : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public void SetFloat(string name, float value)
		{
			values[name] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public void SetVector(string name, Vector2 value)
		{
			values[name] = value.ToString();
		}
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			string values = "";
			foreach (KeyValuePair<string, string> value in mat.values)
			{
				values += " " + value.Key + "=" + value.Value;
			}
			Engine.drawn.Add("effect " + mat.name + values + ", " + source.name + " to " + (dest ? dest.name : "screen"));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}

	public class Slider : Behaviour
	{
	}
}
