// Android's part for the SRC-Tutor App, and no more: starts MainActivity through the stand-in, feeds touches and
// time to the running scene, draws a frame and prints what a user would see and hear.
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using CocosSharp;
using CommonLib;
using M423;
using SrcTutorApp.AndroidApp;

var android = new Instrumentation();
var activity = new MainActivity();
// The lines that follow expect create and resume to have set up the shared application window with
// a running scene.
android.CallActivityOnCreate(activity, null);
android.CallActivityOnResume(activity);

var fenster = CCApplication.SharedApplication.MainWindow;
// The cast relies on the M423 device being the running scene's first child.
var geraet = (M423Geraet)fenster.RunningScene.Children[0];

CCPoint Mitte(CCNode node)
{
    var box = node.BoundingBoxTransformedToWorld;
    // The centre is the world box origin plus half the size on each axis; for example, a box at
    // (40,390) sized 80 by 60 gives (80,420).
    return new CCPoint(box.Origin.X + box.Size.Width / 2, box.Origin.Y + box.Size.Height / 2);
}

void Tippe(string was, CCNode taste)
{
    Console.WriteLine("> " + was);
    fenster.SendTouchBegan(Mitte(taste));
    // Advances simulated time by 0.1 s between touch down and touch up, so scheduled callbacks run
    // as they would during a short press.
    fenster.Tick(0.1f);
    fenster.SendTouchEnded(Mitte(taste));
}

void ZeigeDisplay()
{
    fenster.DrawFrame();
    var bild = CCDrawingPrimitives.LastFrame;
    if (bild.Count == 0)
    {
        Console.WriteLine("(display dark)");
        return;
    }
    // The first rectangle is taken as the display background and the rest as lit pixels, so this
    // code depends on that drawing order.
    var hintergrund = bild[0];
    var pixel = bild.Skip(1).ToList();
    float groesse = pixel[0].Destination.X - pixel[0].Origin.X;
    var xs = pixel.Select(p => p.Origin.X).Distinct().OrderBy(x => x).ToList();
    // The pixel pitch is the smallest gap between distinct x positions; for example, x values 10,
    // 14 and 22 give gaps of 4 and 8, so the pitch is 4.
    float schritt = xs.Zip(xs.Skip(1), (a, b) => b - a).Min();
    int spalten = (int)((hintergrund.Destination.X - hintergrund.Origin.X) / schritt);
    int zeilen = (int)((hintergrund.Destination.Y - hintergrund.Origin.Y) / schritt);
    var grid = Enumerable.Range(0, zeilen).Select(_ => new StringBuilder(new string('.', spalten))).ToArray();
    foreach (var p in pixel)
    {
        int spalte = (int)Math.Round((p.Origin.X - hintergrund.Origin.X) / schritt);
        // Rows are counted downward from the background's top edge because y grows upward: a pixel
        // with Origin.Y equal to the top minus its size lands in row 0.
        int zeile = (int)Math.Round((hintergrund.Destination.Y - groesse - p.Origin.Y) / schritt);
        grid[zeile][spalte] = '#';
    }
    foreach (var zeile in grid)
        Console.WriteLine(zeile);
}

ZeigeDisplay();
Tippe("press power", geraet.PowerTaste);
ZeigeDisplay();

Console.WriteLine("> turn the channel knob");
var knopf = Mitte(geraet.KanalKnopf);
// The drag starts 60 units right of the knob centre and moves along a circle in 10-degree steps up
// to 100 degrees.
fenster.SendTouchBegan(new CCPoint(knopf.X + 60, knopf.Y));
for (int grad = 10; grad <= 100; grad += 10)
{
    // Waits 70 ms of real time between moves; the simulated clock is not advanced during the drag.
    Thread.Sleep(70);
    fenster.SendTouchMoved(new CCPoint(knopf.X + 60 * (float)Math.Cos(grad * Math.PI / 180), knopf.Y + 60 * (float)Math.Sin(grad * Math.PI / 180)));
}
fenster.SendTouchEnded(new CCPoint(knopf.X, knopf.Y + 60));
ZeigeDisplay();

Tippe("press the light key", geraet.LichtTaste);
Console.WriteLine("display colour: " + geraet.Display.Color.R + "," + geraet.Display.Color.G + "," + geraet.Display.Color.B);

Console.WriteLine("> open the distress cover and hold the key for 3 seconds");
var deckel = Mitte(geraet.DistressTaste);
fenster.SendTouchBegan(deckel);
// A 40-unit upward drag on the cover is the gesture used to open it.
fenster.SendTouchMoved(new CCPoint(deckel.X, deckel.Y + 40));
fenster.SendTouchEnded(new CCPoint(deckel.X, deckel.Y + 40));
// Half a second of simulated time lets scheduled callbacks run before IsOpen is read.
fenster.Tick(0.5f);
Console.WriteLine("cover open: " + geraet.DistressTaste.IsOpen);
var distressTaste = Mitte(geraet.DistressTaste.Children.OfType<MisaTor.FunkLightButton>().Single());
fenster.SendTouchBegan(distressTaste);
// The key stays held for three simulated seconds, the hold length at which the device plays the
// distress sound.
fenster.Tick(3f);
fenster.SendTouchEnded(distressTaste);
fenster.Tick(1f);
Console.WriteLine("cover open: " + geraet.DistressTaste.IsOpen);

Console.WriteLine("> leave the app");
// Pause and then stop, in that order, as the activity goes through them when the user leaves the
// app.
android.CallActivityOnPause(activity);
android.CallActivityOnStop(activity);
OsInteropSet.ExitApp();
