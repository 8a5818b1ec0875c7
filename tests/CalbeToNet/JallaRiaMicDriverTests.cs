/*
 * Exercises JallaRiaMicDriver through xUnit facts. They cover device listing, open and simulator
 * open, close, metadata ranges, data set and get with the general callback, unit conversions,
 * dedicated commands and the pointer-to-array helpers. xUnit creates a new instance for each test.
 * So the constructor clears the environment variable named by StandIn.MaskSetting before every
 * test, and Dispose closes the driver after it. Most tests begin with Open, which asserts that
 * device index 0 opens.
 */
using System;
using System.Runtime.InteropServices;
using CalbeTo.Net;
using Xunit;

namespace JallaRia.Tests.CalbeToNet
{
    /// <summary>
    /// The library's jobs, each through JallaRiaMicDriver and the stand-in.
    /// </summary>
    public class JallaRiaMicDriverTests : IDisposable
    {
        readonly JallaRiaMicDriver driver = new JallaRiaMicDriver();

        public JallaRiaMicDriverTests()
        {
            // Clearing the variable first keeps a mask set by another test from changing what Open
            // reports.
            Environment.SetEnvironmentVariable(StandIn.MaskSetting, null);
        }

        public void Dispose()
        {
            // Runs even when an assert fails, so a driver opened in one test does not carry into
            // the next.
            driver.MIC_Close();
        }

        void Open()
        {
            JALLARIA_ACCESSORY_MASK mask = 0;
            // Passes 0 as the error-text size; the out text is not checked.
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_Open(0, ref mask, 0, out string error));
        }

        [Fact]
        public void DeviceListNamesTheOneMicroscope()
        {
            uint count = 0;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_GetDeviceList(ref count, out JALLARIA_DeviceType[] types));
            // The list must hold exactly one entry, the JALLARIA device type; the count itself is
            // not checked.
            Assert.Equal(new[] { JALLARIA_DeviceType.eDeviceType_JALLARIA }, types);
        }

        [Fact]
        public void OpenGivesTheAccessoriesAndABadIndexFailsWithAText()
        {
            JALLARIA_ACCESSORY_MASK mask = 0;
            // Index 3 is refused with LX_ERR_INVALIDARG, and the error text must name the index.
            Assert.Equal(JALLARIA_LX_RESULT.LX_ERR_INVALIDARG, driver.MIC_Open(3, ref mask, 0, out string error));
            Assert.Contains("index 3", error);
            Assert.False(driver.IsConnected);

            // The hex text 0x2 makes Open report only the XY stage bit, which shows that the mask
            // is read from this variable.
            Environment.SetEnvironmentVariable(StandIn.MaskSetting, "0x2");
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_Open(0, ref mask, 0, out error));
            Assert.Equal(JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_XYSTAGE, mask);
            Assert.True(driver.IsConnected);
            Assert.False(driver.IsSimulator);

            // With the variable cleared again, a second open on the same driver, with no close in
            // between, succeeds and reports StandIn.All.
            Environment.SetEnvironmentVariable(StandIn.MaskSetting, null);
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_Open(0, ref mask, 0, out error));
            Assert.Equal(StandIn.All, mask);
        }

        [Fact]
        public void SimulatorOpenMarksTheDriverAsSimulator()
        {
            JALLARIA_ACCESSORY_MASK mask = 0;
            // The device type goes in as an int, with 256 as the error-text size.
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_SimulatorOpen((int)JALLARIA_DeviceType.eDeviceType_JALLARIA, ref mask, 256, out string error));
            Assert.True(driver.IsConnected);
            Assert.True(driver.IsSimulator);
        }

        [Fact]
        public void CloseStopsTheCallbacksAndClearsTheFlags()
        {
            int calls = 0;
            Open();
            // Counts every call. The count must still be 0 at the end, which proves the
            // registration did not survive MIC_Close.
            driver.MIC_GeneralCallbackSet((JallaRiaMicDriver.MIC_GeneralCallbackFunc)((EMicGeneralCallbackEventType type, ref MIC_Data data) => calls++));
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_Close());
            Assert.False(driver.IsConnected);
            Assert.False(driver.IsSimulator);
            MIC_Data move = MIC_Data.New();
            move.uiDataUsageMask = JALLARIA_DATA_MASK.MIC_DATA_MASK_ZOOM;
            // After close, reads fail with LX_ERR_HANDLE instead of throwing.
            Assert.Equal(JALLARIA_LX_RESULT.LX_ERR_HANDLE, driver.MIC_DataGet(ref move));

            Open();
            // A data set with bCallbackRequired true after reopening would reach the old callback
            // if close had left it registered.
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DataSet(ref move, out MIC_Data result, true));
            Assert.Equal(0, calls);
        }

        [Fact]
        public void MetadataRangeRoundTripsAndARangeLeavingOutTheStageIsRefused()
        {
            Open();
            MIC_Data position = MIC_Data.New();
            position.uiDataUsageMask = JALLARIA_DATA_MASK.MIC_DATA_MASK_XPOSITION;
            // Puts the stage at X 5000. The range -20000..30000 below contains it and is accepted,
            // while -20000..4000 leaves it out and is refused. The result of this set is not
            // asserted.
            position.iXPOSITION = 5000;
            driver.MIC_DataSet(ref position, out MIC_Data unused, false);

            MIC_MetaData meta = MIC_MetaData.New();
            meta.uiMetaDataUsageMask = JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_XRangeLog;
            meta.iXYStage_XRangeLog = new[] { -20000, 30000 };
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_MetadataSet(ref meta));

            MIC_MetaData read = MIC_MetaData.New();
            read.uiMetaDataUsageMask = JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_XRangeLog;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_MetadataGet(ref read));
            Assert.Equal(new[] { -20000, 30000 }, read.iXYStage_XRangeLog);
            // The Y range was not in the mask, so it reads back as { 0, 0 }.
            Assert.Equal(new[] { 0, 0 }, read.iXYStage_YRangeLog);

            meta.iXYStage_XRangeLog = new[] { -20000, 4000 };
            Assert.NotEqual(JALLARIA_LX_RESULT.LX_OK, driver.MIC_MetadataSet(ref meta));
            // -340000..340000 contains 5000 again, so it is accepted.
            meta.iXYStage_XRangeLog = new[] { -340000, 340000 };
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_MetadataSet(ref meta));
        }

        [Fact]
        public void DataSetStoresTheValuesAndCallsTheGeneralCallback()
        {
            Open();
            MIC_Data changed = MIC_Data.New();
            EMicGeneralCallbackEventType? eventType = null;
            driver.MIC_GeneralCallbackSet((JallaRiaMicDriver.MIC_GeneralCallbackFunc)((EMicGeneralCallbackEventType type, ref MIC_Data data) => { eventType = type; changed = data; }));

            MIC_Data input = MIC_Data.New();
            // Two bits in one mask set two fields in a single call.
            input.uiDataUsageMask = JALLARIA_DATA_MASK.MIC_DATA_MASK_TURRET1POS | JALLARIA_DATA_MASK.MIC_DATA_MASK_ZOOM;
            input.iTURRET1POS = 4;
            input.iZOOM = 15;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DataSet(ref input, out MIC_Data output, true));
            // These asserts run right after the call, so the callback must have run before
            // MIC_DataSet returned.
            Assert.Equal(EMicGeneralCallbackEventType.eEventType_DataSet_PositionChanged, eventType);
            Assert.Equal(4, changed.iTURRET1POS);
            // The output struct echoes the value that was set.
            Assert.Equal(15, output.iZOOM);

            MIC_Data read = MIC_Data.New();
            read.uiDataUsageMask = JALLARIA_DATA_MASK.MIC_DATA_MASK_TURRET1POS;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DataGet(ref read));
            Assert.Equal(4, read.iTURRET1POS);
            // Only TURRET1POS was requested, so ZOOM reads 0 even though it was set to 15.
            Assert.Equal(0, read.iZOOM);
        }

        [Fact]
        public void ConversionsUseTheStageUnitsAndRefuseOtherMasks()
        {
            Open();
            double coeff = 0;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_Convert_GetParams(JALLARIA_DATA_MASK.MIC_DATA_MASK_ZPOSITION, ref coeff, 16, out string unit));
            // Z is 0.01 um per device step, compared to 10 decimal places.
            Assert.Equal(0.01, coeff, 10);
            Assert.Equal("um", unit);

            double phys = 0;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_Convert_Dev2Phys(JALLARIA_DATA_MASK.MIC_DATA_MASK_XPOSITION, -340000, ref phys));
            // X is 0.1 um per step: -340000 × 0.1 = -34000.
            Assert.Equal(-34000, phys, 6);
            int dev = 0;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_Convert_Phys2Dev(JALLARIA_DATA_MASK.MIC_DATA_MASK_YPOSITION, 1000.0, ref dev));
            // Y uses the same factor the other way: 1000.0 / 0.1 = 10000 steps.
            Assert.Equal(10000, dev);

            // Masks other than the stage positions, ZOOM for example, are refused with
            // LX_ERR_INVALIDARG.
            Assert.Equal(JALLARIA_LX_RESULT.LX_ERR_INVALIDARG, driver.MIC_Convert_Dev2Phys(JALLARIA_DATA_MASK.MIC_DATA_MASK_ZOOM, 1, ref phys));
        }

        [Fact]
        public void DedicatedCommandsReturnEachKindOfResult()
        {
            Open();
            MIC_Command set = MIC_Command.New();
            set.CommandString = JALLARIA_DEDICATED_CMD.SET_Z_MEMORY;
            // Stores -5 and 7 in the Z memory for the GET_Z_MEMORY reads below.
            set.CommandDataSet(new long[] { -5, 7 });
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DedicatedCommand(ref set));

            MIC_Command get = MIC_Command.New();
            get.CommandString = JALLARIA_DEDICATED_CMD.GET_Z_MEMORY;
            long lValue = 0;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DedicatedCommand(ref get, ref lValue));
            // A single long receives the first stored value.
            Assert.Equal(-5, lValue);
            long[] lValues = new long[2];
            driver.MIC_DedicatedCommand(ref get, ref lValues);
            Assert.Equal(new long[] { -5, 7 }, lValues);
            ulong ulValue = 0;
            driver.MIC_DedicatedCommand(ref get, ref ulValue);
            // The unsigned overloads reinterpret the same bits: -5 as a ulong is 2^64 - 5.
            Assert.Equal(unchecked((ulong)-5L), ulValue);
            int[] iValues = new int[2];
            driver.MIC_DedicatedCommand(ref get, ref iValues);
            // Read as two ints, the 64-bit -5 splits into its little-endian halves: the low word
            // is -5 (0xFFFFFFFB) and the high word is -1 (0xFFFFFFFF). The stored 7 is never
            // reached.
            Assert.Equal(new[] { -5, -1 }, iValues);
            uint uiValue = 0;
            driver.MIC_DedicatedCommand(ref get, ref uiValue);
            // A single uint gets the low 32 bits, so it reads 2^32 - 5.
            Assert.Equal(unchecked((uint)-5), uiValue);

            MIC_Command version = MIC_Command.New();
            version.CommandString = JALLARIA_DEDICATED_CMD.GET_VERSION;
            version.CommandDataSet(1, 2);
            string text = "";
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DedicatedCommand(ref version, ref text));
            // The two command arguments, 1 and 2, appear in the returned text as "(1,2)".
            Assert.Contains("(1,2)", text);

            MIC_Command unknown = MIC_Command.New();
            unknown.CommandString = "NO_SUCH_COMMAND";
            // A command string the driver does not know gives LX_ERR_NOTIMPL.
            Assert.Equal(JALLARIA_LX_RESULT.LX_ERR_NOTIMPL, driver.MIC_DedicatedCommand(ref unknown));
        }

        [Fact]
        public void ObjectiveListComesFromTheMicroscope()
        {
            Open();
            MIC_Command command = MIC_Command.New();
            command.CommandString = JALLARIA_DEDICATED_CMD.GET_OBJECTIVES_LIST;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DedicatedCommand(ref command, out MIC_Objective[] objectives));
            // Checks the count and then the third entry (index 2): a magnification of 20, its
            // model text, and an aperture of 0.75 to 6 places.
            Assert.Equal(5, objectives.Length);
            Assert.Equal(20, objectives[2].dMagnification);
            Assert.Equal("Apo Lmbd", objectives[2].ObjectiveModel);
            Assert.Equal(0.75, objectives[2].dNumericalAperture, 6);
        }

        [Fact]
        public void OpticsPartsListIsFetchedForItsFileType()
        {
            Open();
            // This overload takes a file type instead of a command and returns the parts list for
            // that type.
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DedicatedCommand(JALLARIA_SDK_OPT_FILETYPE.StimBackPortNames, out MIC_OpticsParts[] ports));
            Assert.Equal(new[] { "Mirror", "50/50", "DM405" }, Array.ConvertAll(ports, p => p.ShortName));
            Assert.Equal("405:----:----", ports[2].LongName);

            // A type with no list gives one empty entry, never an empty array.
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, driver.MIC_DedicatedCommand(JALLARIA_SDK_OPT_FILETYPE.ObjectiveNames, out MIC_OpticsParts[] none));
            // Assert.Single fails on zero entries or more than one, so the result must be exactly
            // one entry with empty short name.
            Assert.Equal("", Assert.Single(none).ShortName);
        }

        [Fact]
        public void CommandTextIsCutAt255Characters()
        {
            MIC_Command command = MIC_Command.New();
            // A 256-character string loses its last character, so only the 255 'A's remain.
            command.CommandString = new string('A', 255) + "B";
            Assert.Equal(new string('A', 255), command.CommandString);
        }

        [Fact]
        public void ArrayReadsRefuseAZeroSizeAndANullPointer()
        {
            IntPtr buffer = Marshal.AllocHGlobal(8);
            try
            {
                // Only the first 4 of the 8 bytes are written, which is enough for a read of one
                // int32.
                Marshal.WriteInt32(buffer, 42);
                // A count of 0 returns false but still gives back a one-element array.
                Assert.False(JallaRiaMicDriver_Utility.IntPtrTolx_uint64(ref buffer, 0, out ulong[] none));
                Assert.Single(none);

                IntPtr zero = IntPtr.Zero;
                // A zero pointer returns false along with a single 0 element.
                Assert.False(JallaRiaMicDriver_Utility.IntPtrTolx_int32(ref zero, 1, out int[] empty));
                Assert.Equal(new[] { 0 }, empty);

                Assert.True(JallaRiaMicDriver_Utility.IntPtrTolx_int32(ref buffer, 1, out int[] read));
                Assert.Equal(new[] { 42 }, read);
            }
            finally
            {
                // Frees the block even when an assert throws.
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
