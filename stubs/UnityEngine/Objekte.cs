// Stands in for Unity's object model (UnityEngine): Object, GameObject, Component, Transform,
// MonoBehaviour and the plain components that src/ uses. Only the members that src/ calls, plus
// what the player needs to build scenes (AddComponent, constructors of assets).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool m_Zerstoert;

		public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.m_Zerstoert; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.m_Zerstoert;
			bool bNull = ReferenceEquals(b, null) || b.m_Zerstoert;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { if (o) Host.Zerstoeren(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go) go.transform.Wurzel.gameObject.m_Bleibt = true;
		}
		/// <summary>
		/// The cast throws for a component, unlike Unity, which also clones a component's
		/// GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Kopieren((GameObject)original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Kopieren((GameObject)original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Komponenten = new List<Component>();
		internal bool m_Aktiv = true;
		internal bool m_Bleibt;
		internal bool m_Vorlage;
		internal int m_Nr;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Hinzufuegen(new Transform());
			Host.Anmelden(this);
		}

		public Transform transform { get { return (Transform)m_Komponenten[0]; } }
		public bool activeInHierarchy { get { return m_Aktiv && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool wert)
		{
			if (m_Aktiv == wert) return;
			m_Aktiv = wert;
			if (wert) Host.Aufwecken(this);
			else Host.CoroutinenBeenden();
		}
		public void SetActiveRecursively(bool wert)
		{
			foreach (Transform t in transform.m_Kinder.ToList()) t.gameObject.SetActiveRecursively(wert);
			SetActive(wert);
		}

		public Component GetComponent(string typ) { return m_Komponenten.FirstOrDefault(k => k.GetType().Name == typ && !k.m_Zerstoert); }
		public Component GetComponent(Type typ) { return m_Komponenten.FirstOrDefault(k => typ.IsInstanceOfType(k) && !k.m_Zerstoert); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component AddComponent(Type typ)
		{
			Component k = (Component)Activator.CreateInstance(typ, true);
			Hinzufuegen(k);
			Host.Aufwecken(this);
			return k;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal void Hinzufuegen(Component k)
		{
			k.m_Objekt = this;
			m_Komponenten.Add(k);
			Host.Komponente(k);
		}

		public static GameObject Find(string name) { return Host.Suchen(name); }
		/// <summary>
		/// A tag that matches no object gives null, and so does a tag that was never defined,
		/// unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Host.Aktive().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object
	{
		internal GameObject m_Objekt;

		// after Instantiate copied the fields: what a fresh copy does not share
		internal virtual void NachKopie() { }

		public GameObject gameObject { get { return m_Objekt; } }
		public Transform transform { get { return m_Objekt.transform; } }
		public string tag { get { return m_Objekt.tag; } set { m_Objekt.tag = value; } }
		public override string name { get { return m_Objekt != null ? m_Objekt.name : base.name; } set { if (m_Objekt != null) m_Objekt.name = value; else base.name = value; } }

		public Component GetComponent(string typ) { return m_Objekt.GetComponent(typ); }
		public T GetComponent<T>() where T : Component { return m_Objekt.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal Transform m_Eltern;
		internal List<Transform> m_Kinder = new List<Transform>();
		Vector3 m_LokalPos = Vector3.zero;
		internal Quaternion m_LokalRot = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform Wurzel { get { return m_Eltern == null ? this : m_Eltern.Wurzel; } }

		public Transform parent
		{
			get { return m_Eltern; }
			// Keeps world position and rotation but leaves localScale as it was, unlike Unity,
			// which also adjusts localScale so the world scale stays the same.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (m_Eltern != null) m_Eltern.m_Kinder.Remove(this);
				m_Eltern = value;
				if (value != null) value.m_Kinder.Add(this);
				position = p;
				rotation = r;
			}
		}

		Vector3 WeltSkalierung { get { return m_Eltern == null ? localScale : Vector3.Scale(m_Eltern.WeltSkalierung, localScale); } }

		public Vector3 localPosition { get { return m_LokalPos; } set { m_LokalPos = value; } }
		public Vector3 position
		{
			get { return m_Eltern == null ? m_LokalPos : m_Eltern.position + m_Eltern.rotation * Vector3.Scale(m_Eltern.WeltSkalierung, m_LokalPos); }
			set
			{
				if (m_Eltern == null) { m_LokalPos = value; return; }
				Vector3 s = m_Eltern.WeltSkalierung;
				Vector3 l = m_Eltern.rotation.Invers() * (value - m_Eltern.position);
				m_LokalPos = new Vector3(s.x != 0 ? l.x / s.x : 0, s.y != 0 ? l.y / s.y : 0, s.z != 0 ? l.z / s.z : 0);
			}
		}
		public Quaternion rotation
		{
			get { return m_Eltern == null ? m_LokalRot : m_Eltern.rotation * m_LokalRot; }
			set { m_LokalRot = m_Eltern == null ? value.Normiert() : (m_Eltern.rotation.Invers() * value).Normiert(); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public void Translate(Vector3 v) { position = position + rotation * v; }
		public void Rotate(Vector3 euler) { m_LokalRot = (m_LokalRot * Quaternion.Euler(euler)).Normiert(); }
		public void LookAt(Vector3 ziel) { rotation = Quaternion.LookRotation(ziel - position, Vector3.up); }
		public void LookAt(Transform ziel) { LookAt(ziel.position); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Wach;
		internal bool m_Gestartet;

		internal override void NachKopie() { m_Wach = false; m_Gestartet = false; }

		public void Invoke(string methode, float zeit) { Host.Einplanen(this, methode, zeit, -1); }
		public void InvokeRepeating(string methode, float zeit, float wiederholung) { Host.Einplanen(this, methode, zeit, wiederholung); }
		public void CancelInvoke() { Host.Ausplanen(this, null); }
		public void CancelInvoke(string methode) { Host.Ausplanen(this, methode); }

		public Coroutine StartCoroutine(IEnumerator ablauf) { return Host.Coroutine(this, ablauf); }
		public Coroutine StartCoroutine(string methode)
		{
			MethodInfo m = Host.Methode(GetType(), methode);
			return Host.Coroutine(this, (IEnumerator)m.Invoke(this, null));
		}

		public static void print(object nachricht) { Debug.Log(nachricht); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Besitzer;
		internal Stack<IEnumerator> m_Stapel = new Stack<IEnumerator>();
		internal object m_Warten;
		internal int m_Bild;
		internal bool m_Fertig;
	}

	// ---------- assets ----------
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width;
		public int height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { }
		public Material(Material vorlage) { name = vorlage.name; mainTexture = vorlage.mainTexture; color = vorlage.color; }
		/// <summary>
		/// Empty body: the colour is dropped and color stays as it was, unlike Unity, which sets
		/// the named shader property.
		/// </summary>
		public void SetColor(string eigenschaft, Color farbe) { }
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class Font : Object { }

	// ---------- components ----------
	public class Renderer : Component
	{
		Material m_Material = new Material();
		bool m_Eigenes;
		public bool enabled = true;

		internal override void NachKopie() { m_Eigenes = false; }

		public Material sharedMaterial { get { return m_Material; } }

		// Unity gives each renderer its own copy of a shared material on first use of .material
		public Material material
		{
			get { if (!m_Eigenes) { m_Material = new Material(m_Material); m_Eigenes = true; } return m_Material; }
			set { m_Material = value; m_Eigenes = false; }
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float m_Ende = -1;

		public bool isPlaying { get { return m_Ende > Time.time; } }
		public void Play() { m_Ende = clip != null ? Time.time + clip.length : -1; }
		public void Stop() { m_Ende = -1; }
	}

	public class Animation : Behaviour
	{
		public string m_Laeuft;
		/// <summary>
		/// Only records the name; the fade time is ignored and nothing blends, unlike Unity.
		/// </summary>
		public void CrossFade(string animation, float dauer) { m_Laeuft = animation; }
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> m_Werte = new Dictionary<string, bool>();
		public void SetBool(string name, bool wert) { m_Werte[name] = wert; }
	}

	public class ParticleEmitter : Component
	{
		public float minSize;
		public float maxSize;
		public Vector3 worldVelocity;
		public Vector3 localVelocity;
		public Vector3 rndVelocity;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; } }

		/// <summary>
		/// The screen point is ignored: the ray aims at the player's pointer object, or straight
		/// ahead without one, unlike Unity, which casts through that pixel.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 bildpunkt)
		{
			Vector3 ziel = Host.m_Zeiger ? Host.m_Zeiger.transform.position : transform.position + transform.rotation * Vector3.forward;
			return new Ray(transform.position, (ziel - transform.position).normalized);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	// Physics is not rebuilt: a ray hits the object the player's pointer is on, if it is active.
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float weite)
		{
			hit = new RaycastHit();
			if (!Host.m_Zeiger || !Host.m_Zeiger.activeInHierarchy) return false;
			hit.transform = Host.m_Zeiger.transform;
			return true;
		}
	}
}
