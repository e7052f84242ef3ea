using System;
using System.Runtime.Serialization;

namespace M423.Logic
{
    /// <summary>
    /// Einstellungen des M423 (Kanal, Licht), die mit den Benutzerdaten gespeichert werden
    /// </summary>
    [DataContract()]
    public class M423Settings
    {
        [DataMember()]
        public int Kanal { get; set; }

        [DataMember()]
        public int Licht { get; set; }

        /// <summary>
        /// die Typen der Einstellungen, die Benutzerdaten kennen muss
        /// </summary>
        public static Type[] GetSettingsTypes()
        {
            return new Type[] { typeof(M423Settings) };
        }
    }
}
