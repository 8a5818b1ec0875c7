using System.IO;
using DalbeRen.Data;
using Xunit;

namespace JallaRia.Tests.DalbeRen
{
    public class ImportExportTests
    {
        static string Exported(JallaRia_MicSettings mic)
        {
            string path = Path.Combine(StandIn.TempDir, "exported.xml");
            AppShared.Settings = new JallaRia_Settings { MicSettings = mic };
            // Settings is global, so it is set just before exporting and reset straight after.
            Assert.True(AppShared.ExportMicSettings(path));
            AppShared.Settings = new JallaRia_Settings();
            return path;
        }

        [Fact]
        public void ImportSendsTheExportedLimitsAndModesToTheMicroscope()
        {
            StandIn.Connect(StandIn.All);
            StandIn.MoveStage(0, 0, 0);
            JallaRia_MicSettings mic = new JallaRia_MicSettings();
            JallaRia_MicDirectSettings limits = mic.MicDirectSettings;
            limits.UpperLeft_X = -200000;
            limits.UpperLeft_Y = -100000;
            limits.LowerRight_X = 300000;
            limits.LowerRight_Y = 250000;
            limits.Upper_Z = 100000;
            limits.Mode.ModeList[7] = new ModeParts { Name = "DAPI", FilterTurret = 1, ZoomPort_UI = 1.5 };
            string path = Exported(mic);

            using (Modal modal = new Modal())
            {
                Assert.True(AppShared.ImportMicSettings(path));
                // A clean import shows no message boxes.
                Assert.Empty(modal.Seen);
                AppShared.Settings = new JallaRia_Settings();
                Assert.True(AppShared.ReceiveData(null));
            }
            JallaRia_MicDirectSettings read = AppShared.Settings.MicSettings.MicDirectSettings;
            Assert.Equal(new[] { -200000, -100000, 300000, 250000, 100000 }, new[] { read.UpperLeft_X, read.UpperLeft_Y, read.LowerRight_X, read.LowerRight_Y, read.Upper_Z });
            Assert.Equal("DAPI", read.Mode.ModeList[7].Name);
            Assert.Equal(1, read.Mode.ModeList[7].FilterTurret);
            Assert.Equal(1.5, read.Mode.ModeList[7].ZoomPort_UI);
        }

        [Fact]
        public void ImportSaysWhenALimitIsOutOfRangeOrRefused()
        {
            StandIn.Connect(StandIn.All);
            // Z at 150000 lies above the 100000 upper Z limit being imported, which is what brings
            // up the software-limit message.
            StandIn.MoveStage(0, 0, 150000);
            JallaRia_MicSettings mic = new JallaRia_MicSettings();
            mic.MicDirectSettings.UpperLeft_X = -5000;
            mic.MicDirectSettings.UpperLeft_Y = -270000;
            mic.MicDirectSettings.LowerRight_X = 340000;
            mic.MicDirectSettings.LowerRight_Y = 270000;
            mic.MicDirectSettings.Upper_Z = 100000;
            string path = Exported(mic);

            using (Modal modal = new Modal())
            {
                AppShared.ImportMicSettings(path);
                Assert.Contains("X Left limit is out of range.", modal.AllSeen);
                Assert.Contains("Current Z position is on software limit.", modal.AllSeen);
                Assert.Contains("Limit Setting was faild.", modal.AllSeen);
            }
            StandIn.MoveStage(0, 0, 0);
        }
    }
}
