using System;
using FunkCommon.Renbelix;
using FunkCommon.Sprechfunk;

namespace Aufgaben
{
	/// <summary>
	/// EventArgs-Objekt, um AufgabenEreignisse für Losung etc. zu verarbeiten
	/// </summary>
	public class AufgabenEreignisEventArgs : EventArgs
	{
		/// <summary>
		/// AufgabenEreignisInfoTyp um auszudrücken, ob AufgabenEreignisInfoTyp eine neue Adresse aus der Übersicht gewählt wurde, die eigene MMSI angezeigt wurde oder der Anrufkanal
		/// </summary>
		public enum AufgabenEreignisInfoTyp
		{
			KeinInhalt,
			AddIndividualMMSI,
			AddGroupMMSI,
			EigeneMMSIAngezeigt,
			PositionGespeichert,
			RufSenden,
			SprechfunkMeldung,
			EmpfangeRENBELIXRuf,
		}
		/// <summary>
		/// Konstruktor für einfache Daten (Adresse (NUR Text) neu in Adreseingabeanzeige, Eigene MMSI wurde angezeigt, keine Position angekommen)
		/// </summary>
		/// <param name="typ">AufgabenEreignisInfoTyp (AddIndividualMMSI, AddGroupMMSI, EigeneMMSIAngezeigt, PositionGespeichert)</param>
		public AufgabenEreignisEventArgs(AufgabenEreignisInfoTyp typ)
		{
			this.typ = typ;
		}
		/// <summary>
		/// Konstruktor für Adressse mit Namen, MMSI (für AddIndividualMMSI/AddGroupMMSI, NICHT benutzt, wenn NUR Text (ohne MMSI) als Adresse hinzugefügt wird)
		/// </summary>
		/// <param name="typ">AufgabenEreignisInfoTyp (AddIndividualMMSI, AddGroupMMSI, EigeneMMSIAngezeigt, PositionGespeichert)</param>
		/// <param name="addressName">Name des Verbrauchers</param>
		/// <param name="addressMMSI">MMSI des Verbrauchers als 9xxxxxxxx oder 00AABBCCD (AA=Landkennung, BBCCD Nummer des Verbrauchers)</param>
		public AufgabenEreignisEventArgs(AufgabenEreignisInfoTyp typ, string addressName, Mmsi addressMMSI)
		{
			this.typ = typ;
			this.addressName = addressName;
			this.addressMmsi = addressMMSI;
		}
		/// <summary>
		/// Konstruktor für Distress-Ruf
		/// </summary>
		public AufgabenEreignisEventArgs(RenbelixCall ruf)
		{
			this.typ = AufgabenEreignisInfoTyp.RufSenden;
			this.ruf = ruf;
		}
		/// <summary>
		/// Konstruktor für Aufgaben Sende/Empfangsposition_X, wenn eine Position empfangen wurde oder für Eigene MMSI
		/// (typ muss bei Empfangsposition PositionGespeichert sein! (wird aber nicht geprüft!)
		/// </summary>
		/// <param name="typ">AufgabenEreignisInfoTyp (EigeneMMSIAngezeigt, PositionGespeichert)</param>
		/// <param name="position">Positionsdaten ODER NULL für Eigene MMSI (Wenn angekommen oder sonstwie von der Aufgabe angezeigt)</param>
		public AufgabenEreignisEventArgs(AufgabenEreignisInfoTyp typ, FunkCommon.Renbelix.Position position)
		{
			this.typ = typ;
			this.position = position;
		}
		/// <summary>
		/// Konstruktor für Aufgaben Ruf (Anlage/Annahme/Weiterleiten), wenn von der Aufgabe mitgeteilt wird, ob der Ruf verwendet werden konnte, oder nicht.
		/// </summary>
		/// <param name="typ">AufgabenEreignisInfoTyp</param>
		/// <param name="isErfolg">Ja/Nein, ob Initiate für den gewünschten Verbraucher erfolgreich war</param>
		public AufgabenEreignisEventArgs(AufgabenEreignisInfoTyp typ, bool isErfolg)
		{
			this.isErfolg = isErfolg;
			this.typ = typ;
		}
		/// <summary>
		/// Konstruktor für Sprechfunk-Meldungen (Beim Senden eine Sprechfunkmeldung für den eigenen Wachplatz, beim Empfangen, wenn für den Wachplatz eine Meldung angekommen ist oder bei Welcher-wind-über-policy auch wenn jemand anders eine Meldung bekommen hat.
		/// </summary>
		public AufgabenEreignisEventArgs(SprechfunkDaten meldung)
		{
			this.typ = AufgabenEreignisInfoTyp.SprechfunkMeldung;
			this.meldung = meldung;
		}

		/// <summary>
		/// AufgabenEreignisInfoTyp des Events (AddIndividualMMSI/AddGroupMMSI/EigeneMMSIAngezeigt/PositionGespeichert/RufSenden/SprechfunkMeldung/EmpfangeRENBELIXRuf)
		/// </summary>
		public AufgabenEreignisInfoTyp Typ { get { return typ; } }
		private readonly AufgabenEreignisInfoTyp typ;

		/// <summary>
		/// Name der Adresse (mit MMSI) oder einfach als Text eingegeben
		/// </summary>
		public string AddressName { get { return addressName; } }
		private readonly string addressName;

		/// <summary>
		/// MMSI der gerade ausgewählten Adresse, wenn über den Adressenauswahlfilter geholt. NULL wenn als einfacher Text eingegeben
		/// </summary>
		public Mmsi AddressMMSI { get { return addressMmsi; } }
		private readonly Mmsi addressMmsi;

		/// <summary>
		/// Übergebene Position (Aufgaben Sende/Empfangsposition_X)
		/// </summary>
		public FunkCommon.Renbelix.Position Position { get { return position; } }
		private readonly FunkCommon.Renbelix.Position position;

		/// <summary>
		/// RENBELIX-Call-Datenobjekt, wenn mit Aufgaben gerufen wird (Distress/AMVer)
		/// </summary>
		public RenbelixCall Ruf { get { return ruf; } }
		private readonly RenbelixCall ruf;

		/// <summary>
		/// Meldungs-Objekt (Text, wo eingetroffen, für welchen Wachplatz), wenn Sprechfunkmeldungen gesendet oder empfangen wurden
		/// </summary>
		public SprechfunkDaten Meldung { get { return meldung; } }
		private readonly SprechfunkDaten meldung;

		public bool IsErfolg { get { return isErfolg; } }
		private readonly bool isErfolg;

		public override string ToString() { return string.Format("Typ: {0}; AddressMMSI: {1}; AddressName: {2}; Meldung: {3}; Ruf: {4}; Position: {5}; IsErfolg: {6}", Typ, AddressMMSI, AddressName, Meldung, Ruf, Position, IsErfolg); }
	}
}
