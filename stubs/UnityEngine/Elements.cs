// Stand-in for the Unity engine (GUI elements, audio, animation): a plain replacement that lets the
// scripts run. Sound and animation only keep time; nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class Font : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	/// <summary>
	/// Plays for the clip's length in game time; Pause stops it.
	/// </summary>
	public class AudioSource : Behaviour
	{
		float mStart;
		bool mPlaying;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;

		public void Play()
		{
			mPlaying = clip != null;
			mStart = EngineHost.GameTime;
		}

		public void Pause()
		{
			mPlaying = false;
		}

		public bool isPlaying
		{
			get { return mPlaying && EngineHost.GameTime - mStart < clip.length; }
		}
	}

	public class AnimationState
	{
		internal float Start;
		internal bool Playing;

		public float length { get; internal set; }
	}

	/// <summary>
	/// Each state is given a length by the host; a played state runs for that long in game time.
	/// </summary>
	public class Animation : Behaviour
	{
		internal readonly Dictionary<string, AnimationState> States = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				States.TryGetValue(name, out state);
				return state;
			}
		}

		public void Play(string animation)
		{
			AnimationState state = this[animation];
			if (state != null)
			{
				state.Playing = true;
				state.Start = EngineHost.GameTime;
			}
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				state.Playing = false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.Playing && EngineHost.GameTime - state.Start < state.length;
		}
	}
}
