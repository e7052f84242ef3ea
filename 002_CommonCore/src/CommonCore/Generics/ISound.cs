/*
 * Contract for a platform sound that can play, optionally loop, pause, stop and set its volume.
 */
namespace CommonLib.Generics
{
	public interface ISound
	{
		void Play(bool loop = false);
		void Stop();
		void SetPaused(bool paused);
		bool Looping { get; set; }
		bool IsPlaying { get; }
		void PauseAll(bool paused);
		void SetVolume(int prozent);
	}
}
