/*
 * Shows a fixed column of accessory labels and hides those the current accessory mask and SDK
 * settings do not allow, then moves the remaining labels up so no gaps are left. On each update,
 * RestoreLocation first returns every label to the position recorded in the constructor.
 * UpdateGUI_AccessoryMask then sets each label's visibility and closes the gaps. The Receive
 * button pulls settings through AppShared and then asks AppShared to refresh the setup pages.
 */
using CalbeTo.Net;
using DalbeRen.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeRen.SetupItems
{
    public class SetupItem_System : SetupItemFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblAccessories;
        private Label lbl_ZStage;
        private Label lbl_XYStage;
        private Label lbl_FilterTurret;
        private Label lbl_FilterTurretShutter;
        private Label lbl_OpticalPath;
        private Label lbl_DIALamp;
        private Label lbl_DIAShutter;
        private Label lbl_ZoomPort;
        private Label lbl_JoyStick;
        private Label lbl_StimBackPort;
		private Button butReceive;
        /// <summary>
        /// Filled in the constructor in Controls order. RestoreLocation relies on that order and
        /// count, so controls added later would get the wrong positions.
        /// </summary>
        private List<Point> m_ptChildlocation = new List<Point>();
        
        /// <summary>
        /// The alpha is 0, so text drawn in this color is fully transparent.
        /// </summary>
        Color DisabledLabelColor = Color.FromArgb(0, 111, 111, 111);

        /// <summary>
        /// Positions are recorded only after InitializeComponent has run, so they are the designer
        /// positions, before UpdateGUI_AccessoryMask has moved anything.
        /// </summary>
        public SetupItem_System() {
            InitializeComponent();
            foreach (Control c in this.Controls) {
                m_ptChildlocation.Add(c.Location);
            }
        }

        private void RestoreLocation()
        {
            // Puts every label back at its designer position, so that each compaction starts from
            // the full layout and not from the one before. The Receive button keeps the place its
            // anchor gives it.
            for (int i = 0; i < m_ptChildlocation.Count; i++) {
                // Index 0 is the Receive button, which is skipped; the Accessories heading is a
                // Label and is restored too, although it is never moved.
                if (this.Controls[i] is Label) {
                    this.Controls[i].Location = m_ptChildlocation[i];
                }
            }
        }

        public override void SetupItem_UpdateGUI()
        {
            // The page is hidden while labels move so the shifting is not drawn. The exception is
            // swallowed so the page is always shown again, though the labels may then be only
            // partly updated.
            this.Visible = false;
            try
            {
                // The mask is read fresh from the SDK on every update and is not cached in this
                // page.
                UpdateGUI_AccessoryMask(AppShared.JallaRiaSdk.AccessoryMask);
            }
            catch (System.Exception) { }

            this.Visible = true;
        }

        /// <summary>
        /// Loading lists here only redraws the accessory labels.
        /// </summary>
        public override void LoadMicLists()
        {
            SetupItem_UpdateGUI();
        }

        public void UpdateGUI_AccessoryMask(JALLARIA_ACCESSORY_MASK AccessoryMask)
        {
            // Restoring first makes the Top values read below the fixed designer slots and not
            // whatever an earlier compaction left behind.
            RestoreLocation();
            // This call runs before the three control-type properties below are read.
            AppShared.JallaRiaSdk.GetAccessoryCtlType();
            // Any non-zero Connection.DIALamp value counts as connected.
            bool DIALampConnMode = (AppShared.Settings.MicSettings.MicSendSettings.Connection.DIALamp != 0);
            bool OpticalPathConnMode = AppShared.JallaRiaSdk.LightPathControlType != (int)JALLARIA_ACCESSORY_CTRL_TYPE.NONE;
            bool FilterTurrethasAccess = AppShared.JallaRiaSdk.FilterControlType != (int)JALLARIA_ACCESSORY_CTRL_TYPE.NONE;
            bool ZoomControlPortConnMode = AppShared.JallaRiaSdk.ZoomControlType != (int)JALLARIA_ACCESSORY_CTRL_TYPE.NONE;
            // Filter turret, optical path and zoom port also need a control type other than NONE.
            // The DIA lamp goes by DIA_IsMounted and a non-zero Connection.DIALamp, not by the
            // mask.
            ChangeFontColor(lbl_ZStage, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZSTAGE) != 0));
            ChangeFontColor(lbl_XYStage, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_XYSTAGE) != 0));
            ChangeFontColor(lbl_FilterTurret, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_TURRET1) != 0) & FilterTurrethasAccess);
            ChangeFontColor(lbl_FilterTurretShutter, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_TURRET1SHUTTER) != 0));
            ChangeFontColor(lbl_OpticalPath, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_LIGHTPATH) != 0) & OpticalPathConnMode);
            ChangeFontColor(lbl_DIALamp, AppShared.JallaRiaSdk.DIA_IsMounted & DIALampConnMode);
            ChangeFontColor(lbl_DIAShutter, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_SHUTTER) != 0));
            ChangeFontColor(lbl_JoyStick, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_JOY) != 0));
            ChangeFontColor(lbl_ZoomPort, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZOOM) != 0) & ZoomControlPortConnMode);
            ChangeFontColor(lbl_StimBackPort, ((AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_STIM_BACKPORT) != 0));

            List<Label> tempLabels = new List<Label>();
            tempLabels.AddRange(new Label[] { lbl_ZStage, lbl_XYStage, lbl_FilterTurret, lbl_FilterTurretShutter, lbl_OpticalPath, lbl_DIALamp, lbl_DIAShutter, lbl_JoyStick, lbl_ZoomPort, lbl_StimBackPort   });
            // Each shown label takes the next free slot from top to bottom. For example, if XY
            // Stage is hidden, Filter Turret moves from 117 up to 86.
            tempLabels.Sort((a, b) => a.Top - b.Top);
            // The slots are copied before any label moves, because moving a label changes the Top
            // that a later step would otherwise read.
            var oldControlLocations = new int[tempLabels.Count] ;

            for(int index = 0; index < tempLabels.Count; index++)
            {
                oldControlLocations[index] = tempLabels[index].Top;
            }
            // With the ten labels this is 9, the index of the last label after sorting.
            var enumerableCount = tempLabels.Count - 1;
            int oldLocationIndex = 0;
            int baseLocation = oldControlLocations[oldLocationIndex];
            oldLocationIndex++;
            // For example, with only Z Drive and Joystick shown, Z Drive stays at 55 and Joystick
            // moves from 303 to 86, the second slot.
            for (int index = 0; index < enumerableCount; index++)
            {
                // Enabled is tested instead of Visible, because Visible reads false for every
                // label while the page itself is hidden.
                if (tempLabels[index].Enabled) {
                    tempLabels[index].Top = baseLocation;
                    baseLocation = oldControlLocations[oldLocationIndex];
                    oldLocationIndex++;
                }
            }
            // The last label is handled outside the loop, so the next slot is never read past the
            // end of the array.
            if (tempLabels[enumerableCount].Enabled)
            {
                tempLabels[enumerableCount].Top = baseLocation;
            }
        }

        /// <summary>
        /// Enabled is set along with Visible because the compaction in UpdateGUI_AccessoryMask
        /// decides which labels to place by reading Enabled.
        /// </summary>
        private void ChangeFontColor(Label label, bool IsShowLabel) {
            if (IsShowLabel)
                label.ForeColor = SystemColors.ButtonFace;
            else
                label.ForeColor = DisabledLabelColor;
            label.Visible = IsShowLabel;
            label.Enabled = IsShowLabel;
        }
        private void butReceive_Click(object sender, System.EventArgs e) {
            // Either branch shows a message box owned by this page and writes a log entry before
            // the refresh below.
            if (!AppShared.ReceiveData(this)) {
                JallaRia_MsgBox.Show(this, "Receive failed.", "Error", System.Windows.Forms.MessageBoxButtons.OK);
                JallaRia_Log.Error("Clicked OK. But Import failed");
            } else {
                JallaRia_MsgBox.Show(this, "Receive the settings succeeded. \n", "Complete", System.Windows.Forms.MessageBoxButtons.OK);
                JallaRia_Log.Info("Clicked OK. Receive Succeeded");
            }
            // The page is refreshed whether the receive succeeded or failed.
            AppShared.SetupItem_UpdateGUI();
        }

        /// <summary>
        /// The base class is disposed in every case; components is disposed only when disposing is
        /// true and components is not null.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 폼 디자이너에서 생성한 코드
        /// <summary>
        /// The order of Controls.Add calls fixes the indices that m_ptChildlocation and
        /// RestoreLocation depend on. The ten accessory labels sit 31 pixels apart from 55 to 334,
        /// and that spacing is the grid of slots used during compaction.
        /// </summary>
        private void InitializeComponent() {
            this.lbl_StimBackPort = new System.Windows.Forms.Label();
            this.lbl_JoyStick = new System.Windows.Forms.Label();
            this.lbl_ZoomPort = new System.Windows.Forms.Label();
            this.lbl_DIAShutter = new System.Windows.Forms.Label();
            this.lbl_DIALamp = new System.Windows.Forms.Label();
            this.lbl_OpticalPath = new System.Windows.Forms.Label();
            this.lbl_FilterTurretShutter = new System.Windows.Forms.Label();
            this.lbl_FilterTurret = new System.Windows.Forms.Label();
            this.lbl_XYStage = new System.Windows.Forms.Label();
            this.lbl_ZStage = new System.Windows.Forms.Label();
            this.lblAccessories = new System.Windows.Forms.Label();
            this.butReceive = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_StimBackPort
            // 
            this.lbl_StimBackPort.AutoSize = true;
            this.lbl_StimBackPort.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_StimBackPort.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_StimBackPort.Location = new System.Drawing.Point(210, 334);
            this.lbl_StimBackPort.Name = "lbl_StimBackPort";
            this.lbl_StimBackPort.Size = new System.Drawing.Size(190, 25);
            this.lbl_StimBackPort.TabIndex = 12;
            this.lbl_StimBackPort.Text = "Stimulation Back Port";
            // 
            // lbl_JoyStick
            // 
            this.lbl_JoyStick.AutoSize = true;
            this.lbl_JoyStick.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_JoyStick.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_JoyStick.Location = new System.Drawing.Point(210, 303);
            this.lbl_JoyStick.Name = "lbl_JoyStick";
            this.lbl_JoyStick.Size = new System.Drawing.Size(76, 25);
            this.lbl_JoyStick.TabIndex = 11;
            this.lbl_JoyStick.Text = "Joystick";
            // 
            // lbl_ZoomPort
            // 
            this.lbl_ZoomPort.AutoSize = true;
            this.lbl_ZoomPort.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ZoomPort.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_ZoomPort.Location = new System.Drawing.Point(210, 272);
            this.lbl_ZoomPort.Name = "lbl_ZoomPort";
            this.lbl_ZoomPort.Size = new System.Drawing.Size(101, 25);
            this.lbl_ZoomPort.TabIndex = 10;
            this.lbl_ZoomPort.Text = "Zoom port";
            // 
            // lbl_DIAShutter
            // 
            this.lbl_DIAShutter.AutoSize = true;
            this.lbl_DIAShutter.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_DIAShutter.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_DIAShutter.Location = new System.Drawing.Point(210, 241);
            this.lbl_DIAShutter.Name = "lbl_DIAShutter";
            this.lbl_DIAShutter.Size = new System.Drawing.Size(108, 25);
            this.lbl_DIAShutter.TabIndex = 9;
            this.lbl_DIAShutter.Text = "DIA Shutter";
            // 
            // lbl_DIALamp
            // 
            this.lbl_DIALamp.AutoSize = true;
            this.lbl_DIALamp.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_DIALamp.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_DIALamp.Location = new System.Drawing.Point(210, 210);
            this.lbl_DIALamp.Name = "lbl_DIALamp";
            this.lbl_DIALamp.Size = new System.Drawing.Size(93, 25);
            this.lbl_DIALamp.TabIndex = 8;
            this.lbl_DIALamp.Text = "DIA Lamp";
            // 
            // lbl_OpticalPath
            // 
            this.lbl_OpticalPath.AutoSize = true;
            this.lbl_OpticalPath.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_OpticalPath.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_OpticalPath.Location = new System.Drawing.Point(210, 179);
            this.lbl_OpticalPath.Name = "lbl_OpticalPath";
            this.lbl_OpticalPath.Size = new System.Drawing.Size(114, 25);
            this.lbl_OpticalPath.TabIndex = 7;
            this.lbl_OpticalPath.Text = "Optical Path";
            // 
            // lbl_FilterTurretShutter
            // 
            this.lbl_FilterTurretShutter.AutoSize = true;
            this.lbl_FilterTurretShutter.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FilterTurretShutter.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_FilterTurretShutter.Location = new System.Drawing.Point(210, 148);
            this.lbl_FilterTurretShutter.Name = "lbl_FilterTurretShutter";
            this.lbl_FilterTurretShutter.Size = new System.Drawing.Size(176, 25);
            this.lbl_FilterTurretShutter.TabIndex = 6;
            this.lbl_FilterTurretShutter.Text = "Filter Turret Shutter";
            // 
            // lbl_FilterTurret
            // 
            this.lbl_FilterTurret.AutoSize = true;
            this.lbl_FilterTurret.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_FilterTurret.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_FilterTurret.Location = new System.Drawing.Point(210, 117);
            this.lbl_FilterTurret.Name = "lbl_FilterTurret";
            this.lbl_FilterTurret.Size = new System.Drawing.Size(110, 25);
            this.lbl_FilterTurret.TabIndex = 5;
            this.lbl_FilterTurret.Text = "Filter Turret";
            // 
            // lbl_XYStage
            // 
            this.lbl_XYStage.AutoSize = true;
            this.lbl_XYStage.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_XYStage.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_XYStage.Location = new System.Drawing.Point(210, 86);
            this.lbl_XYStage.Name = "lbl_XYStage";
            this.lbl_XYStage.Size = new System.Drawing.Size(85, 25);
            this.lbl_XYStage.TabIndex = 4;
            this.lbl_XYStage.Text = "XY Stage";
            // 
            // lbl_ZStage
            // 
            this.lbl_ZStage.AutoSize = true;
            this.lbl_ZStage.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ZStage.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lbl_ZStage.Location = new System.Drawing.Point(210, 55);
            this.lbl_ZStage.Name = "lbl_ZStage";
            this.lbl_ZStage.Size = new System.Drawing.Size(72, 25);
            this.lbl_ZStage.TabIndex = 3;
            this.lbl_ZStage.Text = "Z Drive";
            // 
            // lblAccessories
            // 
            this.lblAccessories.AutoSize = true;
            this.lblAccessories.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAccessories.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.lblAccessories.Location = new System.Drawing.Point(20, 20);
            this.lblAccessories.Name = "lblAccessories";
            this.lblAccessories.Size = new System.Drawing.Size(90, 20);
            this.lblAccessories.TabIndex = 1;
            this.lblAccessories.Text = "Accessories";
            // 
            // butReceive
            // 
            this.butReceive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.butReceive.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.butReceive.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(30, 27,28 );
            this.butReceive.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.butReceive.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.butReceive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butReceive.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.butReceive.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.butReceive.Location = new System.Drawing.Point(215, 481);
            this.butReceive.Name = "butReceive";
            this.butReceive.Size = new System.Drawing.Size(325, 30);
            this.butReceive.TabIndex = 44;
            this.butReceive.TabStop = false;
            this.butReceive.Text = "Receive";
            this.butReceive.UseVisualStyleBackColor = false;
            this.butReceive.Click += new System.EventHandler(this.butReceive_Click);
            // 
            // SetupItem_System
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.ClientSize = new System.Drawing.Size(800, 523);
            this.Controls.Add(this.butReceive);
            this.Controls.Add(this.lbl_StimBackPort);
            this.Controls.Add(this.lbl_JoyStick);
            this.Controls.Add(this.lbl_ZoomPort);
            this.Controls.Add(this.lbl_DIAShutter);
            this.Controls.Add(this.lbl_DIALamp);
            this.Controls.Add(this.lbl_OpticalPath);
            this.Controls.Add(this.lbl_FilterTurretShutter);
            this.Controls.Add(this.lbl_FilterTurret);
            this.Controls.Add(this.lbl_XYStage);
            this.Controls.Add(this.lbl_ZStage);
            this.Controls.Add(this.lblAccessories);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SetupItem_System";
            this.Text = "System";
            this.ResumeLayout(false);
            this.PerformLayout();

		}


		#endregion
	}
}
