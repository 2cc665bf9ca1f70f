// Stands in for the maker's web servers that the game asks with WWW, as one small local program:
//   www.game.example           /Highscore//hiscore.php           online highscores (Highscoreelement)
//   www.puzzle-vendor.example  /HandySpiele/IstOnline.php        online check (PR_Menu_GUI.IsConnectionToServerOk)
//   www.puzzle-vendor.example  /Lizenz/Sperrliste.php            block list of the licence server (Kopierschutz)
//   www.puzzle-vendor.example  /Lizenz/Pruefen.php?code=...      licence check (Kopierschutz): always "nein"
//   www.ads.example            /HandySpiele/Passage4/werbung*.php, /HandySpiele/Banner/<lang>/<name>   ads (Werbung)
//   www.news-host.example      /Nachricht/Nachricht.php          news (INetNachricht)
// The engine stand-in's WWW reaches it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so the
// game's own URLs stay as written. Listens on 127.0.0.1 only; what it is sent is kept in memory.
// Start: dotnet run --project stubs/Server [-- PORT]   (PORT defaults to 8089; 0 takes a free one)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class Server
{
	private class Eintrag
	{
		public string Name;
		public int Punkte;
		public string Datum;
	}

	// die Highscorelisten nach id
	private static readonly Dictionary<int, List<Eintrag>> Listen = new Dictionary<int, List<Eintrag>>();

	// TopName;TopLink;name;link;... - ten game banners: more than one page holds (nine at 1920 wide)
	private static readonly string[] Werbeliste =
	{
		"Top_Passage4XL.png", "http://www.maker.example/passage4xl.php",
		"Passage4XL.png", "http://www.maker.example/passage4xl.php",
		"Mahjong.png", "http://www.maker.example/mahjong.php",
		"Solitaer.png", "http://www.maker.example/solitaer.php",
		"Sudoku.png", "http://www.maker.example/sudoku.php",
		"Memory.png", "http://www.maker.example/memory.php",
		"Schach.png", "http://www.maker.example/schach.php",
		"Domino.png", "http://www.maker.example/domino.php",
		"Kreuzwort.png", "http://www.maker.example/kreuzwort.php",
		"Murmeln.png", "http://www.maker.example/murmeln.php",
		"Golf.png", "http://www.maker.example/golf.php",
	};

	// Datum|Titel|Text
	private const string Nachricht = "01.06.2014|Passage 4|Neue Level und die Online-Highscores sind da. Viel Spass!";

	// gesperrte Codes, ";" getrennt und mit Hilfsfunktionen.Verschl verschluesselt ausgeliefert
	private static readonly string[] Sperrliste = { "P4PC-0000-0000", "P4PC-1234-5678", "P4PC-9999-9999" };

	// die Banner: der leere Platzhalter, den das Spiel auch als Hintergrund mitbringt
	private static readonly byte[] Banner = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "Hintergrund", "1.png"));

	public static async Task<int> Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8089;
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		CancellationTokenSource ende = new CancellationTokenSource();
		Action<PosixSignalContext> stopp = ctx => { ctx.Cancel = true; ende.Cancel(); };
		using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, stopp))
		using (PosixSignalRegistration.Create(PosixSignal.SIGINT, stopp))
		{
			Console.WriteLine("listening 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			while (true)
			{
				TcpClient client;
				try
				{
					client = await listener.AcceptTcpClientAsync(ende.Token);
				}
				catch (OperationCanceledException)
				{
					break;
				}
				using (client)
				{
					try
					{
						Bearbeiten(client);
					}
					catch (IOException) { }
					catch (SocketException) { }
				}
			}
		}
		listener.Stop();
		return 0;
	}

	// eine Anfrage lesen und beantworten; Connection: close
	private static void Bearbeiten(TcpClient client)
	{
		client.ReceiveTimeout = 5000;
		client.SendTimeout = 5000;
		NetworkStream stream = client.GetStream();
		string kopf = KopfLesen(stream);
		if (kopf == null)
		{
			return;
		}
		string[] zeilen = kopf.Split("\r\n");
		string[] anfrage = zeilen[0].Split(' ');
		(int status, string typ, byte[] daten) antwort = NichtDa();
		if (anfrage.Length == 3 && anfrage[0] == "GET")
		{
			// Proxy-Anfrage: die absolute URL
			string ziel = anfrage[1];
			string host = string.Empty;
			if (ziel.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
			{
				ziel = ziel.Substring(7);
				int s = ziel.IndexOf('/');
				host = s < 0 ? ziel : ziel.Substring(0, s);
				ziel = s < 0 ? "/" : ziel.Substring(s);
			}
			int p = host.IndexOf(':');
			if (p >= 0)
			{
				host = host.Substring(0, p);
			}
			int q = ziel.IndexOf('?');
			string pfad = q < 0 ? ziel : ziel.Substring(0, q);
			string query = q < 0 ? string.Empty : ziel.Substring(q + 1);
			try
			{
				antwort = Beantworten(host.ToLowerInvariant(), pfad, query);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is KeyNotFoundException || e is IndexOutOfRangeException)
			{
				antwort = (400, "text/plain", Encoding.UTF8.GetBytes("bad request"));
			}
		}
		string grund = antwort.status == 200 ? "OK" : antwort.status == 404 ? "Not Found" : "Bad Request";
		byte[] kopfBytes = Encoding.ASCII.GetBytes("HTTP/1.1 " + antwort.status + " " + grund + "\r\nContent-Type: " + antwort.typ
			+ "\r\nContent-Length: " + antwort.daten.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(kopfBytes);
		stream.Write(antwort.daten);
		stream.Flush();
	}

	// Anfragezeile und Kopfzeilen bis zur Leerzeile
	private static string KopfLesen(NetworkStream stream)
	{
		MemoryStream gelesen = new MemoryStream();
		byte[] puffer = new byte[4096];
		while (gelesen.Length < 65536)
		{
			int n = stream.Read(puffer, 0, puffer.Length);
			if (n <= 0)
			{
				return null;
			}
			gelesen.Write(puffer, 0, n);
			string text = Encoding.Latin1.GetString(gelesen.GetBuffer(), 0, (int)gelesen.Length);
			int ende = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
			if (ende >= 0)
			{
				return text.Substring(0, ende);
			}
		}
		return null;
	}

	private static (int, string, byte[]) Beantworten(string host, string pfad, string query)
	{
		if (host == "www.game.example" && pfad == "/Highscore//hiscore.php")
		{
			return Highscore(Felder(query, true));
		}
		if (host == "www.puzzle-vendor.example")
		{
			if (pfad == "/HandySpiele/IstOnline.php")
			{
				return Text("online");
			}
			if (pfad == "/Lizenz/Sperrliste.php")
			{
				return Text(Hilfsfunktionen.Verschl(string.Join(";", Sperrliste)));
			}
			if (pfad == "/Lizenz/Pruefen.php")
			{
				// kein Code wird freigeschaltet
				return Text(Hilfsfunktionen.Verschl("nein"));
			}
		}
		if (host == "www.ads.example")
		{
			if (pfad.StartsWith("/HandySpiele/Passage4/werbung", StringComparison.Ordinal) && pfad.EndsWith(".php", StringComparison.Ordinal))
			{
				return Text(string.Join(";", Werbeliste));
			}
			if (pfad.StartsWith("/HandySpiele/Banner/", StringComparison.Ordinal))
			{
				string[] teile = pfad.Substring(20).Split('/');
				if (teile.Length == 2 && teile[0] != string.Empty && Array.IndexOf(Werbeliste, teile[1]) >= 0 && teile[1].EndsWith(".png", StringComparison.Ordinal))
				{
					return (200, "image/png", Banner);
				}
			}
		}
		if (host == "www.news-host.example" && pfad == "/Nachricht/Nachricht.php")
		{
			return Text(Nachricht);
		}
		return NichtDa();
	}

	// hs_zeigen (offen) oder data=Verschl("art=hs_eintrag&id=..&pseudo=..&punkte=..&user_id=..&kleiner=..") / reset_hs
	private static (int, string, byte[]) Highscore(Dictionary<string, string> felder)
	{
		if (felder.ContainsKey("data"))
		{
			// der Name darf "&" und "=" enthalten: er steht zwischen "&pseudo=" und dem letzten "&punkte="
			string text = Hilfsfunktionen.Entschl(felder["data"]);
			string pseudo = null;
			int anfang = text.IndexOf("&pseudo=", StringComparison.Ordinal);
			int schluss = text.LastIndexOf("&punkte=", StringComparison.Ordinal);
			if (anfang >= 0 && schluss > anfang)
			{
				pseudo = text.Substring(anfang + 8, schluss - anfang - 8);
				text = text.Substring(0, anfang) + text.Substring(schluss);
			}
			felder = Felder(text, false);
			if (pseudo != null)
			{
				felder["pseudo"] = pseudo;
			}
		}
		int id = int.Parse(felder["id"], CultureInfo.InvariantCulture);
		List<Eintrag> liste;
		if (!Listen.TryGetValue(id, out liste))
		{
			liste = new List<Eintrag>();
			Listen[id] = liste;
		}
		string art;
		felder.TryGetValue("art", out art);
		if (art == "hs_zeigen")
		{
			List<string> zeilen = new List<string>();
			foreach (Eintrag e in liste)
			{
				zeilen.Add(e.Name + "," + e.Punkte + "," + e.Datum);
			}
			return Text(Hilfsfunktionen.Verschl(string.Join(";", zeilen)));
		}
		if (art == "hs_eintrag")
		{
			Eintrag neu = new Eintrag();
			// "," und ";" trennen Spalten und Zeilen der Liste
			neu.Name = felder["pseudo"].Replace(',', ' ').Replace(';', ' ');
			neu.Punkte = int.Parse(felder["punkte"], CultureInfo.InvariantCulture);
			neu.Datum = DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
			string kleiner;
			bool kleinistgut = felder.TryGetValue("kleiner", out kleiner) && kleiner == "true";
			int platz = 0;
			while (platz < liste.Count && !(kleinistgut ? neu.Punkte < liste[platz].Punkte : neu.Punkte > liste[platz].Punkte))
			{
				platz++;
			}
			liste.Insert(platz, neu);
			if (liste.Count > 10)
			{
				liste.RemoveRange(10, liste.Count - 10);
			}
			return Text("ok");
		}
		if (art == "reset_hs")
		{
			liste.Clear();
			return Text("ok");
		}
		return NichtDa();
	}

	// name=wert&name=wert...
	private static Dictionary<string, string> Felder(string text, bool kodiert)
	{
		Dictionary<string, string> felder = new Dictionary<string, string>();
		foreach (string teil in text.Split('&'))
		{
			int gleich = teil.IndexOf('=');
			if (gleich > 0)
			{
				string wert = teil.Substring(gleich + 1);
				felder[teil.Substring(0, gleich)] = kodiert ? Uri.UnescapeDataString(wert) : wert;
			}
		}
		return felder;
	}

	private static (int, string, byte[]) Text(string text)
	{
		return (200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(text));
	}

	private static (int, string, byte[]) NichtDa()
	{
		return (404, "text/plain", Encoding.UTF8.GetBytes("not found"));
	}
}
