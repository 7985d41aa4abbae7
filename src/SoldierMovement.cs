/*
 * Walks this object along WayPoints with iTween, one leg at a time. Done, named as the tween's
 * completion callback, clears moving so that Update starts the next leg.
 */
using UnityEngine;

public class SoldierMovement : MonoBehaviour 
{
	public Transform[] WayPoints;
	int i;
	public bool moving;
	float speed = 3f;
	void Start () 
	{
		transform.position = WayPoints [0].position;
	}

	void Update () 
	{
		if(!moving)
		{
			if(i<WayPoints.Length-1)
			{
				i = i+1;
				moving = true;
				iTween.LookTo (gameObject, WayPoints [i].position, 1f);
				iTween.MoveTo (gameObject, iTween.Hash ( "position",WayPoints[i], "EaseType","linear", "speed",speed, "oncompletetarget", gameObject, "time", 0.3f, "oncomplete", "Done"));
				// i wraps to 0 once the last leg starts, so the next target is index 1.
				if (i >= WayPoints.Length -1)
				{
					i =0;
				}
				gameObject.GetComponent <Animation>().Play ("Run");
			}
		}
	}
	void Done()
	{
		moving = false;
	}
}
