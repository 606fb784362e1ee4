// Stand-in for the Unity engine (UnityEngine): the scene objects, components and transforms that the
// game's scripts call. Not the engine: a plain replacement with the called members only, so the
// scripts run in a .NET process. The loop that drives them is in UnityEngine.Engine.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static void Destroy (Object obj)
		{
			// Destruction happens at once here, with OnDestroy sent straight away. Unity delays it
			// until after the current frame's Update loop.
			if (obj is GameObject)
			{
				((GameObject)obj).DestroyTree();
			}
			else if (obj is Component)
			{
				Component component = (Component)obj;
				component.gameObject.components.Remove(component);
				Engine.SendMessage(component, "OnDestroy");
				component.destroyed = true;
			}
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.activeInHierarchy)
				{
					foreach (Component component in go.components)
					{
						if (component is T)
						{
							// Only components are gathered, so FindObjectsOfType<GameObject> is
							// empty here, unlike in Unity.
							found.Add((T)(Object)component);
						}
					}
				}
			}
			return found.ToArray();
		}

		public override string ToString ()
		{
			// Gives the name alone. Unity's ToString adds the type in parentheses after the name.
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject () : this("New Game Object")
		{
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == active)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			active = value;
			Engine.ActivationChanged(this, wasActive);
		}

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			Engine.ComponentAdded(component);
			return component;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (string type)
		{
			foreach (Component component in components)
			{
				if (component.GetType().Name == type)
				{
					return component;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			if (activeInHierarchy && GetComponent<T>() != null)
			{
				return GetComponent<T>();
			}
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				// Names are compared whole here. Unity also accepts a path with slashes through
				// the hierarchy.
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		internal void DestroyTree ()
		{
			if (destroyed)
			{
				return;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyTree();
			}
			foreach (Component component in components.ToArray())
			{
				// Every component hears OnDestroy here. Unity sends it only to objects that have
				// been active.
				Engine.SendMessage(component, "OnDestroy");
				component.destroyed = true;
			}
			destroyed = true;
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public GUIText guiText
		{
			get { return gameObject.GetComponent<GUIText>(); }
		}

		public GUITexture guiTexture
		{
			get { return gameObject.GetComponent<GUITexture>(); }
		}

		public Renderer renderer
		{
			get { return gameObject.GetComponent<Renderer>(); }
		}

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
				{
					return;
				}
				isEnabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (System.Collections.IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	/// <summary>
	/// Positions are kept relative to the parent and rotations as euler angles; scale and the
	/// parent's rotation play no part, which is all the scripts need.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEulerAngles : Wrap(parentTransform.eulerAngles + localEulerAngles); }
			set { localEulerAngles = Wrap(parentTransform == null ? value : value - parentTransform.eulerAngles); }
		}

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public void Translate (float x, float y, float z)
		{
			// The offset is added in parent space, and rotation is ignored. Unity's Translate
			// defaults to the object's own axes.
			localPosition = localPosition + new Vector3(x, y, z);
		}

		public void Translate (Vector3 translation)
		{
			localPosition = localPosition + translation;
		}

		public void Rotate (Vector3 angles)
		{
			// Angles are added per axis and wrapped into 0 to 360, so 350 plus 20 gives 10. Unity
			// composes rotations as quaternions.
			localEulerAngles = Wrap(localEulerAngles + angles);
		}

		public void Rotate (float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}

		private static Vector3 Wrap (Vector3 angles)
		{
			return new Vector3(WrapAngle(angles.x), WrapAngle(angles.y), WrapAngle(angles.z));
		}

		private static float WrapAngle (float angle)
		{
			angle = angle % 360f;
			return angle < 0 ? angle + 360f : angle;
		}
	}

	/// <summary>
	/// A camera looking along +z. A screen point maps to the world through orthographicSize (half
	/// the view's height in world units) about the camera's position.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 5f;

		public Vector3 ViewportToScreenPoint (Vector3 position)
		{
			return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			// fieldOfView plays no part, so every camera maps as orthographic here. Unity's
			// cameras are perspective unless set otherwise.
			float unitsPerPixel = orthographicSize * 2f / Screen.height;
			Vector3 origin = transform.position + new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, 0);
			return new Ray(origin, new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			float pixelsPerUnit = Screen.height / (orthographicSize * 2f);
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x * pixelsPerUnit + Screen.width / 2f, offset.y * pixelsPerUnit + Screen.height / 2f, offset.z);
		}
	}

	/// <summary>
	/// A screen element placed at its transform's viewport position, sized by pixelInset.
	/// </summary>
	public class GUIElement : Behaviour
	{
		public Rect pixelInset;

		public Rect GetScreenRect ()
		{
			Vector3 corner = new Vector3(transform.position.x * Screen.width, transform.position.y * Screen.height, 0);
			return new Rect(corner.x + pixelInset.x, corner.y + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest (Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}

		public bool HitTest (Vector3 screenPosition, Camera camera)
		{
			return HitTest(screenPosition);
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture (string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public Texture GetTexture (string propertyName)
		{
			Texture texture;
			textures.TryGetValue(propertyName, out texture);
			return texture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	/// <summary>
	/// A box about the object's position, hit by rays along +z.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		private bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play ()
		{
			// No sound plays, and isPlaying stays true until Pause or Stop. In Unity a clip
			// without loop stops playing when it ends.
			playing = true;
		}

		public void Pause ()
		{
			playing = false;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Collider collider in Object.FindObjectsOfType<Collider>())
			{
				Vector3 centre = collider.transform.position + collider.center;
				Vector3 half = collider.size / 2f;
				// The ray's direction and length are ignored: the ray runs along +z, and the
				// distance is to the box's near face. Unity measures to the hit point along the
				// ray's own direction.
				float distance = centre.z - half.z - ray.origin.z;
				if (Math.Abs(ray.origin.x - centre.x) <= half.x && Math.Abs(ray.origin.y - centre.y) <= half.y
					&& centre.z + half.z >= ray.origin.z && (!hit || distance < hitInfo.distance))
				{
					hit = true;
					hitInfo.transform = collider.transform;
					hitInfo.collider = collider;
					hitInfo.distance = distance;
				}
			}
			return hit;
		}
	}
}
