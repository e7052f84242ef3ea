namespace CommonLib.Shared
{
	/// <summary>
	/// gespeicherte Daten des Benutzers
	/// </summary>
	public interface IBenutzerdaten
	{
		/// <summary>
		/// liefert die Benutzerdaten zu einem keyName, wenn nicht vorhanden den übergebenen Default-Parameter
		/// </summary>
		T GetDaten<T>(string keyName, T defaultWert);
	}
}
