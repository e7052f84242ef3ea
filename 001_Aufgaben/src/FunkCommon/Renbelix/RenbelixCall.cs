/*
 * Holds one RENBELIX call. The constructor stores type, sender MMSI and position into readonly
 * fields without checks, and ToString joins them on one line through the Mmsi and Position texts,
 * where a null part prints as empty.
 */
namespace FunkCommon.Renbelix
{
	/// <summary>
	/// RENBELIX-Call-Datenobjekt (Distress/AMVer): Art des Rufs, rufende MMSI und ihre Position
	/// </summary>
	public class RenbelixCall
	{
		public RenbelixCall(string art, Mmsi absender, Position position)
		{
			this.art = art;
			this.absender = absender;
			this.position = position;
		}

		public string Art { get { return art; } }
		private readonly string art;

		public Mmsi Absender { get { return absender; } }
		private readonly Mmsi absender;

		public Position Position { get { return position; } }
		private readonly Position position;

		public override string ToString() { return string.Format("Art: {0}; Absender: {1}; Position: {2}", Art, Absender, Position); }
	}
}
