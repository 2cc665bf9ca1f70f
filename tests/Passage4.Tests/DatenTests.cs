// The data the jobs load - the seven language texts and the Clear levels.
using System;
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

public class DatenTests
{
	[Fact]
	public void JedeSpracheLaedtAlleTexte()
	{
		// After five seconds the game stands at its licence screen, where GUI_Token carries the
		// PR_Sprache whose language files are copied below.
		Ablauf.Start();
		Ablauf.Befehle("wait 5");
		PR_Sprache szene = Ablauf.Teil<PR_Sprache>("GUI_Token");
		foreach (string name in new[] { "Deutsch", "English", "Nederlands", "Bahasa Indonesia", "Français", "Italiano", "Español" })
		{
			// je Sprache ein frischer PR_Sprache mit den Dateien der Szene, damit keine Texte einer anderen übrig bleiben
			PR_Sprache sprache = new GameObject("Sprachprobe").AddComponent<PR_Sprache>();
			sprache.Sp_Deutsch = szene.Sp_Deutsch;
			sprache.Sp_Englisch = szene.Sp_Englisch;
			sprache.Sp_Nederlands = szene.Sp_Nederlands;
			sprache.Sp_Indonesia = szene.Sp_Indonesia;
			sprache.Sp_Franz = szene.Sp_Franz;
			sprache.Sp_Italien = szene.Sp_Italien;
			sprache.Sp_Spanisch = szene.Sp_Spanisch;
			sprache.Sprache_Laden(name);
			// Text 0 of each language file must be that language's own name, the same string that
			// was passed to Sprache_Laden.
			Assert.Equal(name, sprache.Text(0));
			// Every text from 1 to 155 must exist in every one of the seven languages.
			for (int i = 1; i <= 155; i++)
			{
				Assert.True(sprache.Text(i) != null, name + ": Text(" + i + ") fehlt");
			}
		}
	}

	[Fact]
	public void JedesClearLevelHatStartsteine()
	{
		Ablauf.BisMenue();
		PR_Logic_Level level = Ablauf.Teil<PR_Logic_Level>("Logic_Token");
		PR_Logic_Stein stein = Ablauf.Teil<PR_Logic_Stein>("Logic_Token");
		// PC_Demo is a static setting, so its value is kept here and put back in the finally
		// block, so the tests that follow see it unchanged.
		bool demo = PR_Settings.PC_Demo;
		int[] anzahl = new int[2];
		try
		{
			foreach (bool pcDemo in new[] { true, false })
			{
				PR_Settings.PC_Demo = pcDemo;
				level.Level_Lesen("Clear");
				// Slot 0 counts the demo's levels and slot 1 the full version's; the check after
				// the loop needs the demo to have fewer.
				anzahl[pcDemo ? 0 : 1] = level.Level_Anzahl;
				Assert.True(level.Level_Anzahl > 0);
				for (int l = 0; l < level.Level_Anzahl; l++)
				{
					// The start stone arrays are read only after the short wait that follows
					// decoding.
					level.Decodierung_Level(level.Level[l]);
					Ablauf.Befehle("wait 0.1");
					int start = 0;
					// The board is 12 by 8; a field with 1 in Start_Steine_Index must also hold a
					// stone, so its Stein_Index must not be -1.
					for (int x = 0; x < 12; x++)
					{
						for (int z = 0; z < 8; z++)
						{
							if (stein.Start_Steine_Index[x, z] != 1) { continue; }
							start++;
							Assert.NotEqual(-1, stein.Stein_Index[x, z]);		// dort liegt ein Stein
						}
					}
					// je gesetztes Bit der zwölf Hex-Spalten ein Startstein
					int bits = level.Level[l].Split(',').Sum(s => BitOperations.PopCount(Convert.ToUInt32(s.Trim(), 16)));
					Assert.True(start > 0, (pcDemo ? "ClearS" : "Clear") + " Level " + l + " ohne Startstein");
					Assert.Equal(bits, start);
				}
			}
		}
		finally
		{
			PR_Settings.PC_Demo = demo;
		}
		Assert.True(anzahl[0] < anzahl[1], "die Demo liest ClearS, die Vollversion Clear");
	}
}
