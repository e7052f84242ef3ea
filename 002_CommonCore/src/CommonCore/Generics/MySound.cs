using System;

namespace CommonLib.Generics
{
	public class MySound : ISound
	{
		static bool Enabled1;
		public static bool Enabled { get { return Enabled1; } set { Enabled1 = value; } }
		static MySound()
		{
			Enabled = true;
		}

		ISound sx;
		public MySound(string resname)
		{
			sx = OsInterop.GetOsSound(resname);
		}

		static DateTime pre = new DateTime();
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
			sx.PauseAll(paused);
		}

		public void Play(bool loop = false)
		{
			if (Enabled) sx.Play(loop);
		}

		public void Stop()
		{
			sx.Stop();
		}

		public void SetPaused(bool paused)
		{
			sx.SetPaused(paused);
		}

		public bool Looping
		{
			get
			{
				return sx.Looping;
			}
			set
			{
				sx.Looping = value;
			}
		}

		public bool IsPlaying
		{
			get { return sx.IsPlaying; }
		}

		public void SetVolume(int prozent)
		{
			sx.SetVolume(prozent);
		}
	}
}
