// Stand-in for the Unity engine: sound, animation, cameras and renderers. Nothing is heard or
// drawn; their state is kept for the host to read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		float level = 1;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public float volume { get { return level; } set { level = value < 0 ? 0 : value > 1 ? 1 : value; } }

		/// <summary>
		/// Nothing ever clears isPlaying here, unlike Unity, where it turns false when a clip that
		/// does not loop has ended.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		// Recorded in Engine.Clips.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Clips.Add(clip); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	// Keeps its parameters; the state changes only when the host plays one, as the animation would.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		int state;

		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		/// <summary>
		/// A trigger stays true until it is set otherwise, unlike Unity, where a transition that
		/// uses it resets it.
		/// </summary>
		public void SetTrigger(string name) { bools[name] = true; }
		public float GetFloat(string name) { return floats.GetValueOrDefault(name); }
		public bool GetBool(string name) { return bools.GetValueOrDefault(name); }
		public int GetInteger(string name) { return ints.GetValueOrDefault(name); }

		public void Play(string stateName) { state = StringToHash(stateName); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { nameHash = state }; }

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.camera).FirstOrDefault(c => c && c.enabled); }
		}
	}

	public class Material
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.GetValueOrDefault(propertyName); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public string sortingLayerName = "Default";
	}

	public class ParticleSystem : Component
	{
	}
}
