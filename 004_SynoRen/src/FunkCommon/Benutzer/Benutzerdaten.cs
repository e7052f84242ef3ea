using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using FunkCommon.Bewertung;
using CocosSharp;
using M423.Logic;
using CommonLib.Generics;
using CommonLib.Shared;

namespace FunkCommon.Benutzer
{
    /// <summary>
    /// Only dictDaten is written to the file; dictEvaluierung carries no DataMember and starts
    /// empty after loading.
    /// </summary>
    [DataContract()]
    [KnownType("GetKnownTypes")]
    public class Benutzerdaten : IBenutzerdaten
    {
        /// <summary>
        /// Types that may sit as object values in dictDaten; any other value type makes
        /// serialization fail.
        /// </summary>
        public static Type[] GetKnownTypes()
        {
            List<Type> types = new List<Type>();
            types.Add(typeof(CCPoint));
            types.AddRange(M423Settings.GetSettingsTypes());
            return types.ToArray();
        }

        [DataMember()]
        private Dictionary<string, object> dictDaten;

        /// <summary>
        /// Bewertung des Benutzers für die einzenen Ausbildungsdinge.
        /// Diese müssen nicht gespeichert werden, weil die entsprechenden Klassen ihre eigene
        /// gespeicherter Wertung haben.
        /// Diese Klassen melden dann nach jeder Veränderung über Evaluierung refreshEvaluierung.
        /// </summary>
        [XmlIgnore()]
        private Dictionary<string, eBewertung> dictEvaluierung;

        private static FileInfo dataFileInfo
        {
            get
            {
                string fnam = Path.Combine(Environment.GetFolderPath(
                             Environment.SpecialFolder.ApplicationData), "SRC_tutorapp3_data.xml");
                return new FileInfo(fnam);
            }
        }

        private Benutzerdaten()
        {
            this.dictDaten = new Dictionary<string, object>();
            this.dictEvaluierung = new Dictionary<string, eBewertung>();
        }

        /// <summary>
        /// nach dem Laden aus der Datei die nicht gespeicherten Wertungen anlegen
        /// </summary>
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext context)
        {
            // DataContractSerializer does not run the constructor, so the unserialized dictionary
            // is created here.
            if (this.dictEvaluierung == null)
                this.dictEvaluierung = new Dictionary<string, eBewertung>();
        }

        /// <summary>
        /// Die Benutzerdaten werden von der Datei geladen
        /// </summary>
        /// <returns>Benutzerdaten</returns>
        public static Benutzerdaten Lade()
        {
            // A missing file gives empty data; an unreadable file is deleted and empty data
            // returned.
            FileInfo fi = dataFileInfo;

            try
            {
                if (fi.Exists)
                {
                    using (var file = fi.OpenRead())
                    {
                        DataContractSerializer dcs = new DataContractSerializer(typeof(Benutzerdaten));
                        return dcs.ReadObject(file) as Benutzerdaten;
                    }
                }
            }
            catch (Exception)
            {
                // bei Ladefehler die Datei löschen, neue wird geschrieben.
                try
                {
                    if (fi.Exists) fi.Delete();
                }
                catch
                { }
            }
            return new Benutzerdaten();
        }
        /// <summary>
        /// Die Benutzerdaten werden in der Datei gespeichert
        /// </summary>
        /// <returns>erfolgreich?</returns>
        public bool Speichern()
        {
            try
            {
                FileInfo fi = dataFileInfo;
                if (!fi.Directory.Exists)
                    fi.Directory.Create();

                // FileMode.Create replaces any existing file; any failure returns false.
                using (FileStream fileWriter = fi.Open(FileMode.Create))
                {
                    using (XmlTextWriter xw = new XmlTextWriter(fileWriter, Encoding.UTF8))
                    {
                        DataContractSerializer dcs = new DataContractSerializer(typeof(Benutzerdaten));
                        dcs.WriteObject(xw, this);
                        xw.Flush();
                    }
                }
                return true;
            }
            catch (Exception )
            {
            }
            return false;
        }

        /// <summary>
        /// liefert die Benutzerdaten zu einem keyName, wenn nicht vorhanden den übergebenen Default-Parameter
        /// </summary>
        /// <typeparam name="T">gewünschten Rückgabetyp</typeparam>
        /// <param name="keyName">Schlüsselname auf die gesuchten Eigenschaft</param>
        /// <param name="defaultWert">wird der keyName nicht gefunden, wird dieser Wert verwendet</param>
        /// <returns>gefundene Daten oder der Default-Parameter</returns>
        /// <remarks>
        /// wird der Defaultwert zurückgegeben, wird dieser auch in die dictinary übernommen.
        /// </remarks>
        public T GetDaten<T>(string keyName, T defaultWert)
        {
            T value = defaultWert;
            object daten = dictDaten.ContainsKey(keyName) ? dictDaten[keyName] : null;
            bool errCast = false;

            try
            {
                // The cast fails unless the stored object is T or unboxes to exactly T, e.g. an
                // int stored and read as long.
                if (daten != null) value = (T)daten;
            }
            catch (Exception)
            {
                errCast = true;
            }
            // A missing key, a stored null or a failed cast all write defaultWert into dictDaten,
            // replacing the old entry; it reaches the file only on Speichern.
            if (daten == null || errCast)
            {
                value = defaultWert;
                SaveDaten(keyName, value);
            }
            return value;
        }
        /// <summary>
        /// liefert die Daten zu einem keyName, wenn nicht vorhanden den übergebenen Default-Wert
        /// </summary>
        /// <typeparam name="T">gewünschten Rückgabetyp</typeparam>
        /// <param name="keyName">Schlüsselname auf die gesuchten Eigenschaft</param>
        /// <returns>gefundene Eigenschaft sonst null/bzw. Default</returns>
        public T GetDaten<T>(string keyName)
        {
            // Stores default(T) for a missing key, e.g. null for reference types.
            return this.GetDaten<T>(keyName, default(T));
        }
        /// <summary>
        /// speichert einen Benutzerdatenwert
        /// </summary>
        /// <param name="keyName">key unter dem gespeichert wird</param>
        /// <param name="daten">zu speicherndes Datum</param>
        public void SaveDaten(string keyName, object daten)
        {
            // Replaces an existing entry instead of throwing on a duplicate key.
            if (dictDaten.ContainsKey(keyName)) dictDaten.Remove(keyName);
            dictDaten.Add(keyName, daten);
        }

        public eBewertung GetBewertung(string keyName)
        {
            // A missing key gives default(eBewertung) without storing it.
            object v = dictEvaluierung.ContainsKey(keyName) ? dictEvaluierung[keyName] : null;
            eBewertung eBewertung;
            try
            {
                eBewertung = v != null ? (eBewertung)v : default(eBewertung);
            }
            catch (Exception)
            {
                eBewertung = default(eBewertung);
            }
            return eBewertung;
        }

        public void SaveBewertung(string keyName, eBewertung wertung)
        {
            if (dictEvaluierung.ContainsKey(keyName)) dictEvaluierung.Remove(keyName);
            dictEvaluierung.Add(keyName, wertung);
        }

        /// <summary>
        /// löscht die Wertungsdaten für alle Sprüche und Beübungen
        /// </summary>
        public void ClearBewertung()
        {
            // Affects memory only; ratings are never written to the file.
            this.dictEvaluierung.Clear();
        }
    }
}
