using System.Windows.Forms;
using CalbeTo.Net;
using DalbeRen;
using DalbeRen.Data;
using Xunit;

namespace JallaRia.Tests.DalbeRen
{
    /// <summary>
    /// Receive: the microscope's settings into AppShared.Settings.
    /// </summary>
    public class ReceiveTests
    {
        static JallaRia_Sdk Sdk { get { return AppShared.JallaRiaSdk; } }

        [Fact]
        public void ReceiveButtonReadsTheSettingsAndSaysWhetherItWorked()
        {
            StandIn.Connect(StandIn.All);
            StandIn.MoveStage(0, 0, 0);
            Sdk.SetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.SET_ZESCAPE_POS, 1200);
            Sdk.SetdCommand_IntValue(JALLARIA_DEDICATED_CMD.SET_TURRET1_TORQUE, 3);
            Sdk.SetdCommand_IntValue(JALLARIA_DEDICATED_CMD.SET_STIM_BACKPORT_TORQUE, 4);
            Sdk.SetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.SET_KNOB_XY_SPEED, 2);
            Sdk.SetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.SET_BUZZER, 1);
            uint[] switches = { (uint)JALLARIA_IO_JOBID.Key_Z_ESC, (uint)JALLARIA_IO_JOBID.Key_XY_SPEED, (uint)JALLARIA_IO_JOBID.Key_BP_1 };
            Assert.True(Sdk.SetProgrammableSwitch(switches));
            Assert.True(Sdk.SetZLimitMetadata(150000));
            // Mode number 3 is stored in ModeList[2], one below the mode number.
            Assert.True(Sdk.SetMode(3, new ModeParts { Name = "GFP", FilterTurret = 2 }));

            // Modal collects the message boxes the clicks raise, and they are then checked by
            // their text.
            using (JallaRia_Setup setup = new JallaRia_Setup())
            using (Modal modal = new Modal())
            {
                setup.Show();
                Modal.Find<Button>(setup, "butReceive").PerformClick();
                Assert.Contains("Receive the settings succeeded.", modal.AllSeen);
                // With all accessories connected, the DIA lamp label is visible.
                Assert.True(Modal.Find<Label>(setup, "lbl_DIALamp").Visible);

                // With the driver closed, the next receive fails and shows both failure messages.
                Sdk.JallaRiaMicDrv.MIC_Close();
                Modal.Find<Button>(setup, "butReceive").PerformClick();
                Assert.Contains("Failed get settings.", modal.AllSeen);
                Assert.Contains("Receive failed.", modal.AllSeen);
            }

            // The received values are read from InitialSettings, so a successful receive leaves
            // them there.
            JallaRia_MicSendSettings msc = AppShared.InitialSettings.MicSettings.MicSendSettings;
            JallaRia_MicDirectSettings mdc = AppShared.InitialSettings.MicSettings.MicDirectSettings;
            Assert.Equal(1, msc.Connection.DIALamp);
            Assert.Equal("Apo Lmbd", msc.OptDevice.ObjectiveList[1].Series);
            Assert.Equal("20x", msc.OptDevice.ObjectiveList[1].Mag);
            Assert.Equal("GFP", msc.OptDevice.FilterList[1].ShortName);
            Assert.Equal("50/50", msc.OptDevice.STIMBackPort[1].ShortName);
            Assert.Equal(1200u, msc.Movement.ZEscape);
            Assert.Equal(3, msc.Movement.TurretTorque);
            Assert.Equal(4, msc.Movement.StimTorque);
            Assert.Equal(2u, msc.Controller.XYspeed);
            Assert.Equal(1u, msc.Indicator.buzzer);
            Assert.Equal(switches, msc.Controller.FunctionList);
            Assert.Equal(150000, mdc.Upper_Z);
            Assert.Equal("GFP", mdc.Mode.ModeList[2].Name);
            Assert.Equal(2, mdc.Mode.ModeList[2].FilterTurret);
            // ZoomPort was not given in the preset and reads back as NoSelectValue.
            Assert.Equal(ModeParts.NoSelectValue, mdc.Mode.ModeList[2].ZoomPort);
        }

        [Fact]
        public void WithoutAZDriveItsSettingsAreLeftOut()
        {
            StandIn.Connect(StandIn.All);
            // The Z escape and switches are written while the Z stage is still connected; the
            // reconnect below drops the Z stage and the DIA lamp.
            Sdk.SetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.SET_ZESCAPE_POS, 1200);
            Sdk.SetProgrammableSwitch(new uint[] { 42, 51, 151 });
            StandIn.Connect(StandIn.All & ~(JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZSTAGE | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_DIA_LAMP));
            AppShared.Settings.MicSettings.MicDirectSettings.Upper_Z = 7;
            AppShared.Settings.MicSettings.MicSendSettings.Connection.DIALamp = 1;
            AppShared.Settings.MicSettings.MicSendSettings.Controller.FunctionList = new uint[3];

            using (new Modal())
            {
                Assert.True(AppShared.ReceiveData(null));
            }
            // Without the Z stage, ZEscape comes back 0 instead of 1200, and the switch list keeps
            // its zeros instead of the device's values. The seeded Upper_Z of 7 is left untouched,
            // and without the lamp DIALamp drops from 1 to 0.
            Assert.Equal(0u, AppShared.Settings.MicSettings.MicSendSettings.Movement.ZEscape);
            Assert.Equal(new uint[3], AppShared.Settings.MicSettings.MicSendSettings.Controller.FunctionList);
            Assert.Equal(7, AppShared.Settings.MicSettings.MicDirectSettings.Upper_Z);
            Assert.Equal(0, AppShared.Settings.MicSettings.MicSendSettings.Connection.DIALamp);
        }
    }
}
