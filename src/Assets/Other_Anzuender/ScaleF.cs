/*
 * Plays a flare effect on five particle emitters. StarteBrant starts a scale value at 0. Update
 * raises it until it passes 150 and then lowers it back to 0. UpdateScale multiplies each
 * emitter's sizes, velocities and local scale by that value. Start must run first, because it
 * records the base values every scale is applied to.
 */
using UnityEngine;

public class ScaleF : MonoBehaviour {
	public float scale;
	private bool brennt;
	private int richtung;
	public float Brennzeit;
	public GameObject Feuer;
	/// <summary>
	/// All five entries must be assigned, because Start and UpdateScale index 0 to 4.
	/// </summary>
	public ParticleEmitter[] particleEmitters = new ParticleEmitter[5];
	private float[] minsize = new float[5];
	private float[] maxsize = new float[5];
	private Vector3[] worldvelocity = new Vector3[5];
	private Vector3[] localvelocity = new Vector3[5];
	private Vector3[] rndvelocity = new Vector3[5];
	private Vector3[] scaleBackUp = new Vector3[5];
	void Start () {
		Brennzeit = 0;
		minsize = new float[5];
		maxsize = new float[5];
		worldvelocity = new Vector3[5];
		localvelocity = new Vector3[5];
		rndvelocity = new Vector3[5];
		scaleBackUp = new Vector3[5];
		for(int i=0;i<5;i++)
				{
				minsize[i]=particleEmitters[i].minSize;
				maxsize[i]=particleEmitters[i].maxSize;			
				worldvelocity[i]=particleEmitters[i].worldVelocity;
				localvelocity[i]=particleEmitters[i].localVelocity;
				rndvelocity[i]=particleEmitters[i].rndVelocity;
				scaleBackUp[i]=particleEmitters[i].transform.localScale;}
	
	}
	/// <summary>
	/// A call while the effect is already burning is ignored, so the running cycle is not
	/// restarted.
	/// </summary>
	public void StarteBrant()
	{
		if (!brennt)
		{
			scale = 0;
			brennt = true;
			Brennzeit = 0;
		}
	}
	public void EndeBrant()
	{
		if (brennt)
		{
			brennt = false;
			Brennzeit = 0;
			scale = 0;
			richtung = 0;

			UpdateScale();
			Feuer.transform.position -= new Vector3(0,100,0);
		}
	}
	// Update is called once per frame 
	void Update () { 
		if (brennt)
		{
			Brennzeit += Time.deltaTime;
			if (richtung == 0)
			{
				// Frames of 0.01 s or longer add a flat 24. Shorter frames add 1500 per second, so
				// a 0.005 s frame adds 7.5. At 24 per step the value passes 150 on the seventh
				// step (168).
				if (Time.deltaTime >= 0.01f)
				{
					scale+= 24f;
				}
				else {scale += 1500f*Time.deltaTime;}
				UpdateScale();
		
				if (scale > 150)
				{
					richtung = 1;
				}
			
			}
		
			else if (richtung == 1)
			{
				if(Time.deltaTime >= 0.01f)
				{scale-= 24f;}
				else{scale -= 1500f*Time.deltaTime;}
				UpdateScale();
				// Clamps to 0 so the emitters end at zero size, then ends the cycle.
				if (scale <=0)
				{
					scale = 0;
					UpdateScale();
					richtung = 0;
					brennt = false;
				}
			}
		}
		else
		{
			Brennzeit = 0;
		}

	}
	void UpdateScale() // Die Particle Emitter werden nach dem errechnetem Scaling anghehoben.
	{
		for(int i=0;i<5;i++)
				{
				particleEmitters[i].minSize=minsize[i]*scale;
				particleEmitters[i].maxSize=maxsize[i]*scale;			
				particleEmitters[i].worldVelocity=worldvelocity[i]*scale;
				particleEmitters[i].localVelocity=localvelocity[i]*scale;
				particleEmitters[i].rndVelocity=rndvelocity[i]*scale;
				particleEmitters[i].transform.localScale=scaleBackUp[i]*scale;}
		
	}
}
