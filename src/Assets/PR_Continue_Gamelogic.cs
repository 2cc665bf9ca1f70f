/*
 * Runs a Continue round as a per-frame state machine on Logic_Spiel.Spielphase, shaped like the
 * Classic logic but with no end check: phases 6 to 9 are idle, and a row search that finds nothing
 * returns to phase 5 for the next stone. A found row passes through 11, 12 and 13, where its
 * points are added and Reihen_Zaehler rises. NEffekt, rerolled after each row and copied to
 * Logic_Stein.Effekt, decides whether 11 and 12 wait for Logic_Stein.
 */
using UnityEngine;

//Spiellogik für den Continue Modus

public class PR_Continue_Gamelogic : MonoBehaviour 
{
#region Variablen
	private const string Modus = "Continue";
	private PR_Stein Stein;
	private PR_Logic_Stein Logic_Stein;
	private PR_Logic_Spiel Logic_Spiel;
	private PR_GameObjekt_Token GameObjekt_Token;
	private int Letze_Reihe;
	private int Anleg_Punkte;
	private bool Token = false;
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the first value is 0 to 2 and later ones
	/// from phase 13 are 0 to 3; 2 or more lets phases 11 and 12 pass in one frame each.
	/// </summary>
	private int NEffekt;
	private int Fehler;
	
	//sorgt für 1x-Durchläufe bzw. Rekursionsstopp
	private bool AbfangL = false;
#endregion
	/// <summary>
	/// Resolves the shared components through _Main and draws the first NEffekt; Update runs it
	/// once, before the first switch reads Logic_Spiel.
	/// </summary>
	void Continue_Start()
	{
		AbfangL = false;
		NEffekt = Random.Range(0,3);
		
		PR_Main pr_Main = (PR_Main)GameObject.Find("_Main").GetComponent("PR_Main");
		Logic_Stein =  (PR_Logic_Stein)pr_Main.Logic_Token.GetComponent("PR_Logic_Stein");
		Logic_Spiel = (PR_Logic_Spiel)pr_Main.Logic_Token.GetComponent("PR_Logic_Spiel");
		GameObjekt_Token = (PR_GameObjekt_Token)pr_Main.GameObjekt_Token.GetComponent("PR_GameObjekt_Token");
		Fehler = 0;
	}
	#region Start - Update
	void Update () 
	{
		//Initialisierung der 
		if(!Token)
		{
			Continue_Start();
			Token = true;
		}
		
		switch(Logic_Spiel.Spielphase)
		{
			case 0: Logic_Spiel.Zuruecksetzen();
					Logic_Spiel.Anfangs_Spielstein();
					Logic_Spiel.Spielphase = 5;
					AbfangL = false;
					break;

			//Spieleingaben und Anzeige
			case 1: Logic_Spiel.Speichern();
					Logic_Spiel.Maus_Position();
					Logic_Spiel.Steuerung();
					AbfangL = false;
					break;
			
			//Abgabe eines Spielsteins
			case 2:	Anleg_Punkte = Logic_Stein.Stein_Setzen(Logic_Spiel.Maus_x,Logic_Spiel.Maus_z,Logic_Spiel.Stein_Wert_ID); //Stein setzen
					//Wenn Stein gesetzt
					if(Anleg_Punkte!=0)
					{
						Logic_Spiel.Spielphase = 14;
						Logic_Spiel.pr_FX.FXSpielen(0,false);
					}
					//Wenn Stein nicht gesetzt
					else
					{
						//Kreuz setzen, Credit abziehen und Spielphase ändern
						GameObjekt_Token.Kreuz_Setzen(Logic_Spiel.Maus_x,Logic_Spiel.Maus_z);
						Logic_Spiel.Credit = Logic_Spiel.Credit -1;
						Logic_Spiel.Spielphase = 1;
						Logic_Spiel.pr_FX.FXSpielen(2,false);
						Logic_Spiel.Credit_Pruefen();
						// Fehler is tested before the increment, so clip 6 plays on the 4th, 7th,
						// 10th failure and so on, and clip 5 on all others.
						if(Fehler%3==0 && Fehler>0)
						{
						Logic_Spiel.pr_Tutorial.Spielen(6,false);
						}
						else
						{
						Logic_Spiel.pr_Tutorial.Spielen(5,false);
						}
						Fehler++;
					}
					break;
			//Verwaltung des Sonderstein - Wegnehmen des Sonderstein
			case 3:	if(Logic_Stein.Stein_Entfernen_Sonderstein(Logic_Spiel.Maus_x,Logic_Spiel.Maus_z))
						{
							Logic_Spiel.Spielphase = 5;
						}
					else
						{
							Logic_Spiel.Spielphase = 1;
						}
					break;
			//Verwaltung des Sonderstein - Abgabe
			case 4: 
					bool Abzug = false;
					//Wenn es kein Sonderstein ist, Stein weggeben
					if(Logic_Spiel.Stein_Wert_ID != 73 && Logic_Spiel.Stein_Wert_ID != 75
						&& Logic_Spiel.Stein_Wert_ID != 76)
					{
						// A false result skips the three-credit charge, but the phase still moves
						// to 5.
						Abzug = Logic_Stein.Stein_Weggeben(Logic_Spiel.Stein_Wert_ID);
					}
					//Wenn es ein Sonderstein ist, neuen Stein wählen
					else 
					{
						Abzug = true;
					}
					//Wenn Steine zugelost wurden Credit abziehen
					if(Abzug)
					{
					Logic_Spiel.Credit = Logic_Spiel.Credit - 3;			
						if(Logic_Spiel.Zeit_Fehler)
						{
							Logic_Spiel.pr_FX.FXSpielen(4,true);
							Logic_Spiel.pr_Tutorial.Spielen(4,false);
						}
						else
						{
						 	Logic_Spiel.pr_FX.FXSpielen(2,false);
							Logic_Spiel.pr_Tutorial.Spielen(4,false);
						}
					}
					Logic_Spiel.Spielphase = 5;
					Logic_Spiel.Credit_Pruefen();
					break;
			//Naechster Stein wird erstellt und freigegeben
			case 5:	Logic_Spiel.Stein_Wert_ID = Logic_Stein.Naechster_Stein(1);
					// Phase 1 clears AbfangL, so normally one delayed empty-board check is queued
					// per pass through phase 5.
					if(!AbfangL)
					{
						AbfangL = true;
						Invoke("Leeres_Feld_Abfang",0.3f);
					}				
					Logic_Spiel.Spielphase = 1;
					break;			
		
			//Letze Credits
			case 6: break;
			//Reststein
			case 7: break;
			//Berechnet Punkte
			case 8: break;
			case 9: break;
			
			//Reihenabgabe prüfen
			case 10: 
				//Doppelte Reihen - Suche
				if(Logic_Stein.Stein_Reihe_Ueberpruefung(Logic_Spiel.Maus_x, Logic_Spiel.Maus_z,out Letze_Reihe))
				{
					Logic_Spiel.Spielphase = 11;
					Logic_Spiel.pr_FX.FXSpielen(1,true);
				}
				else
				{
					// No row found: the next stone is dealt at once, with no end check in between.
					Logic_Spiel.Spielphase = 5;
				}
				break;
				
			case 11:
					//Reihe anheben
					if(Logic_Stein.Stein_Reihe_Vorheben(Logic_Spiel.Maus_x, Logic_Spiel.Maus_z))
					{
						Logic_Spiel.Spielphase = 12;
					}
					// Checked after the call, so with NEffekt 2 or 3 the phase moves on even when
					// Stein_Reihe_Vorheben returns false; with 0 or 1 the phase repeats each frame
					// until it returns true.
					if(NEffekt>=2)
					{
						Logic_Spiel.Spielphase = 12;
					}
					break;
			case 12:
					//Drehung anheben
					if(Logic_Stein.Stein_Reihe_Drehen(Logic_Spiel.Maus_x, Logic_Spiel.Maus_z))
					{
						Logic_Spiel.Spielphase = 13;
					}
					if(NEffekt>=2)
					{
						Logic_Spiel.Spielphase = 13;
					}
					break;
			case 13:
					//Reihe wegnehmen
					if(Logic_Stein.Stein_Reihe_Wegnehmen(Logic_Spiel.Maus_x, Logic_Spiel.Maus_z))
					{
					// Points and the counter are applied once, on the frame Stein_Reihe_Wegnehmen
					// returns true, since the phase then leaves 13.
					int Reihenpunkte; Reihenpunkte = Logic_Stein.Stein_Reihe_Punkte(Letze_Reihe);
					Logic_Spiel.Punkte = Logic_Spiel.Punkte + Reihenpunkte;
					GameObjekt_Token.Punkte_Setzen(Logic_Spiel.Maus_x,Logic_Spiel.Maus_z,Reihenpunkte.ToString());
						Logic_Spiel.Reihen_Zaehler = Logic_Spiel.Reihen_Zaehler +1;
						Logic_Spiel.Spielphase = 5;
						// The new value steers this class's phases 11 and 12 for the next row and
						// is also handed to Logic_Stein.
						NEffekt = Random.Range(0,4);
						Logic_Stein.Effekt = NEffekt;
					}
					break;
			//Steinplatzierung
			case 14: 
				Stein = (PR_Stein)GameObject.FindWithTag("Aktueller_Stein").GetComponent("PR_Stein");
				if(Stein.Plazieren(Logic_Spiel.Maus_x,Logic_Spiel.Maus_z)){Stein.Legen(Logic_Spiel.Maus_x,Logic_Spiel.Maus_z); Logic_Spiel.Spielphase = 15;}					
				break;
			case 15: 
					string AnlegPkt; AnlegPkt = Anleg_Punkte.ToString();
					//Wenn Bonuspunkte vorhanden
					if(Logic_Spiel.Schwierigkeitsstufe>0 && Logic_Spiel.Anlegzeit>Time.time)
					{
						// Ten points per second left before Anlegzeit, rounded: 1.26 s gives 13,
						// and level 1 halves it by integer division to 6.
						int Bonuspunkte; Bonuspunkte = (int)Mathf.Round(10*(Logic_Spiel.Anlegzeit-Time.time));
					//Sind die Schwierigkeitsgrad schwer+Extrem dann halbierung
					if(Logic_Spiel.Schwierigkeitsstufe==1){Bonuspunkte=Bonuspunkte/2;}
						Logic_Spiel.Punkte = Logic_Spiel.Punkte+Anleg_Punkte+Bonuspunkte;
						GameObjekt_Token.Punkte_Setzen(Logic_Spiel.Maus_x,Logic_Spiel.Maus_z,AnlegPkt+"+"+Bonuspunkte.ToString());
					}
					else
					{
						Logic_Spiel.Punkte = Logic_Spiel.Punkte+Anleg_Punkte;
						GameObjekt_Token.Punkte_Setzen(Logic_Spiel.Maus_x,Logic_Spiel.Maus_z,AnlegPkt);
					}
					Logic_Spiel.Spielphase = 10;
					//Stein_Set_Effekt wird in PR_ReihenabgabeDraufgabe übernommen
					break;
		}
	}
#endregion 
	
	#region Leeres_Feld_Abfang
	/// <summary>
	/// Invoked 0.3 s after phase 5; if LeerFeld_Ueberpruefung returns true the starting stone is
	/// placed again.
	/// </summary>
	void Leeres_Feld_Abfang()
	{
		if(Logic_Spiel.LeerFeld_Ueberpruefung()){Logic_Spiel.Anfangs_Spielstein();}
	}
	#endregion
}
