// Stand-in for the Unity engine's built-in components and assets, which are the host's and not
// rebuilt here: cameras, colliders, text, textures, animation and sound, with only what the game
// calls. Each tells what it shows, and what a player would see or hear goes to the console.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public override string ToString ()
		{
			return enabled ? "" : "camera off";
		}
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;

		public override string ToString ()
		{
			return enabled ? "" : "collider off";
		}
	}

	public class TextMesh : Component
	{
		public string text = "";

		public override string ToString ()
		{
			return "text \"" + text + "\"";
		}
	}

	/// <summary>A blank placeholder for the art.</summary>
	public class Texture
	{
		public string name;
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();

		public override string ToString ()
		{
			return material.mainTexture == null ? "" : "texture " + material.mainTexture.name;
		}
	}

	/// <summary>A clip plays until another is played.</summary>
	public class Animation : Component
	{
		string mPlaying;

		public void Play (string animation)
		{
			if (mPlaying != animation)
				Console.WriteLine (gameObject.name + " plays " + animation);
			mPlaying = animation;
		}

		public bool IsPlaying (string name)
		{
			return mPlaying == name;
		}

		public override string ToString ()
		{
			return mPlaying == null ? "" : "playing " + mPlaying;
		}
	}

	/// <summary>A blank placeholder for a sound.</summary>
	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("music " + clip.name);
		}

		public void Stop ()
		{
			if (isPlaying)
				Console.WriteLine ("music stopped");
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("sound " + clip.name);
		}

		public override string ToString ()
		{
			return isPlaying ? "music " + clip.name : "";
		}
	}
}
