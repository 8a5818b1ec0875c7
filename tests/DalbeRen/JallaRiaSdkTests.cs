using System.IO;
using System.Linq;
using CalbeTo.Net;
using DalbeRen;
using DalbeRen.Data;
using Xunit;

namespace JallaRia.Tests.DalbeRen
{
    /// <summary>
    /// JallaRia_Sdk's calls against the stand-in.
    /// </summary>
    public class JallaRiaSdkTests
    {
        static JallaRia_Sdk Sdk { get { return AppShared.JallaRiaSdk; } }

        public JallaRiaSdkTests()
        {
            StandIn.Connect(StandIn.All);
            StandIn.MoveStage(0, 0, 0);
        }

        [Fact]
        public void ModePresetKeepsSelectedItemsOnly()
        {
            ModeParts mode = new ModeParts { Name = "Phase 20x", FilterTurret = 3, FilterShutter = 0, OpticalPath = 0, ZoomPort_UI = 1.5 };
            // Assigning 0 to OpticalPath already stores NoSelectValue, while FilterShutter keeps 0
            // as a real selection.
            Assert.Equal(ModeParts.NoSelectValue, mode.OpticalPath);
            Assert.True(Sdk.SetMode(5, mode));

            ModeParts read = new ModeParts();
            Assert.True(Sdk.GetMode(5, ref read));
            Assert.Equal("Phase 20x", read.Name);
            Assert.Equal(3, read.FilterTurret);
            Assert.Equal(0, read.FilterShutter);
            // OpticalPath and the never-set STIMBackPort both read back as unselected.
            Assert.Equal(ModeParts.NoSelectValue, read.OpticalPath);
            Assert.Equal(ModeParts.NoSelectValue, read.STIMBackPort);
            // For a ZoomPort_UI of 1.5 the device form reads back as 15, while ZoomPort_UI itself
            // reads back as 1.5.
            Assert.Equal(15, read.ZoomPort);
            Assert.Equal(1.5, read.ZoomPort_UI);

            // An item left out later reads back as unselected, though the device keeps its value.
            mode.FilterTurret = ModeParts.NoSelectValue;
            Assert.True(Sdk.SetMode(5, mode));
            Assert.True(Sdk.GetMode(5, ref read));
            Assert.Equal(ModeParts.NoSelectValue, read.FilterTurret);
        }

        [Fact]
        public void XYLimitsAreSetAndClearedPerCorner()
        {
            using (Modal modal = new Modal())
            {
                // UPPER_LEFT writes index 0 of the X and Y range logs.
                Assert.Equal(JALLARIA_LX_RESULT.LX_OK, Sdk.SetXYLimitsMetaData(-100000, -50000, JallaRia_Sdk.UPPER_LEFT));
                Assert.Empty(modal.Seen);
                MIC_MetaData meta = Sdk.GetXYLimitsMetaData();
                Assert.Equal(-100000, meta.iXYStage_XRangeLog[0]);
                Assert.Equal(-50000, meta.iXYStage_YRangeLog[0]);

                Assert.Equal(JALLARIA_LX_RESULT.LX_OK, Sdk.SetXYLimitsMetaData(300000, 250000, JallaRia_Sdk.LOWER_RIGHT));
                Assert.Empty(modal.Seen);
                // X 5000 and Y 280000 are both refused for the lower-right corner, each with its
                // own message, and the call returns LX_ERR_INVALIDARG.
                Assert.Equal(JALLARIA_LX_RESULT.LX_ERR_INVALIDARG, Sdk.SetXYLimitsMetaData(5000, 280000, JallaRia_Sdk.LOWER_RIGHT));
                Assert.Contains("X Right limit is out of range.", modal.AllSeen);
                Assert.Contains("Y Upper limit is out of range.", modal.AllSeen);

                // Clearing only the upper-left corner returns it to -340000, -270000, while the
                // lower-right 300000, 250000 stays.
                Assert.Equal(JALLARIA_LX_RESULT.LX_OK, Sdk.ClearXYLimitsMetaData(JallaRia_Sdk.UPPER_LEFT));
                meta = Sdk.GetXYLimitsMetaData();
                Assert.Equal(new[] { -340000, 300000 }, meta.iXYStage_XRangeLog);
                Assert.Equal(new[] { -270000, 250000 }, meta.iXYStage_YRangeLog);

                // With the stage at X -200000, an upper-left X of -100000 would leave the current
                // position outside the limits, so the call is refused.
                StandIn.MoveStage(-200000, 0, 0);
                Assert.NotEqual(JALLARIA_LX_RESULT.LX_OK, Sdk.SetXYLimitsMetaData(-100000, -270000, JallaRia_Sdk.UPPER_LEFT));
                Assert.Contains("Current XY position is on software limit.", modal.AllSeen);
                StandIn.MoveStage(0, 0, 0);
                Assert.Equal(JALLARIA_LX_RESULT.LX_OK, Sdk.ClearXYLimitsMetaData(JallaRia_Sdk.LOWER_RIGHT));
            }
        }

        [Fact]
        public void ZLimitIsSetRefusedOutOfRangeAndCleared()
        {
            using (Modal modal = new Modal())
            {
                Assert.True(Sdk.SetZLimitMetadata(100000));
                Assert.Equal(100000, Sdk.MICMetadataGet(JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_ZDrive_RangeLog).iZDrive_RangeLog[JallaRia_Sdk.UPPER_Z]);
                // 200000 is the value restored on clearing below; one more than that is refused as
                // out of range.
                Assert.False(Sdk.SetZLimitMetadata(200001));
                Assert.Contains("Z limit is out of range.", modal.AllSeen);
                Assert.True(Sdk.ClearZLimitMetadata());
                Assert.Equal(200000, Sdk.MICMetadataGet(JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_ZDrive_RangeLog).iZDrive_RangeLog[JallaRia_Sdk.UPPER_Z]);
            }
        }

        [Fact]
        public void ProgrammableSwitchesAreExactlyThree()
        {
            uint[] jobs = { (uint)JALLARIA_IO_JOBID.Key_SH1, (uint)JALLARIA_IO_JOBID.key_MODE_2, (uint)JALLARIA_IO_JOBID.Key_ZOOM_UP };
            Assert.True(Sdk.SetProgrammableSwitch(jobs));
            uint[] read = null;
            Assert.True(Sdk.GetProgrammableSwitch(ref read));
            Assert.Equal(jobs, read);

            // A list of two is refused, and the stored three stay.
            Assert.False(Sdk.SetProgrammableSwitch(new uint[] { 1, 2 }));
            Assert.True(Sdk.GetProgrammableSwitch(ref read));
            Assert.Equal(jobs, read);
        }

        [Fact]
        public void OpticsPartsComeFromTheSdkOrFromTheResourcesWhereAFileWins()
        {
            Assert.True(Sdk.GetOpticsPartsListFromSDK(JALLARIA_SDK_OPT_FILETYPE.FilterBlockNames, out MIC_OpticsParts[] fromSdk));
            Assert.Equal("TRITC", fromSdk[2].ShortName);

            Assert.True(Sdk.GetOpticsPartsListFromRsc(JALLARIA_SDK_OPT_FILETYPE.StimBackPortNames, out MIC_OpticsParts[] ports));
            Assert.Equal(new[] { "Mirror", "50/50", "DM405" }, ports.Select(p => p.ShortName));
            Assert.True(Sdk.GetOpticsPartsListFromRsc(JALLARIA_SDK_OPT_FILETYPE.FilterNameCnvList, out MIC_OpticsParts[] cnv));
            Assert.Equal("480:505:535", cnv[1].LongName);
            // Objective names have no resource list: the call returns false yet still gives a
            // one-element array.
            Assert.False(Sdk.GetOpticsPartsListFromRsc(JALLARIA_SDK_OPT_FILETYPE.ObjectiveNames, out MIC_OpticsParts[] none));
            Assert.Single(none);

            // Backslashes in the path become slashes before the directory and file are written.
            string file = JallaRia_Sdk.GetBellerioFilterPath().Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The file mixes CRLF and LF endings and holds a line with no comma, a blank line and
            // a line with three fields. Only A and C come back named, at positions 0 and 3, with
            // two unnamed entries between them.
            System.IO.File.WriteAllText(file, "A,1:2:3\r\nno comma\n\nB,4:5:6,7\nC,8:9:10\n");
            try
            {
                Assert.True(Sdk.GetOpticsPartsListFromRsc(JALLARIA_SDK_OPT_FILETYPE.FilterBlockNames, out MIC_OpticsParts[] filters));
                Assert.Equal(new[] { "A", null, null, "C" }, filters.Select(p => p.ShortName));
                Assert.Equal("8:9:10", filters[3].LongName);
            }
            finally
            {
                // Runs even if an assert fails, so other tests read without this file.
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void MergedObjectivesAreTheDevicesThenTheExtraOnes()
        {
            // Blanks every extra slot first, so only the one set at index 4 counts.
            Objective[] extra = AppShared.Settings.MicSettings.MicSendSettings.OptDeviceEx.ObjectiveExList;
            for (int i = 0; i < extra.Length; i++)
            {
                extra[i] = new Objective();
            }
            extra[4] = new Objective { Name = "X-100", Series = "Lmbd S", Mag = "100x" };

            var merged = AppShared.Get_MergeObjectives();
            // The five device objectives come first, then the extra one. Blank extra slots are
            // left out, and the "Lmbd" in its series appears as "λ".
            Assert.Equal(new[] { "JA-OBJ-0410", "JA-OBJ-1025", "JA-OBJ-2075", "JA-OBJ-4095", "JA-OBJ-6014", "X-100" }, merged.Select(o => o.Name));
            Assert.Equal("Apo λ", merged[2].Series);
            Assert.Equal("λ S", merged[5].Series);

            // With the device list unreadable, the extra objectives are still given.
            Sdk.Disconnect();
            Assert.Equal(new[] { "X-100" }, AppShared.Get_MergeObjectives().Select(o => o.Name));
        }

        [Fact]
        public void VersionDataSaveAndPlainCommands()
        {
            Assert.Contains("(3,4)", Sdk.GetVersion(3, 4));
            Assert.True(Sdk.SaveMetadatas());

            StandIn.MoveStage(1234, -5, 0);
            // Only the masked field is filled: the returned mask is X alone, X is 1234, and Y
            // stays 0 even though the stage sits at -5.
            MIC_Data data = Sdk.GetMICData(JALLARIA_DATA_MASK.MIC_DATA_MASK_XPOSITION);
            Assert.Equal(JALLARIA_DATA_MASK.MIC_DATA_MASK_XPOSITION, data.uiDataUsageMask);
            Assert.Equal(1234, data.iXPOSITION);
            Assert.Equal(0, data.iYPOSITION);

            Sdk.SendCommand(JALLARIA_DEDICATED_CMD.CLEAR_XY_SOFTLIMIT);
            Assert.Contains("MIC_DedicatedCommand failed. Command:CLEAR_XY_SOFTLIMIT,Result:LX_ERR_NOTIMPL", StandIn.LogText());

            // Once the driver is closed, the read returns an empty mask.
            Sdk.JallaRiaMicDrv.MIC_Close();
            Assert.Equal((JALLARIA_DATA_MASK)0, Sdk.GetMICData(JALLARIA_DATA_MASK.MIC_DATA_MASK_XPOSITION).uiDataUsageMask);
        }
    }
}
