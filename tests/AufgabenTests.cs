/*
 * Checks the ToString texts of the task event argument classes, using the Mmsi and Position
 * formats. The assembly attribute turns off parallel runs for the whole test assembly, so the
 * tests that share the console, the application and the sound factory run one after another.
 */
using Aufgaben;
using FunkCommon.Renbelix;
using FunkCommon.Sprechfunk;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SrcTutorApp.Tests
{
    public class AufgabenTests
    {
        [Fact]
        public void WarteEreignis_ListetJedesItemMitTypZahlTextUndBool()
        {
            // The text has one header line plus one line per item: the constructor's item and the
            // added one give 3 lines.
            var args = new AufgabenWarteEreignisEventArgs(AufgabenWarteEreignisTyp.WarteAufKanalX, "Kanal", 16);
            args.AddItem(new AufgabenWarteEreignisEventArgs.Item(AufgabenWarteEreignisTyp.WarteAufIsBusy, true));

            var zeilen = args.ToString().Split('\n');

            Assert.Equal(3, zeilen.Length);
            // Splitting at '\n' leaves a '\r' wherever lines end with "\r\n", so only the inner
            // line is trimmed.
            Assert.Equal("Typ: WarteAufKanalX; Zahl: 16; Text: Kanal; Bool-Wert: False", zeilen[1].TrimEnd('\r'));
            // An item built from a bool alone shows 0 and an empty text.
            Assert.Equal("Typ: WarteAufIsBusy; Zahl: 0; Text: ; Bool-Wert: True", zeilen[2]);
        }

        [Fact]
        public void Ereignis_BehaeltTypUndNenntSeineDaten()
        {
            var mmsi = new Mmsi("211234560");
            var position = new Position("53°32'N", "009°59'E");

            // Each constructor overload sets the type. A RenbelixCall alone gives RufSenden, and
            // the text lists the call's kind, its sender MMSI and its position.
            var eigene = new AufgabenEreignisEventArgs(AufgabenEreignisEventArgs.AufgabenEreignisInfoTyp.EigeneMMSIAngezeigt, position);
            Assert.Equal(AufgabenEreignisEventArgs.AufgabenEreignisInfoTyp.EigeneMMSIAngezeigt, eigene.Typ);
            Assert.Contains("Position: 53°32'N 009°59'E", eigene.ToString());

            var adresse = new AufgabenEreignisEventArgs(AufgabenEreignisEventArgs.AufgabenEreignisInfoTyp.AddIndividualMMSI, "Anna", mmsi);
            Assert.StartsWith("Typ: AddIndividualMMSI; AddressMMSI: 211234560; AddressName: Anna;", adresse.ToString());

            var ruf = new AufgabenEreignisEventArgs(new RenbelixCall("Distress", mmsi, position));
            Assert.Equal(AufgabenEreignisEventArgs.AufgabenEreignisInfoTyp.RufSenden, ruf.Typ);
            Assert.Contains("Ruf: Art: Distress; Absender: 211234560; Position: 53°32'N 009°59'E", ruf.ToString());

            var meldung = new AufgabenEreignisEventArgs(new SprechfunkDaten("Mayday", "Kanal 16", "Wachplatz 1"));
            Assert.Contains("Meldung: Text: Mayday; Eingetroffen: Kanal 16; Wachplatz: Wachplatz 1", meldung.ToString());

            // The bool overload appends IsErfolg at the end of the text.
            var erfolg = new AufgabenEreignisEventArgs(AufgabenEreignisEventArgs.AufgabenEreignisInfoTyp.RufSenden, true);
            Assert.EndsWith("IsErfolg: True", erfolg.ToString());
        }
    }
}
