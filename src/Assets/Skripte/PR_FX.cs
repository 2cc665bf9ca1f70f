/*
 * Plays one-shot effect clips from Sounds on the "FX" audio source, only while pr_Optionen.Effekte
 * is 0; StartFX must run first so Sound is set.
 */
using UnityEngine;

public class PR_FX : MonoBehaviour {

	public  AudioSource Sound;	
	public  AudioClip[] Sounds=new AudioClip[4];

	PR_Optionen pr_Optionen;
	
	int derzeit=-1;	
	
	private void Awake()
	{
		derzeit=-1;
		pr_Optionen=(PR_Optionen)GameObject.Find("GUI_Token").GetComponent("PR_Optionen");
	}

	public void StartFX()
	{
		Sound=(AudioSource)GameObject.Find("FX").GetComponent("AudioSource");
	}
	
	public void FXSpielen(int welcher,bool unterbrechen=true)
	{
		// If clip 5 is still recorded as the last one, or clip 0 is asked for right after clip 0,
		// a non-interrupting call is forced to interrupt.
		if(derzeit==5 &! unterbrechen) unterbrechen=true;
		if(welcher==0 && derzeit==0 &! unterbrechen) unterbrechen=true;


		if( pr_Optionen.Effekte==0)
		{
			if(!unterbrechen && Sound.isPlaying) return;
			if(Sound.isPlaying) Sound.Stop();	
			Sound.clip=Sounds[welcher];
			derzeit=welcher;
			Sound.Play();
		}
	}	
}
