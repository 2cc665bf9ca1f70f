// Test helper: starts the game through the player stand-in (stubs/Player) in-process, each test
// with its own data folder, and runs the player's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ablauf
{
	// a fresh start at VorStart, as the player starts the game
	public static string Start(int seed = 1)
	{
		// Each start gets a new GUID-named folder, so PlayerPrefs and saved files from one test
		// never carry into the next.
		string ordner = Path.Combine(Path.GetTempPath(), "passage4-test-" + Guid.NewGuid().ToString("N"));
		return Spieler.Starten(seed, ordner);
	}

	public static string Befehle(params string[] zeilen)
	{
		// Commands run one after another in the given order, and their outputs are joined into one
		// string.
		return string.Concat(zeilen.Select(Spieler.Befehl));
	}

	// licence screen → Demo → set-up → Start → Splash → title menu of PR_Game
	public static string BisMenue(int seed = 1)
	{
		return Start(seed) + Befehle("wait 5", "button Demo", "button Start", "wait 1");
	}

	// the maker's servers out of reach: http_proxy points at a closed port while "was" runs
	public static void OhneServer(Action was)
	{
		string proxy = Environment.GetEnvironmentVariable("http_proxy");
		try
		{
			// Requests through this proxy fail to connect, so every online call fails while "was"
			// runs.
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
			was();
		}
		finally
		{
			// Restoring a null value removes the variable again, so tests that run later see the
			// same environment as before.
			Environment.SetEnvironmentVariable("http_proxy", proxy);
		}
	}

	public static T Teil<T>(string objekt) where T : Component
	{
		return GameObject.Find(objekt).GetComponent<T>();
	}
}
