using UnityEngine;
using System.IO;
using System.Text;

/// <summary>
/// Whole-file text helpers. Each call opens and closes the file itself.
/// </summary>
class TextDatei
{
	public TextDatei()
	{	
	}
	
	                                    // einlesen der Datei
	public string ReadFile(string sFilename)
	{
		string sLines = string.Empty;
		// A missing file gives an empty string.
		if (File.Exists(sFilename))                  // wenn Datei existiert
		{
			StreamReader sr = new StreamReader(sFilename, Encoding.Default);
			sLines = sr.ReadToEnd();                       // ganze Datei
			sr.Close();
		}
		return(sLines);
	}
	
	                                    // schreiben der Datei
	public void WriteFile(string sFilename, string sLines)
	{
		StreamWriter sw = new StreamWriter(sFilename);
		sw.Write(sLines);
		sw.Close();
	}
	
	                                    // ergänzen am Ende
	public void Append(string sFilename, string sLines)
	{
		// Opens in append mode and creates the file if it is missing.
		StreamWriter sw = new StreamWriter(sFilename, true);
		sw.Write(sLines);
		sw.Close();
	}
	
	                                    // einlesen einer Zeile
	public string ReadLine(string sFilename, int iLine)
	{
		string sLines = string.Empty;
		float fLines = 0;
		if (File.Exists(sFilename))                        // wenn Datei existiert
		{
			StreamReader sr = new StreamReader(sFilename, Encoding.Default);
			while(!sr.EndOfStream && fLines < iLine)       // bis gewünschte Zeile
			{
				fLines++;
				sLines = sr.ReadLine();
			}
			sr.Close();
			if(fLines < iLine)
			{
				sLines = string.Empty;
			}
		}
		return(sLines);
	}
	
	                                    // schreiben einer Zeile
	public void WriteLine(string sFilename, int iLine, string sLines, bool bReplace)
	{
		string sZeilen = string.Empty;
		string[] sResult = { "\r\n" };
		
		if (File.Exists(sFilename))                            // wenn Datei existiert
		{
			StreamReader sr = new StreamReader(sFilename, Encoding.UTF8);
			sZeilen = sr.ReadToEnd();
			sr.Close();
		}
		// Lines are split on "\r\n" only.
		string[] sVergl = sZeilen.Split(sResult, System.StringSplitOptions.None);
		
		if (sVergl.Length >= iLine)            // Datei hat mehr Zeilen als eingefügt werden soll
		{
			if(bReplace == false)              // davor schreiben
			{
				sVergl[iLine - 1] = sLines + "\r\n" + sVergl[iLine - 1];
			}
			else                               // überschreiben
			{
				sVergl[iLine - 1] = sLines;
			}
			sZeilen = string.Empty;
			for(int i = 0; i < sVergl.Length - 1; i++)  // alle Zeilen einer Datei
			{     
				sZeilen += sVergl[i] + "\r\n";
			}
			sZeilen += sVergl[sVergl.Length - 1];
		}
		else                                      // wenn Datei weniger hat
		{
			// A short file is padded with empty lines so that sLines lands on line iLine. Example:
			// file "a" with iLine 3 gives "a", "", sLines.
			for(int i = 0; i < iLine - sVergl.Length; i++)  // jede fehlende Zeile
			{                        
				sZeilen += "\r\n";
			}
			sZeilen += sLines;
		}
		
		StreamWriter sw = new StreamWriter(sFilename);        // Datei neu schreiben
		sw.Write(sZeilen);
		sw.Close();
	}
	
}
