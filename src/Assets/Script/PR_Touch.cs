/*
 * Classifies one press and release of mouse button 0 as a swipe code. Steuerung must be called
 * every frame: a press stores a start point, and a release stores an end point and returns
 * Stuerung_Art's code, which also sets Speed. Points come from the main camera's ray direction (x
 * and z scaled by 100), not from pixels.
 */
using UnityEngine;

public class PR_Touch 
{
	Vector2 First_Pos;
	Vector2 Last_Pos;
	bool On_Touch;
	
	public float Speed;
	
	public PR_Touch ()
	{
		On_Touch = false;
	}
	
	public int Steuerung()
	{
		 if (Input.GetMouseButtonDown(0) && !On_Touch)
		{				
			On_Touch = true;
			First_Pos = Touch_Position();
			return 0;
		}
		else if (Input.GetMouseButtonUp(0) && On_Touch)
		{
			On_Touch = false;
			Last_Pos = Touch_Position();
			 return Stuerung_Art() ;
		}
		return 0;
	}

	/// <summary>
	/// Movement of 5 or less on an axis counts as none. If x falls by 30 and y by 40, the code is 5
	/// and Speed is 50. If x falls by 30 with no y change, the code is 3 and Speed is 30.
	/// </summary>
	int Stuerung_Art()
	{
		int Art = 0;
		int Toleranz = 5 ;

		float Delta_X = 0;
		float Delta_Y = 0;
		
		float Dir_Change_X = 0;
		float Dir_Change_Y = 0;

		if (First_Pos.x == Last_Pos.x && First_Pos.y == Last_Pos.y)
			return 0;
		
		if (First_Pos.x < Last_Pos.x)
		{
			Delta_X = Last_Pos.x - First_Pos.x;
			if(Delta_X > Toleranz)
				Dir_Change_Y = -1;
			else
				Delta_X = 0;
		}
		else
		{
			Delta_X = First_Pos.x - Last_Pos.x;
			if(Delta_X > Toleranz)
				Dir_Change_Y = 1;
			else
				Delta_X = 0;
		}
		
		if (First_Pos.y < Last_Pos.y)
		{
			Delta_Y = Last_Pos.y - First_Pos.y;
			if(Delta_Y > Toleranz)
				Dir_Change_X = -1;
			else
				Delta_Y = 0;
		}
		else
		{
			Delta_Y = First_Pos.y - Last_Pos.y;
			if(Delta_Y > Toleranz)
				Dir_Change_X = 1;
			else
				Delta_Y = 0;
		}
		
		if ( Delta_X > Delta_Y)
		{
			if  (Delta_Y < Toleranz)
			{
				if (Dir_Change_Y > 0)
				{
					Art = 3;
					Speed = Delta_Y;
				}
				else 
				{
					Art = 4;
					Speed = Delta_Y;
				}
			}
		}
		else if ( Delta_X < Toleranz)
		{
			if (Dir_Change_X > 0)
			{
				Art = 1;
				Speed = Delta_Y;
			}
			else 
			{
				Art = 2;
				Speed = Delta_Y;
			}
		}
			 
		
		if (Delta_X > Toleranz && Delta_X > Toleranz)
		{
			if (Dir_Change_Y > 0 && Dir_Change_X > 0)
			{
				Art = 5;
			}
			if (Dir_Change_Y > 0 && Dir_Change_X < 0)
			{
				Art = 6;
			}
			if (Dir_Change_Y < 0 && Dir_Change_X > 0)
			{
				Art = 7;
			}
			if (Dir_Change_Y < 0 && Dir_Change_X < 0)
			{
				Art = 8;
			}
			Speed = (Mathf.Sqrt(Mathf.Pow(Delta_X, 2) + Mathf.Pow (Delta_Y, 2)));
		}
			
		return Art;
	}
	
	Vector2 Touch_Position ()
	{
		Ray ray =  Camera.main.ScreenPointToRay(Input.mousePosition);
	
		float Pos_X = ray.direction.x;
		float Pos_Y = ray.direction.z;
		
		return new Vector2(Pos_X * 100, Pos_Y * 100);
	}
}
