/*
 * Picks a set of music clips from Resources by the value of hG and plays them back to back in
 * random order. StarteSound fills SoundArray and, when pr_Optionen.Musik is 0, starts a timer that
 * calls SoundSpiel at once and then every 3 seconds. SoundSpiel only starts a new clip when
 * nothing is playing, so there can be a gap of up to 3 seconds between tracks. ladenfertig stays
 * false while the array is being filled, so an early timer call does nothing. StopSounds halts the
 * current clip and the timer.
 */
using UnityEngine;

public class PR_Musik : MonoBehaviour {

	private AudioClip akt_clip;
	private int akt_clip_array_nr;
	private AudioClip[] SoundArray;
	int AnzahlSounds;
	public AudioSource asource;
	public bool ladenfertig;
	
		PR_Optionen pr_Optionen;
	
	private void Awake()
	{
		pr_Optionen=(PR_Optionen)GameObject.Find("GUI_Token").GetComponent("PR_Optionen");
	}
	
	/// <summary>
	/// hG 4 loads five clips and hG 5 loads four; any other value loads the four default tracks.
	/// Each load overwrites SoundArray and AnzahlSounds.
	/// </summary>
	public void StarteSound(int hG)
	{
		ladenfertig=false;
		akt_clip_array_nr=0;
		if(hG==4)
		{
			AnzahlSounds=5;
			SoundArray=new AudioClip[AnzahlSounds];
		ladenfertig=false;
		Object ox;
		
			ox=Resources.Load("sound/FroehlicheWeih");
			SoundArray[0]=(AudioClip)(ox);
			ox=Resources.Load("sound/HochTor");
			SoundArray[1]=(AudioClip)(ox);
			ox=Resources.Load("sound/ohdu");
			SoundArray[2]=(AudioClip)(ox);
			ox=Resources.Load("sound/StilleNacht");
			SoundArray[3]=(AudioClip)(ox);
			ox=Resources.Load("sound/Tannenbaum");
			SoundArray[4]=(AudioClip)(ox);

		} else if(hG==5)
		{
			AnzahlSounds=4;
			SoundArray=new AudioClip[AnzahlSounds];
		ladenfertig=false;
		Object ox;
		
			ox=Resources.Load("sound/9");
			SoundArray[0]=(AudioClip)(ox);
			ox=Resources.Load("sound/10");
			SoundArray[1]=(AudioClip)(ox);
			ox=Resources.Load("sound/11");
			SoundArray[2]=(AudioClip)(ox);
			ox=Resources.Load("sound/12");
			SoundArray[3]=(AudioClip)(ox);
		}
		else
		{
		AnzahlSounds=4;
			SoundArray=new AudioClip[AnzahlSounds];
		ladenfertig=false;
		Object ox;
			ox=Resources.Load("sound/jammin_reggae_m");
			SoundArray[0]=(AudioClip)(ox);
			ox=Resources.Load("sound/lounge_funk_m");
			SoundArray[1]=(AudioClip)(ox);
			ox=Resources.Load("sound/thefrenchquarter_m");
			SoundArray[2]=(AudioClip)(ox);
			ox=Resources.Load("sound/tribal_blues_m");
			SoundArray[3]=(AudioClip)(ox);
		}
		ladenfertig=true;
		if(pr_Optionen.Musik==0) StarteSounds();
	}
	
	public void StarteSounds()
	{
		InvokeRepeating("SoundSpiel",0,3);
	}
	
	public void StopSounds()
	{

		if(asource.isPlaying) asource.Stop();
		// CancelInvoke without a name cancels every pending Invoke on this component, not only
		// SoundSpiel.
		CancelInvoke();
	}
	
	private AudioClip GetNewClip()
	{
		// Random.Range with ints leaves out the upper bound, so n is from 0 to AnzahlSounds-1. Up
		// to four redraws try to avoid the clip that just played. With four clips, all five draws
		// hit the same clip with odds of (1/4)^5, about 0.1 %.
		int n=Random.Range(0,this.AnzahlSounds);
		if(n==akt_clip_array_nr) n=Random.Range(0,this.AnzahlSounds);
		if(n==akt_clip_array_nr) n=Random.Range(0,this.AnzahlSounds);
		if(n==akt_clip_array_nr) n=Random.Range(0,this.AnzahlSounds);
		if(n==akt_clip_array_nr) n=Random.Range(0,this.AnzahlSounds);
		akt_clip_array_nr=n;
		return SoundArray[n];
	}
	void SoundSpiel()
	{
		if(ladenfertig==false) return;
		if( pr_Optionen.Musik==1 ) return;
		if(akt_clip==null)
		{
			// -1 never matches a real index, so the very first draw is taken as it is.
			akt_clip_array_nr=-1;
			akt_clip=GetNewClip();
			asource.clip=akt_clip;
			asource.Play();		
		}
		else
		{
			if(!asource.isPlaying)
			{
				akt_clip=	GetNewClip();
		
				asource.clip=akt_clip;
				asource.Play();		
			}
		}
	}
}
