/*
 * Runs the program's real entry point while a Modal answers its dialogs, with the settings file
 * removed first so every run starts with the licence. Cancelling the licence must leave no
 * settings file. Accepting it must reach a connected setup window, disconnect on exit, and store
 * that the licence is not shown again.
 */
using System.Windows.Forms;
using DalbeRen;
using DalbeRen.Data;
using Xunit;

namespace JallaRia.Tests.DalbeRen
{
    /// <summary>
    /// The program's start, from Program.Main: licence, splash, main window.
    /// </summary>
    public class StartTests
    {
        static void RunProgram()
        {
            System.Environment.SetEnvironmentVariable("XDG_DATA_HOME", StandIn.TempDir);
            // Without this, a file left by an earlier test would fail the cancel test's file
            // check.
            System.IO.File.Delete(JallaRia_Settings.FilePath);
            AppShared.Settings = new JallaRia_Settings();
            // Blocks until the program's last window closes; the Modal's timer answers dialogs in
            // the meantime.
            typeof(JallaRia_Setup).Assembly.EntryPoint.Invoke(null, null);
            StandIn.InitLog();
        }

        [Fact]
        public void CancelOnTheLicenceEndsTheProgram()
        {
            using (Modal modal = new Modal().Then<JallaRia_MsgBoxEdt>(f => Modal.Click(f, "btnCancel")))
            {
                RunProgram();
                Assert.Contains("Software License", modal.AllSeen);
            }
            Assert.False(System.IO.File.Exists(JallaRia_Settings.FilePath));
        }

        [Fact]
        public void OkOnTheLicenceOpensTheConnectedSetupAndIsRemembered()
        {
            System.Environment.SetEnvironmentVariable(StandIn.MaskSetting, null);
            AppShared.JallaRiaSdk.Disconnect();
            bool connected = false;
            bool zDriveListed = false;
            using (new Modal()
                .Then<JallaRia_MsgBoxEdt>(f => Modal.Click(f, "btnOK"))
                .Then<JallaRia_Setup>(f =>
                {
                    // Read while the setup window is still open, because the connection is closed
                    // again once the program exits, as the later check shows.
                    connected = AppShared.JallaRiaSdk.JallaRiaMicDrv.IsConnected;
                    zDriveListed = Modal.Find<Label>(f, "lbl_ZStage").Visible;
                    f.Close();
                }))
            {
                RunProgram();
            }
            Assert.True(connected);
            Assert.True(zDriveListed);
            Assert.False(AppShared.JallaRiaSdk.JallaRiaMicDrv.IsConnected);

            // A fresh settings object followed by LoadSettings proves the licence flag reached the
            // file and was not only held in memory.
            AppShared.Settings = new JallaRia_Settings();
            AppShared.LoadSettings();
            Assert.False(AppShared.Settings.AppSettings.IsViewLicense);
        }
    }
}
