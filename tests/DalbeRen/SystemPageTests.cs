/*
 * Builds the System setup page for a chosen set of mounted accessories and checks its layout.
 * Labels of mounted accessories move up, in designer order, into the top slots the designer gave
 * the first labels. Labels of absent accessories are disabled. The DIA lamp label also needs its
 * connection setting before it counts as shown.
 */
using System.Linq;
using System.Windows.Forms;
using CalbeTo.Net;
using DalbeRen.Data;
using DalbeRen.SetupItems;
using Xunit;

namespace JallaRia.Tests.DalbeRen
{
    public class SystemPageTests
    {
        [Fact]
        public void MountedAccessoriesAreShownAndMovedUpIntoTheFreeSlots()
        {
            // Mounted are the Z drive, filter turret, DIA lamp and zoom; absent are the XY stage,
            // turret shutter and stim back port.
            StandIn.Connect(JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZSTAGE | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_TURRET1
                | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_DIA_LAMP | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZOOM);
            AppShared.Settings.MicSettings.MicSendSettings.Connection.DIALamp = 1;
            using (SetupItem_System page = new SetupItem_System())
            {
                // The designer's slots, from the top: Z drive, XY stage, filter turret, its shutter, ...
                int[] slots = new[] { "lbl_ZStage", "lbl_XYStage", "lbl_FilterTurret", "lbl_FilterTurretShutter", "lbl_StimBackPort" }
                    .Select(name => Modal.Find<Label>(page, name).Top).ToArray();
                // A taller page moves the Receive button down with its anchor, and it stays there.
                Button receive = Modal.Find<Button>(page, "butReceive");
                int receiveTop = receive.Top;
                // Growing the page by 40 must move the anchored Receive button down by exactly 40,
                // and the button must stay there after the relayout on the next line.
                page.Height += 40;
                page.UpdateGUI_AccessoryMask(AppShared.JallaRiaSdk.AccessoryMask);
                Assert.Equal(receiveTop + 40, receive.Top);

                Assert.Equal(slots[0], Modal.Find<Label>(page, "lbl_ZStage").Top);
                // Traced: the Z drive keeps slot 0; with the XY stage absent, the turret rises to
                // slot 1, the lamp to slot 2 and zoom to slot 3.
                Assert.Equal(slots[1], Modal.Find<Label>(page, "lbl_FilterTurret").Top);
                Assert.Equal(slots[2], Modal.Find<Label>(page, "lbl_DIALamp").Top);
                Assert.Equal(slots[3], Modal.Find<Label>(page, "lbl_ZoomPort").Top);
                Assert.False(Modal.Find<Label>(page, "lbl_XYStage").Enabled);
                Assert.False(Modal.Find<Label>(page, "lbl_StimBackPort").Enabled);
                // The stim back port label is disabled but keeps its own designer position, slot
                // 4.
                Assert.Equal(slots[4], Modal.Find<Label>(page, "lbl_StimBackPort").Top);

                // Without the lamp's connection setting its label is hidden too, and Zoom moves up.
                AppShared.Settings.MicSettings.MicSendSettings.Connection.DIALamp = 0;
                page.UpdateGUI_AccessoryMask(AppShared.JallaRiaSdk.AccessoryMask);
                Assert.False(Modal.Find<Label>(page, "lbl_DIALamp").Enabled);
                Assert.Equal(slots[2], Modal.Find<Label>(page, "lbl_ZoomPort").Top);
            }
        }
    }
}
