// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): only the members the game's scripts call, doing what Unity does with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destruit;
		string nom;

		public virtual string name
		{
			get { return nom; }
			set { nom = value; }
		}

		/// <summary>
		/// A destroyed object equals null and is false, as in Unity.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destruit;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool viuA = a, viuB = b;
			if (!viuA || !viuB)
			{
				return viuA == viuB;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return o is Object altre ? this == altre : o == null && !this;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Clones a GameObject, or a component's GameObject, with its children and components; a
		/// reference inside the clone to the original's own hierarchy points at the clone's part.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject origen = original as GameObject ?? ((Component)original).gameObject;
			var mapa = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copia = GameObject.Clonar(origen, mapa);
			foreach (KeyValuePair<object, object> parell in mapa)
			{
				if (parell.Key is Component component)
				{
					((Component)parell.Value).CopiarDe(component, mapa);
				}
			}
			copia.name = origen.name + "(Clone)";
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			copia.Despertar();
			return (Object)mapa[original];
		}

		/// <summary>
		/// Removes the object, with its children, at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Motor.perDestruir.Add(obj);
			}
		}

		/// <summary>
		/// The active objects of the scene of that type, never prefabs.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var trobats = new List<T>();
			foreach (GameObject objecte in Motor.objectes.ToArray())
			{
				if (!objecte.EnEscena || !objecte.activeInHierarchy)
				{
					continue;
				}
				if (objecte is T t)
				{
					trobats.Add(t);
				}
				foreach (Component component in objecte.components)
				{
					if (component is T c)
					{
						trobats.Add(c);
					}
				}
			}
			return trobats.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool actiu = true;
		internal bool prefab;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Motor.objectes.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeInHierarchy
		{
			get { return actiu && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// In the scene: its root is not a prefab and it is not destroyed.
		/// </summary>
		public bool EnEscena
		{
			get
			{
				Transform arrel = transform;
				while (arrel.parent != null)
				{
					arrel = arrel.parent;
				}
				return this && !arrel.gameObject.prefab;
			}
		}

		public void SetActive(bool value)
		{
			actiu = value;
			if (value)
			{
				Despertar();
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T t && t)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>
		/// Itself first, then its active children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			T propi = GetComponent<T>();
			if (propi != null)
			{
				return propi;
			}
			foreach (Transform fill in transform.fills)
			{
				T trobat = fill.gameObject.actiu ? fill.gameObject.GetComponentInChildren<T>() : null;
				if (trobat != null)
				{
					return trobat;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Despertar();
			return component;
		}

		/// <summary>
		/// Calls Awake on each behaviour of the hierarchy that is in the scene, active, and has not had it.
		/// </summary>
		internal void Despertar()
		{
			if (!EnEscena || !activeInHierarchy)
			{
				return;
			}
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour comportament && !comportament.despert)
				{
					comportament.despert = true;
					Motor.comportaments.Add(comportament);
					Motor.Cridar(comportament, "Awake");
				}
			}
			foreach (Transform fill in transform.fills.ToArray())
			{
				fill.gameObject.Despertar();
			}
		}

		internal static GameObject Clonar(GameObject origen, Dictionary<object, object> mapa)
		{
			var copia = new GameObject(origen.name) { tag = origen.tag, actiu = origen.actiu };
			mapa[origen] = copia;
			mapa[origen.transform] = copia.transform;
			copia.transform.localPosition = origen.transform.localPosition;
			copia.transform.localRotation = origen.transform.localRotation;
			copia.transform.localScale = origen.transform.localScale;
			foreach (Component component in origen.components)
			{
				if (component is Transform)
				{
					continue;
				}
				var nou = (Component)Activator.CreateInstance(component.GetType(), true);
				nou.gameObject = copia;
				copia.components.Add(nou);
				mapa[component] = nou;
			}
			foreach (Transform fill in origen.transform.fills)
			{
				GameObject copiaFill = Clonar(fill.gameObject, mapa);
				copiaFill.transform.pare = copia.transform;
				copia.transform.fills.Add(copiaFill.transform);
			}
			return copia;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		/// <summary>
		/// Copies the component's own fields from the original, pointing references into the
		/// original's hierarchy at the clone's part.
		/// </summary>
		internal virtual void CopiarDe(Component original, Dictionary<object, object> mapa)
		{
			for (Type tipus = GetType(); tipus != typeof(Component) && tipus != typeof(MonoBehaviour); tipus = tipus.BaseType)
			{
				foreach (FieldInfo camp in tipus.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object valor = camp.GetValue(original);
					camp.SetValue(this, valor != null && mapa.TryGetValue(valor, out object nou) ? nou : valor);
				}
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despert;
		internal bool iniciat;

		/// <summary>
		/// Calls the named method after that much game time, unless the object is gone by then.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Motor.invocacions.Add(new Motor.Invocacio { comportament = this, metode = methodName, quan = Motor.Temps + time });
		}

		/// <summary>
		/// Runs to the first yield, then resumes the next frame, or when the WWW it waits on is done.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Motor.Continuar(this, routine);
			return new Coroutine();
		}
	}

	public class Transform : Component
	{
		internal Transform pare;
		internal readonly List<Transform> fills = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// A new parent keeps the world place and rotation; scale is not carried down.
		/// </summary>
		public Transform parent
		{
			get { return pare; }
			set
			{
				Vector3 lloc = position;
				Quaternion gir = rotation;
				if (pare != null)
				{
					pare.fills.Remove(this);
				}
				pare = value;
				if (pare != null)
				{
					pare.fills.Add(this);
				}
				position = lloc;
				rotation = gir;
			}
		}

		public Vector3 position
		{
			get { return pare == null ? localPosition : pare.position + pare.rotation * localPosition; }
			set { localPosition = pare == null ? value : Quaternion.Inverse(pare.rotation) * (value - pare.position); }
		}

		public Quaternion rotation
		{
			get { return pare == null ? localRotation : pare.rotation * localRotation; }
			set { localRotation = pare == null ? value : Quaternion.Inverse(pare.rotation) * value; }
		}

		public Vector3 up
		{
			get { return rotation * new Vector3(0, 1, 0); }
		}

		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
		}

		/// <summary>
		/// Turns by the Euler angles in degrees, about its own axes.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		internal override void CopiarDe(Component original, Dictionary<object, object> mapa)
		{
		}
	}
}
