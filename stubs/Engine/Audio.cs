// Stands in for UnityEngine.AudioSource: audio is recorded, not played. Each play prints an
// "[audio]" line naming the clip; the source keeps its clip, volume, loop and playing state.
using EngineStandIn;

namespace UnityEngine
{
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			Player.Output("[audio] play " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : string.Empty) + " at volume " + volume);
		}

		public void Stop()
		{
			if (isPlaying) Player.Output("[audio] stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Player.Output("[audio] play once " + (clip == null ? "nothing" : clip.name) + " at volume " + volume);
		}
	}
}
