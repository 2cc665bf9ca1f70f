/*
 * Plays spoken help clips in German, Dutch or English, chosen by pr_Optionen.Sprache as 0, 2 or
 * anything else, while SprachHilfe is 0. A request that would cut off a running clip is parked in
 * nSound. SoundCheck, called every second starting 5 seconds after StartTutorial, plays it once
 * the source is free.
 */
using UnityEngine;

public class PR_Tutorial : MonoBehaviour {

	public  AudioSource Sound;	
	public  AudioClip[] SoundDE=new AudioClip[4];
	public  AudioClip[] SoundEN=new AudioClip[4];
	public  AudioClip[] SoundNL=new AudioClip[4];
	
	bool gespielt=true;	

	PR_Optionen pr_Optionen;

	/// <summary>
	/// Index of the waiting clip, or -1 if none is waiting. Only one clip can wait, so a later
	/// request replaces an earlier one.
	/// </summary>
	int nSound;
	
	private void Awake()
	{
		nSound=-1;
		pr_Optionen=(PR_Optionen)GameObject.Find("GUI_Token").GetComponent("PR_Optionen");
	}
	
	public	void StartTutorial()
	{
		Sound=(AudioSource)GameObject.Find("Tutorial").GetComponent("AudioSource");
		InvokeRepeating("SoundCheck",5,1);
	}

	void SoundCheck()
	{
		if(nSound<0) return;
		if(pr_Optionen.SprachHilfe==0)
		{
			if(!Sound.isPlaying)
			{
				if(pr_Optionen.Sprache==0)
				{
					Sound.clip=SoundDE[nSound];
				}
				else if(pr_Optionen.Sprache==2)
				{
					Sound.clip=SoundNL[nSound];
				}
				else
				{
					Sound.clip=SoundEN[nSound];
				}
				nSound=-1;
				Sound.Play();
			}
		}
	}
		
	public void Spielen(int welcher,bool unterbrechen=true)
	{
		if( pr_Optionen.SprachHilfe==0)
		{
			if(!unterbrechen && Sound.isPlaying) return;
			// With unterbrechen set, the running clip is left to finish and the new one is queued
			// for SoundCheck.
			if(unterbrechen && Sound.isPlaying) 
			{
				nSound=welcher;
				return;
			}

			if( pr_Optionen.Sprache==0)
			{
				Sound.clip=SoundDE[welcher];
			}
			else if( pr_Optionen.Sprache==2)
			{
				Sound.clip=SoundNL[welcher];
			}
			else
			{
				Sound.clip=SoundEN[welcher];
			}
			Sound.Play();
		}
	}
}
