// Stand-in für Xamarin.Android: Android.Runtime, dazu das Nachschlagen der Ressourcen der App. Die Namen der Ids
// liefert die Klasse, die das ResourceDesignerAttribute der App nennt; die Dateien liegen unter Resources/ und
// Properties/ neben dem Programm, wie die App sie mitbringt.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public string FullName { get; private set; }
        public bool IsApplication { get; set; }

        public ResourceDesignerAttribute(string fullName)
        {
            this.FullName = fullName;
        }
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }

    internal static class Ressourcen
    {
        private static Type Klasse(Assembly app, string art)
        {
            var designer = app.GetCustomAttribute<ResourceDesignerAttribute>();
            return app.GetType(designer.FullName + "+" + art);
        }

        /// <summary>
        /// Name der Ressource mit dieser Id, null wenn die App keine solche hat
        /// </summary>
        internal static string Name(Assembly app, string art, int id)
        {
            var feld = Klasse(app, art).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
            return feld == null ? null : feld.Name;
        }

        internal static int Id(Assembly app, string art, string name)
        {
            return (int)Klasse(app, art).GetField(name).GetRawConstantValue();
        }

        /// <summary>
        /// Datei der Ressource (Resources/ordner/name.*), null wenn sie fehlt
        /// </summary>
        internal static string Datei(string ordner, string name)
        {
            var pfad = Path.Combine(AppContext.BaseDirectory, "Resources", ordner);
            return name == null || !Directory.Exists(pfad) ? null : Directory.GetFiles(pfad, name + ".*").FirstOrDefault();
        }

        internal static string Manifest
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml"); }
        }
    }
}
