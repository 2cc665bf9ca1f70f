// Stands in for the Unity runtime: the host side that the player (stubs/Player) and the tests
// drive. It keeps the scene's objects, runs frames in Unity's order (Awake, Start, Update,
// Invoke, coroutines, OnWillRenderObject, OnGUI, destroys, level loads) on a simulated clock,
// and feeds the player's input to Input and GUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GuiCall
	{
		public string Kind;
		public Rect Rect;
		public string Text;
		public Texture Texture;
	}

	public static class Host
	{
		public const float Step = 0.02f;
		public static Action<string> Print = Console.WriteLine;
		public static bool Quitted;
		public static string Clipboard;
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static List<GuiCall> Gui = new List<GuiCall>();

		internal static string m_Daten = ".";
		internal static float m_Zeit;
		internal static int m_Bild;
		internal static GameObject m_Zeiger;

		static Dictionary<string, Action> m_Szenen = new Dictionary<string, Action>();
		static List<GameObject> m_Alle = new List<GameObject>();
		static List<MonoBehaviour> m_Skripte = new List<MonoBehaviour>();
		static List<Plan> m_Plaene = new List<Plan>();
		static List<Coroutine> m_Coroutinen = new List<Coroutine>();
		static List<Object> m_Weg = new List<Object>();
		static Queue<Action> m_Eingaben = new Queue<Action>();
		static Dictionary<string, MethodInfo> m_Methoden = new Dictionary<string, MethodInfo>();
		static string m_NaechsteSzene;
		static bool m_Laedt;
		static int m_Zaehler;

		class Plan
		{
			public MonoBehaviour Ziel;
			public string Methode;
			public float Zeit;
			public float Wiederholung;
		}

		// ---------- what the player and the tests call ----------
		public static void Scene(string name, Action build) { m_Szenen[name] = build; }

		public static void Reset(string dataPath, int seed)
		{
			foreach (GameObject g in m_Alle) g.m_Zerstoert = true;
			m_Alle.Clear(); m_Skripte.Clear(); m_Plaene.Clear(); m_Coroutinen.Clear(); m_Weg.Clear(); m_Eingaben.Clear();
			Gui = new List<GuiCall>();
			m_Zeit = 0; m_Bild = 0; m_Zeiger = null; m_NaechsteSzene = null;
			Quitted = false; Clipboard = null;
			m_Daten = dataPath;
			Directory.CreateDirectory(dataPath);
			Random.m_Zufall = new System.Random(seed);
			Screen.Zuruecksetzen();
			Input.Zuruecksetzen();
			PlayerPrefs.Laden();
		}

		public static void Frame()
		{
			// The simulated clock advances by exactly Step each frame, after the first. In Unity
			// the time per frame follows the real frame rate.
			if (m_Bild > 0) m_Zeit += Step;
			m_Bild++;
			Input.Zuruecksetzen();
			if (m_Eingaben.Count > 0) m_Eingaben.Dequeue()();

			List<MonoBehaviour> neu;
			while ((neu = m_Skripte.Where(b => b.m_Wach && !b.m_Gestartet && Laeuft(b)).ToList()).Count > 0)
			{
				foreach (MonoBehaviour b in neu)
				{
					b.m_Gestartet = true;
					IEnumerator ablauf = Aufrufen(b, "Start") as IEnumerator;
					if (ablauf != null) Coroutine(b, ablauf);
				}
			}
			foreach (MonoBehaviour b in m_Skripte.ToList()) if (b.m_Gestartet && Laeuft(b)) Aufrufen(b, "Update");

			foreach (Plan p in m_Plaene.Where(p => p.Zeit <= m_Zeit).OrderBy(p => p.Zeit).ToList())
			{
				if (!m_Plaene.Contains(p)) continue;
				if (p.Wiederholung >= 0) p.Zeit += Math.Max(p.Wiederholung, Step);
				else m_Plaene.Remove(p);
				Aufrufen(p.Ziel, p.Methode, true);
			}

			foreach (Coroutine c in m_Coroutinen.ToList()) if (!c.m_Fertig && Bereit(c)) Weiter(c);
			m_Coroutinen.RemoveAll(c => c.m_Fertig);

			foreach (GameObject g in Aktive().ToList())
			{
				Renderer r = g.GetComponent<Renderer>();
				// This call comes once a frame for every object whose renderer is enabled, with no
				// camera or visibility test. Unity calls it for each camera that renders the
				// object.
				if (r != null && r.enabled)
					foreach (MonoBehaviour b in g.m_Komponenten.OfType<MonoBehaviour>().ToList()) if (b.enabled) Aufrufen(b, "OnWillRenderObject");
			}

			GUI.Anfang();
			foreach (MonoBehaviour b in m_Skripte.ToList()) if (b.m_Gestartet && Laeuft(b)) Aufrufen(b, "OnGUI");
			Gui = GUI.Ende();

			// Objects destroyed during the frame have already had their OnWillRenderObject and
			// OnGUI. Unity removes them after the Update loop, before rendering.
			foreach (Object o in m_Weg.ToList()) Entfernen(o);
			m_Weg.Clear();

			if (m_NaechsteSzene != null)
			{
				string szene = m_NaechsteSzene;
				m_NaechsteSzene = null;
				Laden(szene);
			}
		}

		public static void Wait(float seconds)
		{
			float ende = m_Zeit + seconds;
			while (m_Zeit < ende - Step / 2 && !Quitted) Frame();
		}

		public static GameObject Prefab(string name)
		{
			GameObject g = new GameObject(name);
			g.m_Vorlage = true;
			return g;
		}

		public static void Click(float x, float y)
		{
			m_Eingaben.Enqueue(() => { m_Zeiger = null; Input.Maus(0, new Vector3(x, Screen.height - y, 0)); GUI.m_Klick = new Vector2(x, y); });
			m_Eingaben.Enqueue(() => Input.MausLos(0));
		}

		public static void Pick(GameObject target, bool right)
		{
			int knopf = right ? 1 : 0;
			m_Eingaben.Enqueue(() => { m_Zeiger = target; Input.Maus(knopf, new Vector3(Screen.width / 2, Screen.height / 2, 0)); });
			m_Eingaben.Enqueue(() => Input.MausLos(knopf));
		}

		public static void Key(KeyCode key)
		{
			m_Eingaben.Enqueue(() => Input.Taste(key, true));
			m_Eingaben.Enqueue(() => Input.Taste(key, false));
		}

		public static void Type(string text) { GUI.m_Getippt = text; }

		public static IEnumerable<GameObject> Objects() { return Aktive(); }

		// ---------- the object model's bookkeeping ----------
		internal static void Anmelden(GameObject g) { g.m_Nr = ++m_Zaehler; m_Alle.Add(g); }

		internal static void Komponente(Component k)
		{
			MonoBehaviour b = k as MonoBehaviour;
			if (b != null) m_Skripte.Add(b);
		}

		static bool ImSpiel(GameObject g) { return !g.m_Zerstoert && !g.transform.Wurzel.gameObject.m_Vorlage; }
		static bool Laeuft(MonoBehaviour b) { return b.enabled && !b.m_Zerstoert && ImSpiel(b.gameObject) && b.gameObject.activeInHierarchy; }

		internal static IEnumerable<GameObject> Aktive() { return m_Alle.Where(g => ImSpiel(g) && g.activeInHierarchy); }

		internal static GameObject Suchen(string name)
		{
			if (!name.Contains('/')) return Aktive().FirstOrDefault(g => g.name == name);
			string[] teile = name.Trim('/').Split('/');
			return Aktive().FirstOrDefault(g =>
			{
				Transform t = g.transform;
				for (int i = teile.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.gameObject.name != teile[i]) return false;
				return !name.StartsWith("/") || t == null;
			});
		}

		// Awake for every script under g that is active now and not yet awake (not while a scene is built)
		internal static void Aufwecken(GameObject g)
		{
			if (m_Laedt || !ImSpiel(g) || !g.activeInHierarchy) return;
			foreach (Component k in g.m_Komponenten.ToList())
			{
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null && !b.m_Wach) { b.m_Wach = true; Aufrufen(b, "Awake"); }
			}
			foreach (Transform t in g.transform.m_Kinder.ToList()) Aufwecken(t.gameObject);
		}

		internal static GameObject Kopieren(GameObject original, Vector3? position, Quaternion? rotation)
		{
			Dictionary<Object, Object> zuordnung = new Dictionary<Object, Object>();
			GameObject kopie = KopieMitKindern(original, zuordnung);
			kopie.name = original.name + "(Clone)";
			foreach (Component k in zuordnung.Values.OfType<Component>())
			{
				for (Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object wert = f.GetValue(k) as Object;
						if (!ReferenceEquals(wert, null) && zuordnung.ContainsKey(wert)) f.SetValue(k, zuordnung[wert]);
					}
			}
			if (position.HasValue) kopie.transform.position = position.Value;
			if (rotation.HasValue) kopie.transform.rotation = rotation.Value;
			Aufwecken(kopie);
			return kopie;
		}

		static GameObject KopieMitKindern(GameObject o, Dictionary<Object, Object> zuordnung)
		{
			GameObject k = new GameObject(o.name);
			k.tag = o.tag;
			k.m_Aktiv = o.m_Aktiv;
			k.transform.localPosition = o.transform.localPosition;
			k.transform.m_LokalRot = o.transform.m_LokalRot;
			k.transform.localScale = o.transform.localScale;
			zuordnung[o] = k;
			zuordnung[o.transform] = k.transform;
			// MemberwiseClone copies every field, private ones too, and leaves arrays and lists
			// shared with the original. Unity's Instantiate copies only serialized fields and
			// gives the clone its own arrays.
			MethodInfo klon = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (Component c in o.m_Komponenten.Skip(1))
			{
				Component neu = (Component)klon.Invoke(c, null);
				neu.NachKopie();
				k.Hinzufuegen(neu);
				zuordnung[c] = neu;
			}
			foreach (Transform kind in o.transform.m_Kinder.ToList())
			{
				Transform t = KopieMitKindern(kind.gameObject, zuordnung).transform;
				t.m_Eltern = k.transform;
				k.transform.m_Kinder.Add(t);
			}
			return k;
		}

		internal static void Zerstoeren(Object o) { if (!m_Weg.Contains(o)) m_Weg.Add(o); }

		/// <summary>
		/// No OnDisable or OnDestroy is called on the removed scripts. Unity calls both when it
		/// destroys them.
		/// </summary>
		static void Entfernen(Object o)
		{
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component k = (Component)o;
				k.m_Zerstoert = true;
				k.gameObject.m_Komponenten.Remove(k);
				Abmelden(k);
				return;
			}
			foreach (Transform kind in g.transform.m_Kinder.ToList()) Entfernen(kind.gameObject);
			if (g.transform.parent != null) g.transform.parent.m_Kinder.Remove(g.transform);
			g.m_Zerstoert = true;
			foreach (Component k in g.m_Komponenten) { k.m_Zerstoert = true; Abmelden(k); }
			m_Alle.Remove(g);
			if (m_Zeiger == g) m_Zeiger = null;
		}

		static void Abmelden(Component k)
		{
			MonoBehaviour b = k as MonoBehaviour;
			if (b == null) return;
			m_Skripte.Remove(b);
			m_Plaene.RemoveAll(p => p.Ziel == b);
			m_Coroutinen.RemoveAll(c => c.m_Besitzer == b);
		}

		// ---------- scenes ----------
		internal static void SzeneWechseln(string name) { m_NaechsteSzene = name; }

		static void Laden(string name)
		{
			Action bauen;
			if (!m_Szenen.TryGetValue(name, out bauen)) { Print("error no scene " + name); return; }
			foreach (GameObject g in m_Alle.Where(x => x.transform.parent == null && !x.m_Bleibt).ToList()) Entfernen(g);
			int erstes = m_Zaehler;
			m_Laedt = true;
			try { bauen(); }
			finally { m_Laedt = false; }
			List<GameObject> neu = m_Alle.Where(g => g.m_Nr > erstes).ToList();
			foreach (MonoBehaviour b in neu.SelectMany(g => g.m_Komponenten).OfType<MonoBehaviour>()) LeereTexte(b);
			Print("scene " + name);
			foreach (GameObject g in neu) Aufwecken(g);
		}

		// Unity's serializer leaves "" where the code left a public string null
		static void LeereTexte(MonoBehaviour b)
		{
			foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(string) && f.GetValue(b) == null) f.SetValue(b, "");
				string[] texte = f.FieldType == typeof(string[]) ? (string[])f.GetValue(b) : null;
				if (texte != null) for (int i = 0; i < texte.Length; i++) if (texte[i] == null) texte[i] = "";
			}
		}

		// ---------- calling the scripts ----------
		internal static MethodInfo Methode(Type typ, string name)
		{
			string schluessel = typ.FullName + ":" + name;
			MethodInfo m;
			if (!m_Methoden.TryGetValue(schluessel, out m))
			{
				for (Type t = typ; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().All(p => p.IsOptional));
				m_Methoden[schluessel] = m;
			}
			return m;
		}

		static object Aufrufen(MonoBehaviour b, string name, bool muss = false)
		{
			MethodInfo m = Methode(b.GetType(), name);
			if (m == null)
			{
				if (muss) Print("error " + b.GetType().Name + "." + name + " not found");
				return null;
			}
			try { return m.Invoke(b, m.GetParameters().Select(p => p.DefaultValue).ToArray()); }
			catch (TargetInvocationException e) { Fehler(b.GetType().Name + "." + name, e.InnerException); }
			return null;
		}

		static void Fehler(string wo, Exception e)
		{
			Print("error " + wo + ": " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		// ---------- Invoke ----------
		internal static void Einplanen(MonoBehaviour b, string methode, float zeit, float wiederholung)
		{
			m_Plaene.Add(new Plan { Ziel = b, Methode = methode, Zeit = m_Zeit + zeit, Wiederholung = wiederholung });
		}

		internal static void Ausplanen(MonoBehaviour b, string methode)
		{
			m_Plaene.RemoveAll(p => p.Ziel == b && (methode == null || p.Methode == methode));
		}

		// ---------- coroutines ----------
		internal static Coroutine Coroutine(MonoBehaviour b, IEnumerator ablauf)
		{
			Coroutine c = new Coroutine { m_Besitzer = b };
			c.m_Stapel.Push(ablauf);
			m_Coroutinen.Add(c);
			Weiter(c);
			return c;
		}

		static bool Bereit(Coroutine c)
		{
			Coroutine andere = c.m_Warten as Coroutine;
			if (andere != null) return andere.m_Fertig;
			WWW www = c.m_Warten as WWW;
			if (www != null && !www.isDone) return false;
			// Any other yielded value, including a null, resumes on the next frame. Unity's wait
			// instructions such as WaitForSeconds would hold the coroutine for their time instead.
			return c.m_Bild < m_Bild;
		}

		static void Weiter(Coroutine c)
		{
			while (c.m_Stapel.Count > 0)
			{
				IEnumerator oben = c.m_Stapel.Peek();
				bool weiter;
				try { weiter = oben.MoveNext(); }
				catch (Exception e) { Fehler(c.m_Besitzer.GetType().Name + " coroutine", e); c.m_Stapel.Clear(); break; }
				if (!weiter) { c.m_Stapel.Pop(); continue; }
				IEnumerator innen = oben.Current as IEnumerator;
				if (innen != null) { c.m_Stapel.Push(innen); continue; }
				c.m_Warten = oben.Current;
				c.m_Bild = m_Bild;
				return;
			}
			c.m_Fertig = true;
		}

		internal static void CoroutinenBeenden()
		{
			foreach (Coroutine c in m_Coroutinen.Where(c => !c.m_Besitzer.gameObject.activeInHierarchy)) c.m_Fertig = true;
		}
	}
}
