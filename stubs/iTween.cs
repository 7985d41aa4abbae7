// Stand-in for the iTween tweening library, which no package registry serves: a small working
// replacement with only the members that SoldierMovement calls. Each tween is a component on the
// object that the engine updates every frame until it is done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable mArgs;
	Vector3 mLookPoint, mLookFrom;
	float mLookTime, mElapsed, mSpeed;

	/// <summary>Key, value, key, value… as a Hashtable.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>
	/// Moves target in a straight line to "position" (a Transform or a Vector3) at "speed" units a
	/// second, or over "time" seconds where no speed is given, then sends "oncomplete" to
	/// "oncompletetarget".
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		target.AddComponent<iTween> ().mArgs = args;
	}

	/// <summary>Turns target to face point within time seconds.</summary>
	public static void LookTo (GameObject target, Vector3 point, float time)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.mLookPoint = point;
		tween.mLookTime = time;
		tween.mLookFrom = target.transform.forward;
	}

	void Update ()
	{
		mElapsed += Time.deltaTime;
		if (mArgs == null)
		{
			float part = Math.Min (1, mElapsed / mLookTime);
			transform.forward = (mLookFrom + ((mLookPoint - transform.position).normalized - mLookFrom) * part).normalized;
			if (part >= 1)
				Destroy (this);
			return;
		}
		Transform goal = mArgs ["position"] as Transform;
		Vector3 way = (goal != null ? goal.position : (Vector3)mArgs ["position"]) - transform.position;
		if (mSpeed == 0)
			mSpeed = mArgs.ContainsKey ("speed") ? Convert.ToSingle (mArgs ["speed"]) : way.magnitude / Convert.ToSingle (mArgs ["time"]);
		if (way.magnitude > mSpeed * Time.deltaTime)
		{
			transform.position = transform.position + way.normalized * (mSpeed * Time.deltaTime);
			return;
		}
		transform.position = transform.position + way;
		Destroy (this);
		((GameObject)mArgs ["oncompletetarget"]).SendMessage ((string)mArgs ["oncomplete"]);
	}
}
