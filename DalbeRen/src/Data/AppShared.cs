/*
 * Keeps process-wide state for the setup tool: one private instance backs static accessors for the
 * SDK wrapper, three settings objects and the device metadata, next to a static list of open setup
 * forms. Settings reach this state by one of three paths. LoadSettings reads the whole object from
 * the settings file. ImportMicSettings replaces only the MicSettings part from a chosen file and
 * then sends its limits and modes to the device. ReceiveData fills Settings from the device
 * through GetMicMetadata and GetSettings. After a load, or after a receive that succeeds,
 * InitialSettings and SendSettings become separate binary deep copies of Settings. Registered
 * forms are told to refresh their GUI after an import and to reload their lists after a receive.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DalbeRen.File;
using CalbeTo.Net;
using DalbeRen.Util;

namespace DalbeRen.Data
{
    class AppShared
    {
        /// <summary>
        /// The private constructor makes the instance created in Instance the only one, so every
        /// static accessor reads and writes the same fields.
        /// </summary>
        private AppShared() { }

        /// <summary>
        /// Created once when the type is initialized; the static properties all go through it.
        /// </summary>
        private static AppShared Instance { get; } = new AppShared();

        /// <summary>
        /// Has a getter only, so callers can use the SDK object but cannot replace it.
        /// </summary>
        public static JallaRia_Sdk JallaRiaSdk                  { get { return Instance._JallaRiaSdk; } }

        private JallaRia_Sdk _JallaRiaSdk = new JallaRia_Sdk();

        //----------------------------
        // Setup items
        //----------------------------
        public static List<Form> SetupItemList { get; } = new List<Form>();

        /// <summary>
        /// Calls SetupItem_UpdateGUI on each registered form that derives from SetupItemFormBase
        /// and skips any other Form in the list; an empty list does nothing.
        /// </summary>
        public static void SetupItem_UpdateGUI()
        {
            foreach (Form f in SetupItemList)
            {
                if (f is SetupItems.SetupItemFormBase)
                {
                    ((SetupItems.SetupItemFormBase)f).SetupItem_UpdateGUI();
                }
            }
        }

        //----------------------------
        // Settings
        //----------------------------
        public static JallaRia_Settings Settings          { get { return Instance._Settings; }               set { Instance._Settings = value; } }
        /// <summary>
        /// Working settings. LoadSettings and ImportMicSettings fill this field through ref, and
        /// GetSettings writes device values into it.
        /// </summary>
        private JallaRia_Settings _Settings = new JallaRia_Settings();

        /// <summary>
        /// A snapshot taken right after a load or a successful receive, held as an object separate
        /// from Settings.
        /// </summary>
        public static JallaRia_Settings InitialSettings   { get { return Instance._InitialSettings; }        set { Instance._InitialSettings = value; } }
        private JallaRia_Settings _InitialSettings = new JallaRia_Settings();

        /// <summary>
        /// A second copy of the same snapshot, kept apart from InitialSettings so the two can
        /// change independently.
        /// </summary>
        public static JallaRia_Settings SendSettings      { get { return Instance._SendSettings; }            set { Instance._SendSettings = value; } }
        private JallaRia_Settings _SendSettings = new JallaRia_Settings();

        /// <summary>
        /// Starts from MIC_MetaData.New() and is replaced each time GetMicMetadata runs.
        /// </summary>
        public static MIC_MetaData MicMetaData { get; set; } = MIC_MetaData.New();

        public static void LoadSettings()
        {
            JallaRia_Log.Info(">> Load Settings");
            // The Import result is ignored. Import assigns only after deserialization succeeds, so
            // on failure Settings keeps its previous value and the copies below are taken from
            // that value.
            RW_XmlFile<JallaRia_Settings>.Import(JallaRia_Settings.FilePath, ref Instance._Settings);

            // Binary deep copies share no objects with Settings, so later edits to Settings do not
            // reach either snapshot.
            Instance._InitialSettings = Instance._Settings.DeepCloneByBinary();
            Instance._SendSettings = Instance._Settings.DeepCloneByBinary();
        }

        public static void SaveSettings()
        {
            JallaRia_Log.Info(">> Save Settings");
            // Only Settings is written; InitialSettings and SendSettings are not saved.
            RW_XmlFile<JallaRia_Settings>.Export(JallaRia_Settings.FilePath, Instance._Settings);
        }

        /// <summary>
        /// The return value reflects only the file import. Device failures are reported through
        /// message boxes and do not change it. If the import fails, MicSettings keeps its old
        /// values, and those values are still sent to the device.
        /// </summary>
        public static bool ImportMicSettings(String FilePath)
        {
            JallaRia_Log.Info(">> Import Settings");
            JallaRia_Log.Info("Path: " + FilePath);

            bool b = RW_XmlFile<JallaRia_MicSettings>.Import(FilePath, ref Instance._Settings.MicSettings);

            // Read after the import, so it points at the newly deserialized object.
            JallaRia_MicDirectSettings mdc  = Instance._Settings.MicSettings.MicDirectSettings;
            JALLARIA_LX_RESULT Result       = 0;

            // Results are OR-combined, so any nonzero code makes the total differ from LX_OK.
            Result |= JallaRiaSdk.SetXYLimitsMetaData(mdc.UpperLeft_X, mdc.UpperLeft_Y, JallaRia_Sdk.UPPER_LEFT);
            Result |= JallaRiaSdk.SetXYLimitsMetaData(mdc.LowerRight_X, mdc.LowerRight_Y, JallaRia_Sdk.LOWER_RIGHT);

            // This call returns a bool rather than a result code, so a failure is mapped to
            // LX_ERR_FAIL and takes part in the same check as the XY limits.
            bool set = JallaRiaSdk.SetZLimitMetadata(mdc.Upper_Z);

            if (false == set)
            {
                Result = JALLARIA_LX_RESULT.LX_ERR_FAIL;
            }

            JallaRia_Log.Info("Set Upper_Z limit. Z :" + mdc.Upper_Z + " IsSet :" + set);

            if (JALLARIA_LX_RESULT.LX_OK != Result)
            {
                JallaRia_MsgBox.Show("Limit Setting was faild.", "JALLARIA SetupTool", MessageBoxButtons.OK);
            }


            // The mode list is sent even if setting the limits failed.
            set = JallaRiaSdk.SetModeArray(mdc.Mode.ModeList);

            if (false == set)
            {
                JallaRia_MsgBox.Show("Mode Setting was faild.", "JALLARIA SetupTool", MessageBoxButtons.OK);
            }

            // Forms refresh even when the import or a device call failed.
            SetupItem_UpdateGUI();

            return b;
        }

        public static bool ExportMicSettings(String FilePath)
        {
            JallaRia_Log.Info(">> Export Settings");
            JallaRia_Log.Info("Path: " + FilePath);

            // Writes the same MicSettings subtree that ImportMicSettings reads, so an exported
            // file can be imported again.
            return RW_XmlFile<JallaRia_MicSettings>.Export(FilePath, Instance._Settings.MicSettings);
        }


        //----------------------------
        // Mic
        //----------------------------
        public static bool ReceiveData(Form parent)
        {
            // The snapshots are refreshed only on full success. After a partial failure, Settings
            // already holds the values that were read, while InitialSettings and SendSettings keep
            // their older copies.
            bool b = GetSettings();

            if (b)
            {
                InitialSettings = Settings.DeepCloneByBinary();
                SendSettings    = Settings.DeepCloneByBinary();
            }
            else
            {
                JallaRia_MsgBox.Show(parent, "Failed get settings.", "Error", MessageBoxButtons.OK);
            }

            // Lists are reloaded whether or not the read succeeded.
            foreach (Form f in SetupItemList)
            {
                if (f is SetupItems.SetupItemFormBase)
                {
                    ((SetupItems.SetupItemFormBase)f).LoadMicLists();
                }
            }

            return b;
        }

        //----------------------------
        // Mic
        //----------------------------
        public static OptParts[] OptFilterCnvList = null;

        /// <summary>
        /// Fills Settings.MicSettings from the device and from the metadata. Each device call is
        /// ANDed into b, so one failure makes the result false, but the remaining reads still run.
        /// </summary>
        private static bool GetSettings()
        {
            bool b = true;
            Settings.MicSettings.MicSendSettings.Refresh();
            // Must run before the objective, filter and range reads below, because they all use
            // MicMetaData. Its return value is ignored.
            GetMicMetadata();

            JallaRia_MicSendSettings msc = Settings.MicSettings.MicSendSettings;
            JallaRia_MicDirectSettings mdc = Settings.MicSettings.MicDirectSettings;

            // One-element buffers reused by every call, so each reading is copied out before the
            // next call overwrites it.
            int[] iVal = new int[1];
            uint[] uiVal = new uint[1];

            // DIA Lamp
            b &= JallaRiaSdk.GetdCommand_IntValue(JALLARIA_DEDICATED_CMD.GET_DIA_MOUNTED, ref iVal);
            msc.Connection.DIALamp = iVal[0];


            // Objective
            for (int i = 0; i < Setting_OptDevice.MAX_OBJECTIVE_COUNT; ++i)
            {
                // Assumes the metadata array has at least MAX_OBJECTIVE_COUNT entries; a shorter
                // array throws IndexOutOfRangeException.
                msc.OptDevice.ObjectiveList[i].Set_MicObjective(MicMetaData.sNosepieceObjective[i]);
            }

            // Turret 1 Filter
            // Back Port
            for (int i = 0; i < Setting_OptDevice.MAX_OPTICSPARTS_COUNT; i++)
            {
                // Filter
                msc.OptDevice.FilterList[i].Set_MicOptParts(MicMetaData.sTurret1Filter[i]);

                // Back port
                msc.OptDevice.STIMBackPort[i].Set_MicOptParts(MicMetaData.sStimBackPort[i]);
            }

            // Hardware
            bool bIsFilterCtrlAvailable = (JallaRiaSdk.FL_IsMounted & JallaRiaSdk.FilterControlType_IsValid);

            // These mount flags decide which groups of device values are read below.
            bool bIsBackPortMounted = JallaRiaSdk.StimPort_IsMounted;
            bool bIsZDriveMounted = JallaRiaSdk.ZDrive_IsMounted;
            bool bIsXYStageMounted = JallaRiaSdk.XYStage_IsMounted;

            // Zeroed first, so a missing Z drive leaves 0 in these fields rather than the values
            // from an earlier read.
            msc.Movement.ZEscape = 0;
            msc.Movement.ZstageInitialize = 0;
            // Z stage
            if (bIsZDriveMounted)
            {
                b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_ZESCAPE_POS, ref uiVal);
                msc.Movement.ZEscape = uiVal[0];

                b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_ZDRIVE_INITIALIZE_POS, ref uiVal);
                msc.Movement.ZstageInitialize = uiVal[0];
            }

            // Turret 1 Filter
            if (bIsFilterCtrlAvailable)
            {
                b &= JallaRiaSdk.GetdCommand_IntValue(JALLARIA_DEDICATED_CMD.GET_TURRET1_TORQUE, ref iVal);
                msc.Movement.TurretTorque = iVal[0];

                b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_FILTERSHUTTER_INITIALIZE_POS, ref uiVal);
                msc.Movement.FilterShutterInitializePos = uiVal[0];
            }

            // Back Port
            if (bIsBackPortMounted)
            {
                b &= JallaRiaSdk.GetdCommand_IntValue(JALLARIA_DEDICATED_CMD.GET_STIM_BACKPORT_TORQUE, ref iVal);
                msc.Movement.StimTorque = iVal[0];
            }

            // XYステージの最大値・最小値を取得

            if (bIsXYStageMounted)
            {
                // The limits come from the metadata rather than from a device command, so they do
                // not affect b. ImportMicSettings later sends these same fields back.
                mdc.UpperLeft_X = MicMetaData.iXYStage_XRangeLog[JallaRia_Sdk.UPPER_LEFT];
                mdc.UpperLeft_Y = MicMetaData.iXYStage_YRangeLog[JallaRia_Sdk.UPPER_LEFT];

                mdc.LowerRight_X = MicMetaData.iXYStage_XRangeLog[JallaRia_Sdk.LOWER_RIGHT];
                mdc.LowerRight_Y = MicMetaData.iXYStage_YRangeLog[JallaRia_Sdk.LOWER_RIGHT];
            }


            // Zdriveの上限値を取得
            if (bIsZDriveMounted)
            {
                // Taken from the metadata's Z range in the same way; this is the value
                // SetZLimitMetadata receives on import.
                mdc.Upper_Z = MicMetaData.iZDrive_RangeLog[JallaRia_Sdk.UPPER_Z];
            }

            // Controller
            uint[] puiFuncList = null;
            // The switch list is always read and its result counts toward b, but it is stored only
            // when a Z drive is mounted.
            b &= JallaRiaSdk.GetProgrammableSwitch(ref puiFuncList);

            if (bIsZDriveMounted)
            {
                msc.Controller.FunctionList = puiFuncList;

                b &= JallaRiaSdk.GetdCommand_IntValue(JALLARIA_DEDICATED_CMD.GET_KNOB_Z_ENABLE, ref iVal);
                msc.Controller.ZEnable = iVal[0];

                b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_KNOB_Z_DIRECTION, ref uiVal);
                msc.Controller.Zdirection = uiVal[0];

                b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_KNOB_Z_SPEED, ref uiVal);
                msc.Controller.Zspeed = uiVal[0];
            }


            if (bIsXYStageMounted)
            {
                b &= JallaRiaSdk.GetdCommand_IntValue(JALLARIA_DEDICATED_CMD.GET_KNOB_X_ENABLE, ref iVal);
                msc.Controller.XEnable = iVal[0];

                b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_KNOB_X_DIRECTION, ref uiVal);
                msc.Controller.Xdirection = uiVal[0];

                b &= JallaRiaSdk.GetdCommand_IntValue(JALLARIA_DEDICATED_CMD.GET_KNOB_Y_ENABLE, ref iVal);
                msc.Controller.YEnable = iVal[0];

                b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_KNOB_Y_DIRECTION, ref uiVal);
                msc.Controller.Ydirection = uiVal[0];

                b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_KNOB_XY_SPEED, ref uiVal);
                msc.Controller.XYspeed = uiVal[0];
            }

            // Read whatever hardware is mounted.
            b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_SWITCH_ENABLE, ref uiVal);
            msc.Controller.SwitchEnable = uiVal[0];

            b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_UNIT_BUTTON, ref uiVal);
            msc.Controller.UnitButton = uiVal[0];

            // Indicator
            b &= JallaRiaSdk.GetdCommand_UIntValue(JALLARIA_DEDICATED_CMD.GET_BUZZER, ref uiVal);
            msc.Indicator.buzzer = uiVal[0];

            // Mode
            ModeParts[] mp = new ModeParts[Setting_Mode.MAX_MODE_COUNT];

            // mp is preallocated with MAX_MODE_COUNT entries and passed by ref. Whatever array
            // comes back replaces ModeList.
            b &= JallaRiaSdk.GetModeArray(ref mp);
            mdc.Mode.ModeList = mp;



            return b;
        }
        private static bool GetMicMetadata()
        {
            // Requests the full mask and replaces the shared metadata, so it always returns true.
            MicMetaData = JallaRiaSdk.MICMetadataGet(JALLARIA_MICMETADATA_MASK.MIC_METADATA_MASK_FULL);
            return true;
        }

        /// <summary>
        /// Returns null, not an empty array, when the dedicated command does not return LX_OK.
        /// Otherwise it returns one Objective per device entry, in device order.
        /// </summary>
        public static Objective[] Get_MICObjectives()
        {
            Objective[] lResult = null;

            MIC_Objective[] lObjs = null;
            MIC_Command lCmd = MIC_Command.New();
            lCmd.CommandString = JALLARIA_DEDICATED_CMD.GET_OBJECTIVES_LIST;
            if (JALLARIA_LX_RESULT.LX_OK == JallaRiaSdk.JallaRiaMicDrv.MIC_DedicatedCommand(ref lCmd, out lObjs))
            {
                lResult = new Objective[lObjs.Length];
                for (int i = 0; i < lObjs.Length; ++i)
                {
                    lResult[i] = new Objective(lObjs[i]);
                }
            }

            return lResult;
        }
        /// <summary>
        /// Builds a list with the device objectives first, then each non-empty extra objective from
        /// the settings, in list order.
        /// </summary>
        public static List<Objective> Get_MergeObjectives()
        {
            JallaRia_MicSendSettings    msc    = Settings.MicSettings.MicSendSettings;
            // When the device list cannot be read, only the extra objectives are returned.
            List<Objective>         results = (Get_MICObjectives() ?? new Objective[0]).ToList();

            // Iterates over a ToList copy of the extra list.
            foreach (var obj in msc.OptDeviceEx.ObjectiveExList.ToList())
            {
                if(false == obj.IsEmpty())
                {
                    results.Add(obj);
                }
            }

            // Objective is a class, so the extra objectives here are the same instances as in
            // ObjectiveExList. The rename changes Series in the stored settings too, for example
            // "Lmbd 20x" becomes "λ 20x".
            foreach (var obj in results)
            {
                // ギリシャ文字の＂λ＂を＂Lmbd＂から訂正
                obj.Series = obj.Series.Replace("Lmbd", "λ");
            }

            return results;
        }

    }
}
