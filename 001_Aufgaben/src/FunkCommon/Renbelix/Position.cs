namespace FunkCommon.Renbelix
{
	/// <summary>
	/// Positionsdaten (Breite, Länge), wie sie gesendet oder empfangen werden
	/// </summary>
	public class Position
	{
		public Position(string breite, string laenge)
		{
			this.breite = breite;
			this.laenge = laenge;
		}

		public string Breite { get { return breite; } }
		private readonly string breite;

		public string Laenge { get { return laenge; } }
		private readonly string laenge;

		public override string ToString() { return string.Format("{0} {1}", Breite, Laenge); }
	}
}
