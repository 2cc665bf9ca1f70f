/*
 * Holds static build and platform switches that other scripts read for the whole run.
 */
using UnityEngine;

public static class PR_Settings {
	public static bool Amazon = false;
	/// <summary>
	/// PR_Toggle_Camera tests for the value 2 to pick its camera and background positions.
	/// </summary>
	public static int Premium = 0;
	public static bool SlideMe = false;
	public static bool PC_Demo = false;
	public static bool PC = true;
	
	public enum Art{XL,M,S,Weihnachten,Ostern,Helloween};
	public static Art VersArt = Art.XL;
	
	public static bool Weihnachten = false;
	public static bool AmazonSonderDreh = false;
	public static string DebugS = string.Empty;
	
	public static string Version = "4.1.2";
	
	public static bool Windows10on = true;

	public static bool Desura = false;
	public static float Timelimit = 30;
	
	public static bool SkipKaufButton = false;
}
