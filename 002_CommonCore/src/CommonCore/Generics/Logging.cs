/*
 * Logging entry points that currently do nothing: IsActive always reads false and ignores writes,
 * so neither LogMessage overload reaches MsgBox, and the object overload would skip null before
 * converting with ToString.
 */
namespace CommonLib.Generics
{
	public class Logging
	{
		static Logging()
		{
		}

		public static bool IsActive { get { return false; } set { } }

		public static void LogMessage(object msg)
		{
			if (IsActive)
				if (msg != null) LogMessage(msg.ToString());
		}

		public static void LogMessage(string msg)
		{
			if (IsActive)
			{
				MsgBox(msg);
			}
		}

		static void MsgBox(string msg)
		{
		}

	}
}
