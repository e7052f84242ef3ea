/*
 * Wraps a platform sound made by the factory registered with OsInterop and forwards each ISound
 * member to it. The static Enabled flag, true from the static constructor, gates only Play and
 * PlaySound; stopping, pausing and volume still pass through. Static PlaySound asks the factory
 * for a fresh sound on every call, and shares one last-play time across all callers for
 * throttling.
 */
using System;

namespace CommonLib.Generics
{
	public class MySound : ISound
	{
		static bool enabled;
		public static bool Enabled { get { return enabled; } set { enabled = value; } }
		static MySound()
		{
			Enabled = true;
		}

		ISound sound;
		public MySound(string resname)
		{
			sound = OsInterop.GetOsSound(resname);
		}

		static DateTime pre = new DateTime();
		/// <summary>
		/// With timed &gt; 0, calls within timed milliseconds of the last actual play are dropped.
		/// For example, timed = 500 and a play 300 ms ago returns early. pre starts at the DateTime
		/// default, so the first call always passes, and it moves forward only when a sound really
		/// plays.
		/// </summary>
		public static void PlaySound(string name, int timed = 0)
		{
			if (timed > 0)
			{
				if ((DateTime.UtcNow - pre) < TimeSpan.FromMilliseconds(timed)) return;
			}
			if (Enabled)
			{
				OsInterop.GetOsSound(name).Play();
				pre = DateTime.UtcNow;
			}
		}

		public static void SetPausedAll(bool paused)
		{
			ISound snd = OsInterop.GetOsSound("");
			if (snd != null) { snd.PauseAll(paused); }
		}

		public void PauseAll(bool paused)
		{
			sound.PauseAll(paused);
		}

		public void Play(bool loop = false)
		{
			if (Enabled) sound.Play(loop);
		}

		public void Stop()
		{
			sound.Stop();
		}

		public void SetPaused(bool paused)
		{
			sound.SetPaused(paused);
		}

		public bool Looping
		{
			get
			{
				return sound.Looping;
			}
			set
			{
				sound.Looping = value;
			}
		}

		public bool IsPlaying
		{
			get { return sound.IsPlaying; }
		}

		public void SetVolume(int prozent)
		{
			sound.SetVolume(prozent);
		}
	}
}
