/*
 * Holds one voice-radio message as three strings that the constructor sets once and never checks.
 * ToString labels the text, arrival point and watch station and joins them on one line, where a
 * null value prints as empty.
 */
namespace FunkCommon.Sprechfunk
{
	/// <summary>
	/// Meldungs-Objekt einer Sprechfunkmeldung: Text, wo eingetroffen, für welchen Wachplatz
	/// </summary>
	public class SprechfunkDaten
	{
		public SprechfunkDaten(string text, string eingetroffen, string wachplatz)
		{
			this.text = text;
			this.eingetroffen = eingetroffen;
			this.wachplatz = wachplatz;
		}

		public string Text { get { return text; } }
		private readonly string text;

		public string Eingetroffen { get { return eingetroffen; } }
		private readonly string eingetroffen;

		public string Wachplatz { get { return wachplatz; } }
		private readonly string wachplatz;

		public override string ToString() { return string.Format("Text: {0}; Eingetroffen: {1}; Wachplatz: {2}", Text, Eingetroffen, Wachplatz); }
	}
}
