namespace FunkCommon.Renbelix
{
	/// <summary>
	/// MMSI eines Verbrauchers als 9xxxxxxxx oder 00AABBCCD (AA=Landkennung, BBCCD Nummer des Verbrauchers)
	/// </summary>
	public class Mmsi
	{
		public Mmsi(string nummer)
		{
			this.nummer = nummer;
		}

		/// <summary>
		/// die 9 Ziffern der MMSI
		/// </summary>
		public string Nummer { get { return nummer; } }
		private readonly string nummer;

		public override string ToString() { return Nummer; }
	}
}
