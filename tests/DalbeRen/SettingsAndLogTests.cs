/*
 * Checks that the global settings survive a save and load, and that the daily log file follows its
 * naming, level filter and pruning. Both tests work on static state in AppShared and JallaRia_Log,
 * so each resets that state as it goes.
 */
using System;
using System.IO;
using DalbeRen;
using DalbeRen.Data;
using Xunit;

namespace JallaRia.Tests.DalbeRen
{
    public class SettingsAndLogTests
    {
        [Fact]
        public void SavedSettingsAreLoadedAtTheNextStart()
        {
            AppShared.Settings = new JallaRia_Settings();
            AppShared.Settings.AppSettings.IsViewLicense = false;
            AppShared.Settings.MicSettings.MicDirectSettings.Upper_Z = 1234;
            AppShared.Settings.MicSettings.MicDirectSettings.Mode.ModeList[1].Name = "BF";
            AppShared.SaveSettings();

            // Replacing Settings before loading makes sure the asserted values come from the saved
            // file.
            AppShared.Settings = new JallaRia_Settings();
            AppShared.LoadSettings();
            Assert.False(AppShared.Settings.AppSettings.IsViewLicense);
            Assert.Equal(1234, AppShared.Settings.MicSettings.MicDirectSettings.Upper_Z);
            Assert.Equal("BF", AppShared.InitialSettings.MicSettings.MicDirectSettings.Mode.ModeList[1].Name);
            // After loading, SendSettings holds its own MicSettings object, separate from the one
            // in Settings.
            Assert.NotSame(AppShared.Settings.MicSettings, AppShared.SendSettings.MicSettings);
        }

        [Fact]
        public void LogWritesADailyFileAtItsLevelAndPrunesOldFiles()
        {
            string dir = Path.Combine(StandIn.TempDir, "PrunedLog");
            Directory.CreateDirectory(dir);
            string old = Path.Combine(dir, "Tool_log_20000101.log");
            string recent = Path.Combine(dir, "Tool_log_20000102.log");
            string other = Path.Combine(dir, "other.log");
            foreach (string file in new[] { old, recent, other })
            {
                System.IO.File.WriteAllText(file, "");
            }
            // With 30 days kept, the 31-day-old dated file is pruned and the 29-day-old one stays.
            // other.log, at 99 days, is kept; its name carries no Tool_log_ date.
            System.IO.File.SetLastWriteTime(old, DateTime.Today.AddDays(-31));
            System.IO.File.SetLastWriteTime(recent, DateTime.Today.AddDays(-29));
            System.IO.File.SetLastWriteTime(other, DateTime.Today.AddDays(-99));
            try
            {
                JallaRia_Log.Initialize(dir, "Tool", LogLevel.INFO, 30);
                Assert.False(System.IO.File.Exists(old));
                Assert.True(System.IO.File.Exists(recent));
                Assert.True(System.IO.File.Exists(other));

                // At INFO level the Debug line is dropped, and the Error line is written to
                // today's file with its "[ERROR ] " tag.
                JallaRia_Log.Debug("left out");
                JallaRia_Log.Error("kept");
                string text = System.IO.File.ReadAllText(Path.Combine(dir, "Tool_log_" + DateTime.Now.ToString("yyyyMMdd") + ".log"));
                Assert.Contains("[ERROR ] kept", text);
                Assert.DoesNotContain("left out", text);
            }
            finally
            {
                // Runs even on failure, so logging is set up again through StandIn.
                StandIn.InitLog();
            }
        }
    }
}
