/*
 * Starts the app with a single scene that holds one M423 device, built from the user data passed
 * in. All sounds are paused while the app is in the background and resumed when it returns to the
 * foreground.
 */
using CocosSharp;
using CommonLib.Generics;
using CommonLib.Shared;
using M423;

namespace SrcTutorApp.Main
{
    /// <summary>
    /// startet das Spiel: eine Szene mit dem M423
    /// </summary>
    public class SrcTutorAppDelegate : CCApplicationDelegate
    {
        /// <summary>
        /// Tutorial-Ausgabe: die Vollversion wird hier nicht freigeschaltet
        /// </summary>
        public static bool IsFullVersion { get { return false; } }

        private readonly IBenutzerdaten benutzerdaten;

        public SrcTutorAppDelegate(IBenutzerdaten benutzerdaten)
        {
            this.benutzerdaten = benutzerdaten;
        }

        public override void ApplicationDidFinishLaunching(CCApplication application, CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            // The device is the scene's only child, so it sits at index 0, where the host program
            // looks for it.
            scene.AddChild(new M423Geraet(this.benutzerdaten));
            mainWindow.RunWithScene(scene);
        }

        public override void ApplicationDidEnterBackground(CCApplication application)
        {
            MySound.SetPausedAll(true);
        }

        public override void ApplicationWillEnterForeground(CCApplication application)
        {
            MySound.SetPausedAll(false);
        }
    }
}
