/*
 * Wraps one microscope driver object: it connects to a real or simulated device, keeps the
 * accessory bitmask reported when the device opens, and derives per-accessory "mounted" flags from
 * that mask. Most other methods put a command string and optional data into a MIC_Command, send it
 * through the driver's dedicated-command call, log any non-OK result and return success as a bool.
 * Mode presets go to and from the driver as int arrays of address/value and address/enable pairs
 * keyed by ModeCode, with ModeParts.NoSelectValue marking "not part of the preset". The
 * stage-limit methods read range metadata, change one corner or the upper Z entry, check ranges,
 * write back, and show a message box when a value is rejected. Several members read through
 * AppShared.JallaRiaSdk rather than this object, and the mask stays 0 until Connect has opened a
 * device.
 */
using CalbeTo.Net;
using DalbeRen.Data;
using DalbeRen.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Net = CalbeTo.Net;

namespace DalbeRen
{ 
    public class JallaRia_Sdk
    {
        /// <summary>
        /// Passed to both open calls as the size limit for the driver's error text; that text comes
        /// back in pErrMsg and is only logged.
        /// </summary>
        private const uint ErrMsgMaxSize = 256U;

        /// <summary>
        /// Slot in the X and Y range-log arrays for the negative-side corner; SetXYLimitsMetaData
        /// applies the negative-range check only to this slot, and any other Location gets the
        /// positive-range check. LOWER_RIGHT is the other slot.
        /// </summary>
        public const int UPPER_LEFT = 0;
        public const int LOWER_RIGHT = 1;
        /// <summary>
        /// Slot of the Z range-log array that SetZLimitMetadata reads and writes; the other slot is
        /// never changed in this class.
        /// </summary>
        public const int UPPER_Z = 1;

        /// <summary>
        /// Addresses sent to the driver in mode preset arrays as address/value or address/enable
        /// pairs. GetMode and CreatePresetValArray depend on these exact numbers.
        /// </summary>
        public enum ModeCode
        {
            FilterTurret    = 140,
            FilterShutter   = 141,
            OpticalPath     = 152,
            /// <summary>
            /// Zstage, Xstage and Ystage appear only in the enable array built by
            /// CreatePresetEnableArray, and there always with enable 0; they are never packed as
            /// values.
            /// </summary>
            Zstage          = 160,
            Xstage          = 168,
            Ystage          = 172,
            DIAShutter      = 176,
            DIALampSwitch   = 180,
            DIALampOpt      = 181,
            ZoomPort        = 188,
            STIMBackPort    = 189

        }

        /// <summary>
        /// Driver instance owned by this object; its IsConnected state decides whether Connect and
        /// Disconnect do any work.
        /// </summary>
        CalbeTo.Net.JallaRiaMicDriver _JallaRiaMicDrv = new CalbeTo.Net.JallaRiaMicDriver();

        public CalbeTo.Net.JallaRiaMicDriver JallaRiaMicDrv
        {
            get
            {
                return this._JallaRiaMicDrv;
            }
        }

        /// <summary>
        /// Filled by the driver through the ref argument of the open call; zeroed at the start of
        /// each Connect attempt and in Disconnect, so every flag below reads false until an open
        /// reports accessories.
        /// </summary>
        CalbeTo.Net.JALLARIA_ACCESSORY_MASK _AccessoryMask;

        public CalbeTo.Net.JALLARIA_ACCESSORY_MASK AccessoryMask
        {
            get
            {
                return _AccessoryMask;
            }
        }
        /// <summary>
        /// Tests the turret bit on the mask of the shared AppShared.JallaRiaSdk instance, not
        /// necessarily this object; the other flags read the shared instance the same way, except
        /// Zoom_IsMounted, which reads this instance's own mask.
        /// </summary>
        public bool FL_IsMounted
        {
            get
            {
                return (AppShared.JallaRiaSdk.AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_TURRET1) != 0;
            }
        }

        /// <summary>
        /// True only when both the turret bit and the turret-shutter bit are set; Shutter_IsMounted
        /// checks the shutter bit alone.
        /// </summary>
        public bool FLSH_IsMounted
        {
            get
            {
                return FL_IsMounted
                        && (AppShared.JallaRiaSdk.AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_TURRET1SHUTTER) != 0;
            }
        }

        public bool Zoom_IsMounted
        {
            get
            {
                return (AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZOOM) != 0;
            }
        }

        public bool DIA_IsMounted
        {
            get
            {
                return (AppShared.JallaRiaSdk.AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_DIA_LAMP) != 0;
            }
        }

        public bool Shutter_IsMounted
        {
            get
            {
                return (AppShared.JallaRiaSdk.AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_TURRET1SHUTTER) != 0;
            }
        }

        public bool StimPort_IsMounted
        {
            get
            {
                return (AppShared.JallaRiaSdk.AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_STIM_BACKPORT) != 0;
            }
        }

        public bool ZDrive_IsMounted
        {
            get
            {
                return (AppShared.JallaRiaSdk.AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZSTAGE) != 0;
            }
        }

        public bool XYStage_IsMounted
        {
            get
            {
                return (AppShared.JallaRiaSdk.AccessoryMask & JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_XYSTAGE) != 0;
            }
        }


        /// <summary>
        /// 接続デバイス数を取得する
        /// </summary>
        /// <returns></returns>
        private uint GetDeviceCount()
        {
            // Starts at 0 and is returned even when the list call fails, so Connect then works
            // with whatever count the driver left in it.
            uint DeviceCount = 0;
            JALLARIA_DeviceType[] outDeviceInfo = null;

            if (this._JallaRiaMicDrv.MIC_GetDeviceList(ref DeviceCount, out outDeviceInfo) != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_GetDeviceList is failed.");
            }
            else
            {
                JallaRia_Log.Info(string.Format("Device List. count = {0}", DeviceCount));
                // Walks entries 0 to DeviceCount-1 purely for logging; it relies on the returned
                // array holding at least DeviceCount entries.
                for (int i = 0; i < DeviceCount; ++i)
                {
                    JALLARIA_DeviceType info = outDeviceInfo[i];
                    JallaRia_Log.Info(string.Format("  [{0}] {1}", i, info.ToString()));
                }
            }
            return DeviceCount;
        }


        /// <summary>
        /// 顕微鏡本体に接続する
        /// </summary>
        /// <returns></returns>
        public bool Connect(bool IsSimulator = false)
        {
            Net.JALLARIA_LX_RESULT ret;

            // When already connected this returns true without reopening, so the mask and the
            // three control types keep the values from the earlier open.
            if (_JallaRiaMicDrv.IsConnected)
            {
                return true;
            }

            // Cleared before opening so a failed open cannot leave the previous session's
            // accessory bits in place.
            _AccessoryMask = 0;

            string pErrMsg = "";
            // The device list is queried and logged even in simulator mode, although only the real
            // open uses the count.
            uint DeviceCount = GetDeviceCount();

            if (IsSimulator)
            {
                ret = (_JallaRiaMicDrv.MIC_SimulatorOpen(0, ref _AccessoryMask, ErrMsgMaxSize, out pErrMsg));
            }
            else
            {
                // Opens the last listed device: with a count of 2 the index passed is 1.
                ret = (_JallaRiaMicDrv.MIC_Open((int)(DeviceCount - 1), ref _AccessoryMask, ErrMsgMaxSize, out pErrMsg));
            }

            JallaRia_Log.Info(string.Format("MIC_Open. ( Simulator: {0}, Device index: {1} ) => Mask: 0x{2}, Result: {3}, Message: \"{4}\"", IsSimulator, DeviceCount, _AccessoryMask.ToString("X"), ret.ToString(), pErrMsg));

            // Runs whether or not the open succeeded, so the three control types are queried on
            // every connect attempt that gets this far.
            GetAccessoryCtlType();

            // The return value reflects only the open call; failures in the control-type queries
            // are not reported here.
            return (ret == Net.JALLARIA_LX_RESULT.LX_OK);
        }

        /// <summary>
        /// 顕微鏡本体から切断する
        /// </summary>
        /// <returns></returns>
        public bool Disconnect()
        {
            if (!this._JallaRiaMicDrv.IsConnected)
            {
                return true;
            }

            // Cleared before closing, so the mounted flags read false from here on even if the
            // close fails and the driver stays connected.
            _AccessoryMask = 0;

            Net.JALLARIA_LX_RESULT ret = JallaRiaMicDrv.MIC_Close();
            if (ret != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_Close is failed.");
            }
            return (ret == Net.JALLARIA_LX_RESULT.LX_OK);
        }

        /// <summary>
        /// The two ints are sent as the GET_VERSION command data; the result code is not checked,
        /// so on failure the caller gets whatever readVal holds, which starts as an empty string.
        /// </summary>
        public string GetVersion(int val1, int val2)
        {
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = Net.JALLARIA_DEDICATED_CMD.GET_VERSION;
            string readVal = "";
            cmd.CommandDataSet(val1, val2);
            JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd, ref readVal);

            return readVal;

        }

        /// <summary>
        /// Set by GetAccessoryCtlType, which Connect calls on each connect attempt.
        /// </summary>
        public int LightPathControlType { get; set; }
        /// <summary>
        /// Only 0 and 1 count as valid filter control types; any other value read from the driver
        /// makes this false.
        /// </summary>
        public bool FilterControlType_IsValid
        {
            get
            {
                return (FilterControlType == 0 || FilterControlType == 1); 
            }
        }
        public int FilterControlType { get; set; }
        public int ZoomControlType { get; set; }

        //--------------------------------------------------------------------------
        //
        //  Method:   GetAccessoryCtlType
        //  Purpose:  get the accessory control type
        //
        //  Parameters:
        //     none
        //
        //  Return Value:
        //     none
        //
        //--------------------------------------------------------------------------
        public void GetAccessoryCtlType()
        {
            // Three independent dedicated queries in a fixed order; no result code is checked, so
            // a failed query stores whatever the driver left in its int, which starts at 0.
            Net.MIC_Command cmd1 = Net.MIC_Command.New();
            cmd1.CommandString = Net.JALLARIA_DEDICATED_CMD.GET_LIGHTPATH_CONTROL_TYPE;
            int ret1 = 0;
            JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd1, ref ret1);
            LightPathControlType = ret1;

            Net.MIC_Command cmd2 = Net.MIC_Command.New();
            cmd2.CommandString = Net.JALLARIA_DEDICATED_CMD.GET_FLTURRET_CONTROL_TYPE;
            int ret2 = 0;
            JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd2, ref ret2);
            FilterControlType = ret2;

            Net.MIC_Command cmd3 = Net.MIC_Command.New();
            cmd3.CommandString = Net.JALLARIA_DEDICATED_CMD.GET_ZOOM_CONTROL_TYPE;
            int ret3 = 0;
            JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd3, ref ret3);
            ZoomControlType = ret3;


        }
        /// <summary>
        /// Only fields selected by the mask are requested. On failure the returned usage mask is
        /// zeroed so callers can tell that no field holds valid data; the struct is still returned.
        /// </summary>
        public MIC_MetaData MICMetadataGet(JALLARIA_MICMETADATA_MASK nMetaData)
        {
            CalbeTo.Net.MIC_MetaData mMetaData = MIC_MetaData.New();

            mMetaData.uiMetaDataUsageMask = nMetaData;

            if(this._JallaRiaMicDrv.MIC_MetadataGet(ref mMetaData) != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                mMetaData.uiMetaDataUsageMask = 0;
                JallaRia_Log.Error("MIC_MetadataGet failed. Mask: 0x" + nMetaData.ToString("X"));
            }

            return mMetaData;
        }
        /// <summary>
        /// オプティクスリストを取得 DLLから情報を取得
        /// </summary>
        /// <param name="OptFileType"></param>
        /// <param name="OpticsPartsList"></param>
        /// <returns></returns>
        public bool GetOpticsPartsListFromSDK(JALLARIA_SDK_OPT_FILETYPE OptFileType, out MIC_OpticsParts[] OpticsPartsList)
        {
            bool result = true;
            // This driver overload fills the out array directly from the file type; on a non-OK
            // result the error is logged and false is returned with the array as the driver set
            // it.
            Net.JALLARIA_LX_RESULT ret = this._JallaRiaMicDrv.MIC_DedicatedCommand(OptFileType, out OpticsPartsList);
            if (ret != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error(string.Format("GetOpticsPartsList failed. FILETYPE:{0},Result:{1}", OptFileType, ret.ToString()));
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds a fixed path under the common application data folder; GetOpticsPartsListFromRsc
        /// reads this file in place of the built-in resource text when the file exists.
        /// </summary>
        public static string GetBellerioFilterPath()
        {
            string filePath = Path.Combine(
                            System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                             @"Bellerio\Shared\Data\JALLARIA\FilterBlockNames.txt");
            return filePath;
        }
        /// <summary>
        /// Same scheme as GetBellerioFilterPath, for the stimulation back-port names file.
        /// </summary>
        public static string GetBellerioStimPath()
        {
            string filePath = Path.Combine(
                            System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                             @"Bellerio\Shared\Data\JALLARIA\StimBackPortNames.txt");
            return filePath;
        }

        /// <summary>
        /// オプティクスリストを取得 リソースファイルから情報を取得
        /// </summary>
        /// <param name="OptFileType"></param>
        /// <param name="OpticsPartsList"></param>
        /// <returns></returns>
        public bool GetOpticsPartsListFromRsc(JALLARIA_SDK_OPT_FILETYPE OptFileType, out MIC_OpticsParts[] OpticsPartsList)
        {
            // Reads "short,long" pairs, one per line, from built-in resource text or from an
            // override file, and returns one array entry per non-blank line.
            bool result = true;

            string setList = string.Empty;
            string filePath = ""; 
            switch (OptFileType)
            {

                // The resource text is the default; filePath is set only when the override file
                // exists, and the try block below then replaces the resource text with the file's
                // contents.
                case (JALLARIA_SDK_OPT_FILETYPE.FilterBlockNames):
                    setList = Resources.FilterList;
                    if (System.IO.File.Exists(GetBellerioFilterPath()))
                    {
                        filePath = GetBellerioFilterPath();
                    }
                    break;
                case (JALLARIA_SDK_OPT_FILETYPE.StimBackPortNames):
                    setList = Resources.StimBackPortList;
                    if (System.IO.File.Exists(GetBellerioStimPath()))
                    {
                        filePath = GetBellerioStimPath();
                    }
                    break;
                // The conversion list has no override file and always comes from the resource
                // text.
                case (JALLARIA_SDK_OPT_FILETYPE.FilterNameCnvList):
                    setList = Resources.FilterListCnv;
                    break;
                // An unknown file type gets a one-element default array and false, so callers
                // always receive a non-empty array.
                default:
                    OpticsPartsList = new MIC_OpticsParts[] { MIC_OpticsParts.New() };
                    JallaRia_Log.Error("GetOpticsPartsListFromRsc failed. Incorrect param:" + OptFileType.ToString());
                    return false;
            }

            //データをパースしてContentに再格納する
            try
            {
                // The file is read inside the try, so a read error lands in the catch and yields
                // the one-element default array and false.
                if (filePath != "")
                {
                    setList = System.IO.File.ReadAllText(filePath);
                }
                // Splits on all three line-ending forms; "\r\n" comes first in the separator list,
                // so a CRLF pair counts as one break instead of producing an empty line between
                // "\r" and "\n".
                string[] linelist = setList.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                string[] delimiter = new string[] { "," };
                // The first pass counts non-blank lines so that the array gets exactly one entry
                // per entry line; lines holding only whitespace count as blank.
                int count = 0;
                foreach (string line in linelist)
                {
                    if (line.Trim() != "")
                    {
                        count++;
                    }
                }

                int index = 0;
                OpticsPartsList = new MIC_OpticsParts[count];
                // The second pass skips the same blank lines, so index never exceeds count.
                // Example: "A,Alpha", "", "B,Beta,x", "C,Gamma" gives count 3; entries 0 and 2 are
                // filled and entry 1 is left as allocated because its line has three fields.
                foreach (string line in linelist)
                {
                    if (line.Trim() == "")
                    {
                        continue;
                    }
                    string[] lines = line.Split(delimiter, StringSplitOptions.None);
                    // A line must contain exactly one comma to be stored; fields are not trimmed,
                    // and a skipped line still uses up its slot so later entries keep their
                    // positions.
                    if (lines.Length == 2)
                    {
                        OpticsPartsList[index].ShortName = lines[0];
                        OpticsPartsList[index].LongName = lines[1];
                    }
                    index++;
                }
            }
            catch (Exception ex)
            {
                // Any exception in reading or parsing, including a file read error, is logged with
                // its full text and replaces the partly filled array with a single default entry.
                JallaRia_Log.Error("GetOpticsPartsListFromRsc failed. JALLARIA_SDK_OPT_FILETYPE:" + OptFileType.ToString());
                JallaRia_Log.Error(string.Format("{0}",ex));
                OpticsPartsList = new MIC_OpticsParts[] { MIC_OpticsParts.New() };
                result = false;
            }
            return result;
        }
        /// <summary>
        /// デディケイト要情報取得コマンド実行
        /// </summary>
        /// <param name="CommandString"></param>
        /// <param name="uiOutParam"></param>
        /// <returns></returns>
        public bool GetdCommand_UIntValue(string CommandString, ref uint[] uiOutParam)
        {
            bool bStatus = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = CommandString;
            // Sends through AppShared.JallaRiaSdk's driver rather than this object's field, as the
            // other dedicated-command helpers below do; only the result code decides the return,
            // and uiOutParam is not reset on failure.
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd, ref uiOutParam);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + CommandString + ",Result:" + eProc.ToString());
                bStatus = false;
            }
            return bStatus;
        }
        /// <summary>
        /// Signed counterpart of GetdCommand_UIntValue: same command flow and logging, with the
        /// reply written into an int array.
        /// </summary>
        public bool GetdCommand_IntValue(string CommandString, ref int[] iOutParam)
        {
            bool bStatus = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = CommandString;
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd, ref iOutParam);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + CommandString + ",Result:" + eProc.ToString());
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        /// Replaces uiOutParam with a new array of FUNCTION_COUNT slots and reads function IDs
        /// 1..FUNCTION_COUNT into slots 0..FUNCTION_COUNT-1. The &amp;= does not short-circuit, so
        /// every ID is queried even after a failure, and the result is false if any single read
        /// failed.
        /// </summary>
        public bool GetProgrammableSwitch(ref uint[] uiOutParam)
        {
            bool result = true;
            uiOutParam = new uint[Setting_Controller.FUNCTION_COUNT];

            // Carried across iterations and passed in as the seed for each read, so the value from
            // the previous function ID is what the next read starts from.
            uint outValue = 0;
            for(uint i = 0; i < Setting_Controller.FUNCTION_COUNT; ++i)
            {
                result &= GetProgrammableSwitch(i + 1, ref outValue);
                uiOutParam[i] = outValue;
            }

            return result;
        }

        public bool GetProgrammableSwitch(uint FunctionID, ref uint uiOutParam)
        {
            bool result = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            // The function ID is the only command data; the one-element output array is seeded
            // with the caller's value, and its first element is copied back to the caller even
            // when the command fails.
            uint[] param = { FunctionID };
            uint[] output = { uiOutParam };

            cmd.CommandString = Net.JALLARIA_DEDICATED_CMD.GET_PROGRAMMABLE_SWITCH;
            cmd.CommandDataSet(param);
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd, ref output);

            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error(string.Format("MIC_DedicatedCommand failed. Command:{0}, FunctionID:{1}, Result:{2}", cmd.CommandString, FunctionID, eProc.ToString()));
                result = false;
            }

            uiOutParam = output[0];

            return result;
        }


        /// <summary>
        /// デディケイト要情報設定コマンド実行
        /// </summary>
        /// <param name="CommandString"></param>
        /// <param name="uiInputParam"></param>
        /// <returns></returns>
        public bool SetdCommand_UIntValue(string CommandString, uint uiInputParam)
        {
            // The single value is wrapped in a one-element array as the command data; no reply is
            // read, only the result code.
            bool bStatus = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            uint[] uiParam = { uiInputParam };
            cmd.CommandString = CommandString;
            cmd.CommandDataSet(uiParam);
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + CommandString + ",Result:" + eProc.ToString());
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        /// Signed counterpart of SetdCommand_UIntValue, sending one int as the command data.
        /// </summary>
        public bool SetdCommand_IntValue(string CommandString, int iInputParam)
        {
            bool bStatus = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            int[] uiParam = { iInputParam };
            cmd.CommandString = CommandString;
            cmd.CommandDataSet(uiParam);
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + CommandString + ",Result:" + eProc.ToString());
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        /// An array whose length differs from FUNCTION_COUNT is rejected without sending anything;
        /// otherwise element i goes to function ID i+1, and every element is sent even after a
        /// failure.
        /// </summary>
        public bool SetProgrammableSwitch(uint[] uiJobIdList)
        {
            bool result = true;
            if (uiJobIdList.Length == Setting_Controller.FUNCTION_COUNT)
            {
                for (uint i = 0; i < Setting_Controller.FUNCTION_COUNT; ++i)
                {
                    result &= SetProgrammableSwitch(i + 1, uiJobIdList[i]);
                }
            }
            else
            {
                JallaRia_Log.Error(string.Format("MIC_DedicatedCommand failed. Command:{0},FunctionCount:{1}", Net.JALLARIA_DEDICATED_CMD.SET_PROGRAMMABLE_SWITCH, uiJobIdList.Length));
                result = false;
            }
            return result;
        }

        public bool SetProgrammableSwitch(uint FunctionID, uint JobID)
        {
            bool result = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            // Command data is the pair [FunctionID, JobID], with the function ID first.
            uint[] param = { FunctionID, JobID };

            cmd.CommandString = Net.JALLARIA_DEDICATED_CMD.SET_PROGRAMMABLE_SWITCH;
            cmd.CommandDataSet(param);
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + cmd.CommandString + ",Result:" + eProc.ToString());
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reports only whether the command returned OK; nothing is logged here.
        /// </summary>
        public bool SaveMetadatas()
        {
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = Net.JALLARIA_DEDICATED_CMD.SAVE_METADATAS;
            return (this._JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd) == Net.JALLARIA_LX_RESULT.LX_OK);
        }

        //--------------------------------------------------------------------------
        //
        //  Method:   GetMICData
        //  Purpose:  read the data of Jallaria
        //
        //  Parameters:
        //     DataMask
        //
        //  Return Value:
        //     MIC_Data
        //
        //--------------------------------------------------------------------------
        public Net.MIC_Data GetMICData(Net.JALLARIA_DATA_MASK DataMask)
        {
            // The mask selects which data are requested; on failure it is cleared to 0 so callers
            // can tell that nothing in the returned struct is valid.
            Net.MIC_Data dat = Net.MIC_Data.New();
            dat.uiDataUsageMask = DataMask;
            //Data取得処理
            var ret = this._JallaRiaMicDrv.MIC_DataGet(ref dat);

            if (ret != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                dat.uiDataUsageMask = 0;
                JallaRia_Log.Error("GetMICData failed. Result:" + ret.ToString());
            }

            return dat;
        }

        /// <summary>
        /// Failures are logged but not returned, so callers cannot tell whether the command took
        /// effect.
        /// </summary>
        public void SendCommand(string CommandString)
        {
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = CommandString;
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + CommandString + ",Result:" + eProc.ToString());
            }
        }
        /// <summary>
        /// strParam is sent as the command data and the reply goes to strOut; GetMode uses this
        /// with the mode number written as text.
        /// </summary>
        public bool GetdCommand_StrValue(string CommandString, string strParam, ref string strOut)
        {
            bool bStatus = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = CommandString;
            cmd.CommandDataSet(strParam);
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd, ref strOut);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + cmd.CommandString + ",Result:" + eProc.ToString());
                bStatus = false;
            }
            return bStatus;
        }
        /// <summary>
        /// String counterpart of the set helpers: strParam is the whole command data and no reply
        /// is read.
        /// </summary>
        public bool SetdCommand_StrValue(string CommandString, string strParam)
        {
            bool bStatus = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = CommandString;
            cmd.CommandDataSet(strParam);
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + cmd.CommandString + ",Result:" + eProc.ToString());
                bStatus = false;
            }
            return bStatus;
        }
        /// <summary>
        /// iVal is sent as the command data and the reply is written to iOut; GetMode relies on the
        /// reply echoing each requested address at the same position as in the request.
        /// </summary>
        public bool GetdCommand_IntArray(string CommandString, int[] iVal, ref int[] iOut)
        {
            bool bStatus = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = CommandString;
            cmd.CommandDataSet(iVal);
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd, ref iOut);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + cmd.CommandString + ",Result:" + eProc.ToString());
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        /// Sends the whole int array as command data without reading a reply; SetMode uses it for
        /// both the value and the enable arrays.
        /// </summary>
        public bool SetdCommand_IntArray(string CommandString, int[] iVal)
        {
            bool bStatus = true;
            Net.MIC_Command cmd = Net.MIC_Command.New();
            cmd.CommandString = CommandString;
            cmd.CommandDataSet(iVal);
            Net.JALLARIA_LX_RESULT eProc = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref cmd);
            if (eProc != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                JallaRia_Log.Error("MIC_DedicatedCommand failed. Command:" + cmd.CommandString + ",Result:" + eProc.ToString());
                bStatus = false;
            }
            return bStatus;
        }

        /// <summary>
        ///  モードパターン情報を取得する
        /// </summary>
        /// <param name="ModeInfos"></param>
        /// <returns></returns>
        public bool GetModeArray(ref ModeParts[] ModeInfos)
        {
            // Mode numbers are 1-based, so slot 0 holds mode 1; ModeInfos must already have at
            // least MAX_MODE_COUNT slots. Each slot gets a new ModeParts before reading, and every
            // mode is read even after a failure.
            bool result = true;
            for(int i = 1; i <= Setting_Mode.MAX_MODE_COUNT; ++i)
            {
                ModeInfos[i - 1] = new ModeParts();
                result &= GetMode(i, ref ModeInfos[i - 1]);
            }
            return result;
        }

        /// <summary>
        ///  モードパターン情報を取得する
        /// </summary>
        /// <param name="ModeInfo"></param>
        /// <returns></returns>
        public bool GetMode(int ModeNumber, ref ModeParts ModeInfo)
        {
            // Issues three queries in order: name, enable flags, then values. The enable flags are
            // collected first because the value step looks them up by address.
            bool bStatus = true;

            //モードネームを取得する
            string strReply = string.Empty;
            // The mode number is sent as decimal text. On failure strReply is still assigned to
            // Name, so the name can come back empty.
            bStatus &= GetdCommand_StrValue(Net.JALLARIA_DEDICATED_CMD.GET_MODE_PRESET_NAME, ModeNumber.ToString(), ref strReply);
            if (!bStatus)
            {
                JallaRia_Log.Error(string.Format("ModePreset[{0}] {1} failed.", ModeNumber, "GET_MODE_PRESET_NAME"));
            }
            // On failure strReply is still assigned, possibly an empty name.
            ModeInfo.Name = strReply;

            //各モードパターンの有効・無効を取得する
            int[] iIndex = {
                            ModeNumber,
                            (int)ModeCode.FilterTurret,                //フィルタターレット
                            0, 
                            (int)ModeCode.FilterShutter,               //フィルタシャッター
                            0, 
                            (int)ModeCode.OpticalPath,                 //光路切り替え
                            0,
                            (int)ModeCode.DIAShutter,                  //DIAシャッター光路切替
                            0, 
                            (int)ModeCode.DIALampSwitch,               //DIA透過スイッチ
                            0, 
                            (int)ModeCode.DIALampOpt,                  //DIAオプション
                            0,
                            (int)ModeCode.ZoomPort,                    //ズーム 
                            0,
                            (int)ModeCode.STIMBackPort,                //刺激背面ポート選択
                            0
                            };
            // The request is padded to 50 ints: the first 17 come from iIndex (the mode number,
            // then eight address/0 pairs) and the rest stay 0.
            int[] iRequest = new int[50];
            Dictionary<int, int> enableList = new Dictionary<int, int>();
            int[] iReply = new int[iRequest.Length];
            for (int i = 0; i < iIndex.Length; i++)
            {
                iRequest[i] = iIndex[i];
            }
            bool bResult = GetdCommand_IntArray(Net.JALLARIA_DEDICATED_CMD.GET_MODE_PRESET_ENABLE, iRequest, ref iReply);
            bStatus &= bResult;
            if (bResult)
            {
                // The reply is read as pairs from index 1, address at i and enable at i+1. The
                // walk stops at the first pair whose address is not echoed or is 0, so every later
                // pair is ignored after one mismatch.
                for (int i = 1; i < iIndex.Length; i += 2)
                {
                    int Address = iReply[i];
                    if (iRequest[i] != Address || Address == 0)
                    {
                        break;
                    }
                    int Enable = iReply[i + 1];
                    // The first enable seen for an address wins; a repeated address is logged and
                    // its later value ignored.
                    if (!enableList.ContainsKey(Address))
                    {
                        enableList.Add(Address, Enable);
                    }
                    else
                    {
                        JallaRia_Log.Error(String.Format("ModePreset[{0}] {1} ModeID {2} duplicated.", ModeNumber, "GET_MODE_PRESET_ENABLE", Address));
                    }
                }
            }
            else
            {
                JallaRia_Log.Error(String.Format("ModePreset[{0}] {1} failed.", ModeNumber, "GET_MODE_PRESET_ENABLE"));
                JallaRia_Log.Error(" => input " + string.Join<int>(", ", iRequest));
            }

            // Same request layout as the enable query, sent as a separate command for the preset
            // values.
            int[] iRequest2 = new int[50];
            int[] iReply2 = new int[iRequest2.Length];

            for (int i = 0; i < iIndex.Length; i++)
            {
                iRequest2[i] = iIndex[i];
            }
            bResult = GetdCommand_IntArray(Net.JALLARIA_DEDICATED_CMD.GET_MODE_PRESET_ADDRESS, iRequest2, ref iReply2);
            if (!bResult)
            {
                JallaRia_Log.Error(string.Format("ModePreset[{0}] {1} failed.", ModeNumber, "GET_MODE_PRESET_ADDRESS"));
                JallaRia_Log.Error(" => input " + string.Join<int>(", ", iRequest2));
            }
            bStatus &= bResult;
            if (bResult)
            {
                // Same pair walk and stopping rule as the enable reply, with the preset value at
                // i+1.
                for (int i = 1; i < iIndex.Length; i += 2)
                {
                    int Address = iReply2[i];
                    if (iRequest2[i] != Address || Address == 0)
                    {
                        break;
                    }
                    int Value = iReply2[i + 1];
                    // An address with no enable entry, for example after a failed enable query,
                    // counts as disabled, so GetPresetValue turns its value into NoSelectValue.
                    int Enable = 0;
                    if (enableList.ContainsKey(Address))
                    {
                        Enable = enableList[Address];
                    }
                    // Each known address sets its own ModeParts field; unknown addresses are
                    // ignored, and fields whose pair was never reached keep the values they had
                    // before the call.
                    switch (Address)
                    {
                        case (int)ModeCode.FilterTurret:
                            ModeInfo.FilterTurret = GetPresetValue(Value, Enable);
                            break;
                        case (int)ModeCode.FilterShutter:
                            ModeInfo.FilterShutter = GetPresetValue(Value, Enable);
                            break;
                        case (int)ModeCode.OpticalPath:
                            ModeInfo.OpticalPath = GetPresetValue(Value, Enable);
                            break;
                        case (int)ModeCode.DIAShutter:
                            ModeInfo.DIAShutter = GetPresetValue(Value, Enable);
                            break;
                        case (int)ModeCode.DIALampSwitch:
                            ModeInfo.DIALampSwitch = GetPresetValue(Value, Enable);
                            break;
                        case (int)ModeCode.DIALampOpt:
                            ModeInfo.DIALampOpt = GetPresetValue(Value, Enable);
                            break;
                        case (int)ModeCode.ZoomPort:
                            ModeInfo.ZoomPort = GetPresetValue(Value, Enable);
                            break;
                        case (int)ModeCode.STIMBackPort:
                            ModeInfo.STIMBackPort = GetPresetValue(Value, Enable);
                            break;
                        default:
                            break;
                    }
                }
            }
            return bStatus;
        }

        /// <summary>
        ///  モードパターン情報を設定する
        /// </summary>
        /// <param name="ModeInfos"></param>
        /// <returns></returns>
        public bool SetModeArray(ModeParts[] ModeInfos)
        {
            bool result = true;
            // Writes modes 1..MAX_MODE_COUNT from slots 0..MAX_MODE_COUNT-1; every mode is sent
            // even after a failure, and ModeInfos must hold at least that many slots.
            for (int i = 1; i <= Setting_Mode.MAX_MODE_COUNT; ++i)
            {
                result &= SetMode(i, ModeInfos[i - 1]);
            }
            return result;
        }

        /// <summary>
        /// Sends four commands in a fixed order: name, values, enables, then a user command made of
        /// a fixed prefix plus the mode number and ",1" (mode 3 gives "4223,1"). The &amp;= does
        /// not short-circuit, so all four are sent even if an earlier one fails.
        /// </summary>
        public bool SetMode(int ModeNumber, ModeParts ModeInfo)
        {
            bool bStatus = true;

            //モード名を設定する
            string setVal = string.Format("{0},{1}", ModeNumber, ModeInfo.Name);
            // The name goes as "number,name": mode 3 named "GFP" is sent as "3,GFP".
            bStatus &= SetdCommand_StrValue(Net.JALLARIA_DEDICATED_CMD.SET_MODE_PRESET_NAME, setVal);
            int[] presetVals = CreatePresetValArray(ModeNumber, ModeInfo);
            bStatus &= SetdCommand_IntArray(Net.JALLARIA_DEDICATED_CMD.SET_MODE_PRESET_ADDRESS, presetVals);
            int[] presetEnable = CreatePresetEnableArray(ModeNumber, ModeInfo);
            bStatus &= SetdCommand_IntArray(Net.JALLARIA_DEDICATED_CMD.SET_MODE_PRESET_ENABLE, presetEnable);
            //ポイント DLL内部でモード切り替えも行うように設定する
            bStatus &= SetdCommand_StrValue(Net.JALLARIA_DEDICATED_CMD.SET_USER_COMMAND, string.Format("422{0},1", ModeNumber));
            return bStatus;
        }

        /// <summary>
        /// Packs only the fields that differ from NoSelectValue, each as address then value, in a
        /// fixed order, and closes with a 0. Eighteen slots fit the mode number, all eight pairs
        /// and the closing 0. Example: only FilterTurret=2 and ZoomPort=1 set gives [mode, 140, 2,
        /// 188, 1, 0, ...].
        /// </summary>
        private int[] CreatePresetValArray(int ModeNumber, ModeParts ModeInfo)
        {
            int[] retArray = new int[18]; //ModeNumber：1 + (Address + Value) * 8 + 終端：1 = 18

            int index = 0;
            retArray[index] = ModeNumber;

            if(ModeInfo.FilterTurret != NoSelectValue)
            {
                index++;
                retArray[index] = (int)ModeCode.FilterTurret;
                index++;
                retArray[index] = ModeInfo.FilterTurret;
            }
            if (ModeInfo.FilterShutter != NoSelectValue)
            {
                index++;
                retArray[index] = (int)ModeCode.FilterShutter;
                index++;
                retArray[index] = ModeInfo.FilterShutter;
            }
            if (ModeInfo.OpticalPath != NoSelectValue)
            {
                index++;
                retArray[index] = (int)ModeCode.OpticalPath;
                index++;
                retArray[index] = ModeInfo.OpticalPath;
            }
            if(ModeInfo.DIAShutter != NoSelectValue)
            {
                index++;
                retArray[index] = (int)ModeCode.DIAShutter;
                index++;
                retArray[index] = ModeInfo.DIAShutter;
            }
            if(ModeInfo.DIALampSwitch != NoSelectValue)
            {
                index++;
                retArray[index] = (int)ModeCode.DIALampSwitch;
                index++;
                retArray[index] = ModeInfo.DIALampSwitch;
            }
            if(ModeInfo.DIALampOpt != NoSelectValue)
            {
                index++;
                retArray[index] = (int)ModeCode.DIALampOpt;
                index++;
                retArray[index] = ModeInfo.DIALampOpt;
            }
            if(ModeInfo.ZoomPort != NoSelectValue)
            {
                index++;
                retArray[index] = (int)ModeCode.ZoomPort;
                index++;
                retArray[index] = ModeInfo.ZoomPort;
            }
            if(ModeInfo.STIMBackPort != NoSelectValue)
            {
                index++;
                retArray[index] = (int)ModeCode.STIMBackPort;
                index++;
                retArray[index] = ModeInfo.STIMBackPort;
            }
            // The closing 0 follows the last packed pair; with no field selected the array is
            // [mode, 0, ...].
            index++;
            retArray[index] = 0;

            return retArray;
        }
        /// <summary>
        /// Unlike the value array, this lists every address whether or not it is selected: 1 when
        /// the field differs from NoSelectValue, 0 otherwise. The X, Y and Z stage pairs are always
        /// sent with 0, slot 23 holds the closing 0, and the rest of the 50 slots stay 0.
        /// </summary>
        private int[] CreatePresetEnableArray(int ModeNumber, ModeParts ModeInfo)
        {
            int[] retArray = new int[50];

            int index = 0;
            retArray[index] = ModeNumber;
            index++;
            retArray[index] = (int)ModeCode.FilterTurret;
            index++;
            retArray[index] = GetPresetEnable(ModeInfo.FilterTurret);
            index++;
            retArray[index] = (int)ModeCode.FilterShutter;
            index++;
            retArray[index] = GetPresetEnable(ModeInfo.FilterShutter);
            index++;
            retArray[index] = (int)ModeCode.OpticalPath;
            index++;
            retArray[index] = GetPresetEnable(ModeInfo.OpticalPath);
            index++;
            retArray[index] = (int)ModeCode.DIAShutter;
            index++;
            retArray[index] = GetPresetEnable(ModeInfo.DIAShutter);
            index++;
            retArray[index] = (int)ModeCode.DIALampSwitch;
            index++;
            retArray[index] = GetPresetEnable(ModeInfo.DIALampSwitch);
            index++;
            retArray[index] = (int)ModeCode.DIALampOpt;
            index++;
            retArray[index] = GetPresetEnable(ModeInfo.DIALampOpt);
            index++;
            retArray[index] = (int)ModeCode.ZoomPort;
            index++;
            retArray[index] = GetPresetEnable(ModeInfo.ZoomPort);
            index++;
            retArray[index] = (int)ModeCode.STIMBackPort;
            index++;
            retArray[index] = GetPresetEnable(ModeInfo.STIMBackPort);
            index++;
            retArray[index] = (int)ModeCode.Xstage;
            index++;
            retArray[index] = 0;
            index++;
            retArray[index] = (int)ModeCode.Ystage;
            index++;
            retArray[index] = 0;
            index++;
            retArray[index] = (int)ModeCode.Zstage;
            index++;
            retArray[index] = 0;
            index++;
            retArray[index] = 0;

            return retArray;
        }
        /// <summary>
        /// Returns 1 for any value other than NoSelectValue and 0 for NoSelectValue itself.
        /// </summary>
        private int GetPresetEnable(int val)
        {
            int retVal = 0;
            if (val != NoSelectValue)
            {
                retVal = 1;
            }
            return retVal;
        }
        /// <summary>
        /// Reverses GetPresetEnable when reading a preset: an enable of 0 discards the value, and
        /// any non-zero enable keeps it.
        /// </summary>
        private int GetPresetValue(int val, int enable)
        {
            int retVal = val;
            if (enable == 0)
            {
                retVal = NoSelectValue;
            }
            return retVal;
        }

        /// <summary>
        /// Public instance field copied from ModeParts.NoSelectValue when this object is created;
        /// every preset comparison in this class uses it, so reassigning it changes which values
        /// count as unselected.
        /// </summary>
        public int NoSelectValue = ModeParts.NoSelectValue;

        /// <summary>
        /// Requests both the X and Y range logs; their arrays hold valid data only when the
        /// returned usage mask is non-zero.
        /// </summary>
        public Net.MIC_MetaData GetXYLimitsMetaData()
        {
            Net.JALLARIA_MICMETADATA_MASK XYLimitsMask = 0;
            XYLimitsMask |= Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_XRangeLog;
            XYLimitsMask |= Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_YRangeLog;

            return MICMetadataGet(XYLimitsMask);
        }

        /// <summary>
        /// Location picks the array slot to change. Only axes whose value actually changes go into
        /// the write mask; if neither changes, the method returns OK without writing anything.
        /// </summary>
        public Net.JALLARIA_LX_RESULT SetXYLimitsMetaData(int Xpos, int Ypos, int Location)
        {
            Net.JALLARIA_MICMETADATA_MASK XYLimitsMask = 0;
            XYLimitsMask |= Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_YRangeLog;
            XYLimitsMask |= Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_XRangeLog;
            Net.MIC_MetaData metaData = MICMetadataGet(XYLimitsMask);

            Net.JALLARIA_MICMETADATA_MASK SetMetaDataMask = 0;
            if (metaData.iXYStage_XRangeLog[Location] != Xpos)
            {
                SetMetaDataMask |= Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_XRangeLog;
                metaData.iXYStage_XRangeLog[Location] = Xpos;
            }
            if (metaData.iXYStage_YRangeLog[Location] != Ypos)
            {
                SetMetaDataMask |= Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_YRangeLog;
                metaData.iXYStage_YRangeLog[Location] = Ypos;
            }

            if (SetMetaDataMask == 0)
            {
                return Net.JALLARIA_LX_RESULT.LX_OK;
            }

            string message = "";
            // The range check covers only the changed axes. An axis out of range stops the write
            // below, and the message is shown afterwards.
            if (Location == UPPER_LEFT)
            {
                // On the negative side, X must lie within -340000..-10000 and Y within
                // -270000..-10000, bounds included. Example: Xpos -5000 is above -10000, so a
                // message is added and nothing is written.
                if ((SetMetaDataMask & Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_XRangeLog) != 0)
                {
                    if (Xpos < -340000 || Xpos > -10000)
                    {
                        message += "X Left limit is out of range. X Left limit can be in range < -34000um to -1000um >.\n";
                    }
                }
                if ((SetMetaDataMask & Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_YRangeLog) != 0)
                {
                    if (Ypos < -270000 || Ypos > -10000)
                    {
                        message += "Y Lower limit is out of range. Y Lower limit can be in range < -27000um to -1000um >.\n";
                    }
                }
            }
            else 
            {
                // Any Location other than UPPER_LEFT uses the mirrored bounds: X within
                // 10000..340000 and Y within 10000..270000.
                if ((SetMetaDataMask & Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_XRangeLog) != 0)
                {
                    if (Xpos > 340000 || Xpos < 10000)
                    {
                        message += "X Right limit is out of range. X Right limit can be in range < 1000um to 34000um >.\n";
                    }
                }
                if ((SetMetaDataMask & Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_YRangeLog) != 0)
                {
                    if (Ypos > 270000 || Ypos < 10000)
                    {
                        message += "Y Upper limit is out of range. Y Lower limit can be in range < 1000um; 27000um >.\n";
                    }
                }
            }
            // Only the changed axes are marked for writing, so the driver writes back just those
            // arrays.
            metaData.uiMetaDataUsageMask = SetMetaDataMask;
            // This default stays when a range message blocks the write, so in that case the caller
            // receives LX_ERR_INVALIDARG.
            Net.JALLARIA_LX_RESULT ret = Net.JALLARIA_LX_RESULT.LX_ERR_INVALIDARG;
            if (message == "")
            {
                ret = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_MetadataSet(ref metaData);
            }
            if (ret != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                // The driver rejected the write without any range problem, and the user is told
                // that the current position is on the software limit.
                if(message == "")   //除外設定リミット値0地点の影響
                {
                     message = "Current XY position is on software limit.";
                }
                JallaRia_Log.Error(string.Format("MIC_MetadataSet is failed. Result:{0} X {1} Y {2} {3}", ret.ToString(), Xpos, Ypos, Location));
            }
            // A failed write can be logged twice, once in each block, before the message is shown
            // in a modal box.
            if (message != "")
            {
                JallaRia_Log.Error(string.Format("MIC_MetadataSet is failed. Result:{0} X {1} Y {2} {3}", ret.ToString(), Xpos, Ypos, Location));
                JallaRia_MsgBox.Show(message, "JALLARIA SetupTool", MessageBoxButtons.OK);
            }
            return ret;
        }
        /// <summary>
        /// Resets the chosen corner to the widest values, (-340000, -270000) for slot 0 and
        /// (340000, 270000) for slot 1; both axes are written even if unchanged. A Location other
        /// than 0 or 1 throws when indexing pPoint.
        /// </summary>
        public Net.JALLARIA_LX_RESULT ClearXYLimitsMetaData(int Location)
        {
            //MIC_METADATA_MASK_XYStage_XRangeLog・MIC_METADATA_MASK_XYStage_YRangeLog を元に戻す。
            Net.JALLARIA_MICMETADATA_MASK XYLimitsMask = 0;
            XYLimitsMask |= Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_YRangeLog;
            XYLimitsMask |= Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_XYStage_XRangeLog;
            Net.MIC_MetaData metaData = MICMetadataGet(XYLimitsMask);
            Point[] pPoint = { new Point(-340000, -270000), new Point(340000, 270000) };
            
            metaData.uiMetaDataUsageMask = XYLimitsMask;
            int x = pPoint[Location].X;
            int y = pPoint[Location].Y;
            metaData.iXYStage_XRangeLog[Location] = x;
            metaData.iXYStage_YRangeLog[Location] = y;

            Net.JALLARIA_LX_RESULT ret = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_MetadataSet(ref metaData);
            if (ret != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                string message = "Current XY position is on software limit.";
                JallaRia_Log.Error(string.Format("ClearXYLImitsMetadata() MIC_MetadataSet is failed. Result:{0},{1} X {2} Y {3} {4}", message, ret.ToString(), x, y, Location));
                JallaRia_MsgBox.Show(message, "JALLARIA SetupTool", MessageBoxButtons.OK);
            }
            return ret;
        }

        /// <summary>
        /// The range -1000000..200000 is checked before anything else and a rejected value shows a
        /// message without writing. An unchanged value returns true without writing, and only the
        /// UPPER_Z slot is ever changed.
        /// </summary>
        public bool SetZLimitMetadata(int Zpos)
        {
            Net.JALLARIA_MICMETADATA_MASK ZLimitsMask = Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_ZDrive_RangeLog;

            Net.MIC_MetaData metaData = MICMetadataGet(ZLimitsMask);
            string message;
            if (Zpos < -1000000 || Zpos > 200000)
            {
                message = "Z limit is out of range. Z limit can be in range < -10000um; 2000um >.";
                JallaRia_Log.Error("MIC_MetadataSet is failed. Result:'" + message + "'");
                JallaRia_MsgBox.Show(message, "JALLARIA SetupTool", MessageBoxButtons.OK);
                return false;
            }
            if (metaData.iZDrive_RangeLog[UPPER_Z] == Zpos)
            {
                return true;
            }
            metaData.iZDrive_RangeLog[UPPER_Z] = Zpos;

            metaData.uiMetaDataUsageMask = Net.JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_ZDrive_RangeLog;
            Net.JALLARIA_LX_RESULT ret = AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_MetadataSet(ref metaData);
            if (ret != Net.JALLARIA_LX_RESULT.LX_OK)
            {
                message = "Current Z position is on software limit.";
                JallaRia_Log.Error("MIC_MetadataSet is failed. Result:" + message + "," + ret.ToString());
                JallaRia_MsgBox.Show(message, "JALLARIA SetupTool", MessageBoxButtons.OK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Restores the upper Z limit to 200000, the top of the accepted range; it goes through the
        /// same comparison and write, so it can show the same software-limit message.
        /// </summary>
        public bool ClearZLimitMetadata()
        {
            return SetZLimitMetadata(200000);
        }
    }
}
