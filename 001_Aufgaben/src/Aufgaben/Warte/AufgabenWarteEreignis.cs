/*
 * Defines the kinds of wait event and an EventArgs that carries a list of wait records, each
 * pairing a kind with optional text, number and flag. Each constructor that takes arguments seeds
 * the list with one Item, and AddItem appends more, so one event can report several conditions in
 * insertion order. GetItems hands out the list itself to code in the same assembly. ToString
 * renders one line per record.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Aufgaben
{
	public enum AufgabenWarteEreignisTyp
	{
		KeinInhalt, WarteAufTasteX, WarteAufEingabeInZeileX, WarteAufMenüpunktX, WarteAufKanalX, WarteAufDisplaySeiteX, WarteAufIsBusy, WarteAufSoftKeyTasteX, WarteAufEntOderSoftKeyTasteX, WarteAufEineDerTastenXYZ, WarteAufChannelGroupX, WarteAufVolume
	}

	/// <summary>
	/// EventArgs-Objekt, um dem aufrufenden Programm den Grund des AufgabenWarteEreignisses (Timeout oder gefundene Displayseite etc.) und die relevanten Warteobjekte zurückzugeben.
	/// Kann aber auch verwendet werden, um bei der Testausgabe eine genaue und umfangreiche Anzeige zu bekommen.
	/// </summary>
	public class AufgabenWarteEreignisEventArgs : EventArgs
	{
		/// <summary>
		/// The reference is readonly but the contents are not; AddItem and holders of GetItems'
		/// result change what ToString prints.
		/// </summary>
		private readonly List<Item> items = new List<Item>();

		/// <summary>
		/// Leaves the list empty, so ToString returns an empty string.
		/// </summary>
		public AufgabenWarteEreignisEventArgs() {}
		public AufgabenWarteEreignisEventArgs(AufgabenWarteEreignisTyp typ) { items.Add(new Item(typ)); }
		public AufgabenWarteEreignisEventArgs(AufgabenWarteEreignisTyp typ, string wartedatenText) { items.Add(new Item(typ, wartedatenText)); }
		public AufgabenWarteEreignisEventArgs(AufgabenWarteEreignisTyp typ, int wartedatenZahl) { items.Add(new Item(typ, wartedatenZahl)); }
		public AufgabenWarteEreignisEventArgs(AufgabenWarteEreignisTyp typ, string wartedatenText, int wartedatenZahl) { items.Add(new Item(typ, wartedatenText, wartedatenZahl)); }
		public AufgabenWarteEreignisEventArgs(AufgabenWarteEreignisTyp typ, bool wartedatenBool) { items.Add(new Item(typ, wartedatenBool)); }
		public void AddItem(Item item) { items.Add(item); }

		internal IList<Item> GetItems() { return items; }

		public override string ToString()
		{
			StringBuilder erg = new StringBuilder("");
			foreach (var item in items)
			{
				// The break comes before each record, so the result starts with a newline and has
				// no trailing one.
				erg.AppendLine();
				erg.AppendFormat("Typ: {0}; Zahl: {1}; Text: {2}; Bool-Wert: {3}", item.Typ, item.WartedatenZahl, item.WartedatenText, item.WartedatenBool);
			}
			return erg.ToString();
		}

		public class Item
		{
			public string WartedatenText { get { return wartedatenText; } }
			/// <summary>
			/// Stays empty rather than null when no text is given, unless a constructor is passed
			/// null.
			/// </summary>
			private readonly string wartedatenText = string.Empty;
			public int WartedatenZahl { get { return wartedatenZahl; } }
			/// <summary>
			/// Unset number and flag read as 0 and false, indistinguishable from explicitly passed
			/// values.
			/// </summary>
			private readonly int wartedatenZahl;
			public bool WartedatenBool { get { return wartedatenBool; } }
			private readonly bool wartedatenBool;
			public AufgabenWarteEreignisTyp Typ { get { return typ; } }
			private readonly AufgabenWarteEreignisTyp typ;

			public Item(AufgabenWarteEreignisTyp typ) { this.typ = typ; }
			/// <summary>
			/// Every constructor chains back to this one, so the kind is always assigned.
			/// </summary>
			public Item(AufgabenWarteEreignisTyp typ, string wartedatenText) : this(typ) { this.wartedatenText = wartedatenText; }
			public Item(AufgabenWarteEreignisTyp typ, int wartedatenZahl) : this(typ) { this.wartedatenZahl = wartedatenZahl; }
			public Item(AufgabenWarteEreignisTyp typ, string wartedatenText, int wartedatenZahl) : this(typ, wartedatenText) { this.wartedatenZahl = wartedatenZahl; }
			public Item(AufgabenWarteEreignisTyp typ, bool wartedatenBool) : this(typ) { this.wartedatenBool = wartedatenBool; }
		}
	}
}
