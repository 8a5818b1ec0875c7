/*
 * Holds the microscope settings as serializable data classes: JallaRia_MicSendSettings gathers
 * nine setup sections, and JallaRia_MicDirectSettings holds stage coordinates and a table of eight
 * modes. Optics parts and objectives are copied to and from the MIC_ types by their Set_ and Get_
 * methods, which reshape names, wavelengths, magnification and NA between the two forms. Each
 * array is filled with default instances when it is built, so a new object has no null slot.
 * ModeParts uses -1 for a position with nothing selected.
 */
using System;
using CalbeTo.Net;

namespace DalbeRen.Data
{
    /// <summary>
    /// Its nine values, 0 to 8, follow the same order as the nine section properties of
    /// JallaRia_MicSendSettings.
    /// </summary>
    public enum SETUPITEM_FORM
    {
        SYSTEM = 0,
        CONNECTION,
        OPTDEV,
        OPTDEVEX,
        MOVEMENT,
        CONTOROLLER,
        INDICATOR,
        IMPORT,
        INFORMATION
    }

    [Serializable()]
    public class JallaRia_MicSendSettings
    {
        #region アクセサ
        public Setting_System System { get; set; } = new Setting_System();
        public Setting_Connection Connection { get; set; } = new Setting_Connection();
        public Setting_OptDevice OptDevice { get; set; } = new Setting_OptDevice();
        public Setting_OptDeviceEx OptDeviceEx { get; set; } = new Setting_OptDeviceEx();
        public Setting_Movement Movement { get; set; } = new Setting_Movement();
        public Setting_Controller Controller { get; set; } = new Setting_Controller();
        public Setting_Indicator Indicator { get; set; } = new Setting_Indicator();
        public Setting_Import Import { get; set; } = new Setting_Import();
        public Setting_Information Information { get; set; } = new Setting_Information();
        #endregion

        /// <summary>
        /// Swaps in fresh OptDevice and OptDeviceEx objects, so every objective and optics part
        /// goes back to empty while the other seven sections keep their values.
        /// </summary>
        public void Refresh()
        {
            OptDevice = new Setting_OptDevice();
            OptDeviceEx = new Setting_OptDeviceEx();
        }
    }

    [Serializable()]
    public class Setting_System
    {
    }

    [Serializable()]
    public class Setting_Connection
    {
        public int Nosepiece = 0;
        public int DIALamp = 0;
    }

    [Serializable()]
    public class Setting_OptDevice
    {
        #region 定数
        public const int MAX_OBJECTIVE_COUNT = 2;
        public const int MAX_OPTICSPARTS_COUNT = 6;
        #endregion

        /// <summary>
        /// The initializer lists two instances, so their count must stay equal to
        /// MAX_OBJECTIVE_COUNT or the array creation will not compile.
        /// </summary>
        public Objective[] ObjectiveList = new Objective[MAX_OBJECTIVE_COUNT] { new Objective(), new Objective() };
        public OptParts[] FilterList = new OptParts[MAX_OPTICSPARTS_COUNT];
        public OptParts[] STIMBackPort = new OptParts[MAX_OPTICSPARTS_COUNT];

        /// <summary>
        /// Fills each filter and STIM back port slot with an empty OptParts, so indexing a new
        /// instance never meets null.
        /// </summary>
        public Setting_OptDevice()
        {
            for (int i = 0; i < MAX_OPTICSPARTS_COUNT; i++)
            {
                FilterList[i] = new OptParts();
                STIMBackPort[i] = new OptParts();
            }
        }
    }

    [Serializable()]
    public class OptParts
    {
        /// <summary>
        /// LongName doubles as a colon-separated list of wavelength fields used by GetWavelength
        /// and SetWavelength; a value starting with "----" marks the part as empty for
        /// Get_MicOptParts.
        /// </summary>
        public string LongName { get; set; } = string.Empty;
        public string ShortName { get; set; } = string.Empty;

        /// <summary>
        /// Returns the trimmed field at iIndex of LongName split on ':', or "----" when the index
        /// is past the last field or the field is blank; e.g. "405: 450" gives "450" for index 1
        /// and "----" for index 2.
        /// </summary>
        public string GetWavelength(int iIndex)
        {
            string[] sNameList = LongName.Split(':');
            string sText = "";
            if (sNameList != null && iIndex < sNameList.Length)
                sText = sNameList[iIndex];
            sText = sText.Trim();
            if (sText.Length == 0)
                sText = "----";
            return sText;
        }

        /// <summary>
        /// For iIndex 0 to 2, copies the existing fields into a three-slot array, replaces the slot
        /// at iIndex and joins all three back with ':'; blank text is stored as "----". Example:
        /// LongName "405:450" with SetWavelength(2, "500") becomes "405:450:500", and an empty
        /// LongName with SetWavelength(0, "") becomes "----::". Any other iIndex leaves LongName
        /// unchanged; LongName is returned either way.
        /// </summary>
        public string SetWavelength(int iIndex, string sText)
        {
            sText = sText.Trim();
            if (sText == "")
                sText = "----";

            string[] sNameList = LongName.Split(':');
            string[] sWLList = new string[] { "", "", "" };
            for (int i = 0; i < sNameList.Length; i++)
                sWLList[i] = sNameList[i];
            if (iIndex >= 0 && iIndex < sWLList.Length)
            {
                sWLList[iIndex] = sText;

                LongName = "";
                for (int i = 0; i < sWLList.Length; i++)
                {
                    if (i > 0)
                        LongName += ":";
                    LongName += sWLList[i];
                }
            }

            return LongName;
        }

        public OptParts() { }

        public OptParts(MIC_OpticsParts mic)
        {
            Set_MicOptParts(mic);
        }

        public void Set_MicOptParts(MIC_OpticsParts mic)
        {
            LongName = mic.LongName;
            ShortName = mic.ShortName;
        }

        /// <summary>
        /// Fills the caller's mic from this part. A LongName whose trimmed start is "----" is sent
        /// as "empty"; otherwise, when AppShared.OptFilterCnvList is set, the first entry whose
        /// trimmed ShortName matches this one ignoring case supplies its trimmed LongName, and with
        /// no match LongName is sent as it is. ShortName is copied unchanged.
        /// </summary>
        public void Get_MicOptParts(ref MIC_OpticsParts mic)
        {
            string text = LongName;
            // Math.Min keeps names shorter than four characters from making Substring throw; e.g.
            // "--" is compared whole and does not match.
            if (LongName.Trim().Substring(0, Math.Min(LongName.Trim().Length, 4)) == "----")
            {
                text = "empty";
            }
            else if (AppShared.OptFilterCnvList != null)
            {
                string filterName = ShortName.Trim().ToLower();
                foreach (OptParts filterCnv in AppShared.OptFilterCnvList)
                {
                    if (filterCnv.ShortName.Trim().ToLower() == filterName)
                    {
                        text = filterCnv.LongName.Trim();
                        break;
                    }
                }
            }
            mic.LongName = text;
            mic.ShortName = ShortName;
        }

        /// <summary>
        /// Emptiness here is judged by ShortName only, while Get_MicOptParts looks at LongName.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(ShortName) || ShortName == "----";
        }
    }

    [Serializable()]
    public class Setting_OptDeviceEx
    {
        #region 定数
        private const int MaxObjExCount = 10;
        private const int MaxOptExCount = 10;
        #endregion

        public Objective[] ObjectiveExList = new Objective[MaxObjExCount];
        /// <summary>
        /// The two optics arrays are sized by MaxObjExCount but filled up to MaxOptExCount, so both
        /// constants must stay equal for the constructor to fill every slot without running past
        /// the end.
        /// </summary>
        public OptParts[] FileterExList = new OptParts[MaxObjExCount];
        public OptParts[] STIMBackPortExList = new OptParts[MaxObjExCount];

        public Setting_OptDeviceEx()
        {
            for (int i = 0; i < MaxObjExCount; i++)
            {
                ObjectiveExList[i] = new Objective();
            }

            for (int i = 0; i < MaxOptExCount; i++)
            {
                FileterExList[i] = new OptParts();
                STIMBackPortExList[i] = new OptParts();
            }
        }
    }

    /// <summary>
    /// Text fields mirror MIC_Objective in display form, with Mag like "20x" and NA like "0.75",
    /// and the int fields hold MIC_Objective enum values as int.
    /// </summary>
    [Serializable()]
    public class Objective
    {
        public string Name = string.Empty;
        public string Series = string.Empty;
        public string Mag = string.Empty;
        public string Type = string.Empty;
        public string NA = string.Empty;
        public string Method = string.Empty;
        public string WDType = string.Empty;
        public int PFS;
        public int Observation;
        public int CorrectionCollar;
        public string Ph = string.Empty;
        public string ExPh = string.Empty;
        public string DIC = string.Empty;
        public string DICSlider = string.Empty;
        public string DICHR_HC = string.Empty;
        public string DICSliderHR_HC = string.Empty;
        public int DF;
        public string NAMC = string.Empty;
        public string WD = string.Empty;

        public Objective() { }

        public Objective(MIC_Objective mic)
        {
            Set_MicObjective(mic);
        }

        /// <summary>
        /// An objective counts as empty when Name, filled from the order number, is null or empty,
        /// whatever the other fields hold.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Name);
        }

        /// <summary>
        /// Joins the non-empty values of Series, Mag, NA, Type and Name with "/"; e.g. "Plan",
        /// "20x", "0.75", "" and "A1" give "Plan/20x/0.75/A1". An empty objective returns "----"
        /// first, so Name is non-empty here, the string has at least one trailing "/", and the
        /// final Substring cannot go negative.
        /// </summary>
        public string GetSummary()
        {
            if (IsEmpty())
            {
                return "----";
            }

            string[] src = new string[]
            {
                Series,
                Mag,
                NA,
                Type,
                Name
            };
            string rtn = string.Empty;
            foreach (object obj in src)
            {
                if (!string.IsNullOrEmpty(obj.ToString()))
                {
                    rtn = rtn + obj.ToString() + "/";
                }
            }
            return rtn.Substring(0, rtn.Length - 1);
        }

        public void Set_MicObjective(MIC_Objective mic)
        {
            this.Name = mic.OrderNumber;
            this.Series = mic.ObjectiveModel;
            // Magnification is formatted with no decimals plus "x" (20.0 becomes "20x"), and NA
            // keeps two decimals (0.75 stays "0.75").
            this.Mag = mic.dMagnification.ToString("0") + "x";
            this.Type = mic.ObjectiveType;
            this.NA = mic.dNumericalAperture.ToString("0.00");
            this.Method = mic.Usage;
            this.WDType = mic.WDType;
            this.PFS = (int)mic.iIsPFSEnabled;
            this.Observation = (int)mic.iObservationMask;
            this.CorrectionCollar = (int)mic.iCorrectionCollar;
            this.Ph = mic.PH_Module;
            this.ExPh = mic.ExPH_Module;
            this.DIC = mic.DIC_Module;
            this.DICSlider = mic.DIC_Slider;
            this.DICHR_HC = mic.DIC_ModuleHR;
            this.DICSliderHR_HC = mic.DIC_SliderHR;
            this.DF = (int)mic.iDF_Module;
            this.NAMC = mic.NAMC_Module;
            this.WD = mic.WorkingDistance;
        }

        /// <summary>
        /// Reverses Set_MicObjective: Mag drops its last character before parsing ("20x" gives 20),
        /// an empty Mag or NA is sent as 0, and the int fields are cast back to their enum types.
        /// </summary>
        public void Get_MicObjective(ref MIC_Objective mic)
        {
            mic.OrderNumber = this.Name;
            mic.ObjectiveModel = this.Series;
            if (Mag == string.Empty)
                mic.dMagnification = 0;
            else
                mic.dMagnification = Double.Parse(Mag.Substring(0, Mag.Length - 1));
            mic.ObjectiveType = this.Type;
            if (NA == string.Empty)
                mic.dNumericalAperture = 0;
            else
                mic.dNumericalAperture = Double.Parse(NA);
            mic.Usage = Method;
            mic.WDType = WDType;
            mic.iIsPFSEnabled = (JALLARIA_OBJECTTIVE_PFS)PFS;
            mic.iObservationMask = (JALLARIA_OBJECTTIVE_MASK)Observation;
            mic.iCorrectionCollar = (JALLARIA_OBJECTTIVE_CC)CorrectionCollar;
            mic.PH_Module = Ph;
            mic.ExPH_Module = ExPh;
            mic.DIC_Module = DIC;
            mic.DIC_Slider = DICSlider;
            mic.DIC_ModuleHR = DICHR_HC;
            mic.DIC_SliderHR = DICSliderHR_HC;
            mic.iDF_Module = (JALLARIA_OBJECTTIVE_DF)DF;
            mic.NAMC_Module = NAMC;
            mic.WorkingDistance = WD;

            // The λ replacement is made on mic only after the copy, so this object's Series keeps
            // the original character.
            mic.ObjectiveModel = mic.ObjectiveModel.Replace("λ", "Lmbd");
        }
    }

    [Serializable()]
    public class Setting_Movement
    {
        public uint ZEscape;
        public uint ZstageInitialize;
        public int TurretTorque;
        public uint FilterShutterInitializePos;
        public int StimTorque;
    }

    [Serializable()]
    public class Setting_Controller
    {
        public const int FUNCTION_COUNT = 3;

        public int ZEnable;
        public UInt32 Zdirection;
        /// <summary>
        /// Both speeds start at 1, while the enable, direction, switch and button fields start at
        /// 0.
        /// </summary>
        public UInt32 Zspeed = 1;
        public int XEnable;
        public UInt32 Xdirection;
        public int YEnable;
        public UInt32 Ydirection;
        public UInt32 XYspeed = 1;
        public UInt32 SwitchEnable;
        public UInt32 UnitButton;

        /// <summary>
        /// Three function slots, all 0 at start.
        /// </summary>
        public UInt32[] FunctionList = new UInt32[FUNCTION_COUNT];
    }

    [Serializable()]
    public class Setting_Indicator
    {
        public UInt32 buzzer;
    }

    [Serializable()]
    public class Setting_Import
    {
    }

    [Serializable()]
    public class Setting_Information
    {
    }

    [Serializable()]
    public class Setting_Mode
    {
        public const int MAX_MODE_COUNT = 8;
        public ModeParts[] ModeList = new ModeParts[MAX_MODE_COUNT];

        /// <summary>
        /// Fills all eight slots, so each mode index from 0 to 7 has an object that starts unnamed,
        /// with every position at NoSelectValue.
        /// </summary>
        public Setting_Mode()
        {
            for (int i = 0; i < MAX_MODE_COUNT; i++)
            {
                ModeList[i] = new ModeParts();
            }
        }

        /// <summary>
        /// Returns "(Unset)" for a mode without a name; index must be 0 to 7 or the array access
        /// throws.
        /// </summary>
        public string GetModeName(int index)
        {
            if (!ModeList[index].Name.Equals(string.Empty))
            {
                return ModeList[index].Name;
            }
            return "(Unset)";
        }

        /// <summary>
        /// Copies the mode field by field into a new ModeParts, so edits to the copy leave ModeList
        /// untouched. Going through the property setters reapplies the 0-to-NoSelectValue mapping,
        /// which changes nothing for values already stored.
        /// </summary>
        public ModeParts CloneModeInfo(int ModeIndex)
        {
            return new ModeParts()
            {
                Name = ModeList[ModeIndex].Name,
                FilterTurret = ModeList[ModeIndex].FilterTurret,
                FilterShutter = ModeList[ModeIndex].FilterShutter,
                OpticalPath = ModeList[ModeIndex].OpticalPath,
                DIAShutter = ModeList[ModeIndex].DIAShutter,
                DIALampSwitch = ModeList[ModeIndex].DIALampSwitch,
                DIALampOpt = ModeList[ModeIndex].DIALampOpt,
                ZoomPort = ModeList[ModeIndex].ZoomPort,
                STIMBackPort = ModeList[ModeIndex].STIMBackPort
            };
        }
    }

    [Serializable()]
    public class ModeParts
    {
        #region 定数
        /// <summary>
        /// -1 marks a position with nothing selected; the FilterTurret, OpticalPath, ZoomPort and
        /// STIMBackPort setters also turn 0 into this value, while FilterShutter and the DIA fields
        /// store 0 as given.
        /// </summary>
        public const int NoSelectValue = -1;
        #endregion

        public string Name = string.Empty;
        private int _FilterTurret = NoSelectValue;
        public int FilterShutter = NoSelectValue;
        private int _OpticalPath = NoSelectValue;
        public int DIAShutter = NoSelectValue;
        public int DIALampSwitch = NoSelectValue;
        public int DIALampOpt = NoSelectValue;
        private int _ZoomPort = NoSelectValue;
        private int _STIMBackPort = NoSelectValue;

        public int FilterTurret
        {
            get
            {
                return _FilterTurret;
            }
            set
            {
                if (value == 0)
                    value = NoSelectValue;

                _FilterTurret = value;
            }
        }

        public int OpticalPath
        {
            get
            {
                return _OpticalPath;
            }
            set
            {
                if (value == 0)
                    value = NoSelectValue;

                _OpticalPath = value;
            }
        }

        public int ZoomPort
        {
            get
            {
                return _ZoomPort;
            }
            set
            {
                if (value == 0)
                    value = NoSelectValue;

                _ZoomPort = value;
            }
        }

        /// <summary>
        /// Exposes ZoomPort, which holds ten times the shown value, as a decimal. Get divides a
        /// positive value by 10 (15 gives 1.5) and passes -1 through. Set multiplies a positive
        /// value by 10 and truncates (1.5 gives 15, 1.25 gives 12), while 0 or less is cast as it
        /// is, and 0 then becomes NoSelectValue in ZoomPort.
        /// </summary>
        public double ZoomPort_UI
        {
            get
            {
                double dData = ZoomPort;
                if (dData > 0)
                    dData /= 10.0;
                return dData;
            }
            set
            {
                int iData = (int)value;
                if (value > 0)
                    iData = (int)(value * 10);
                ZoomPort = iData;
            }
        }

        public int STIMBackPort
        {
            get
            {
                return _STIMBackPort;
            }
            set
            {
                if (value == 0)
                    value = NoSelectValue;

                _STIMBackPort = value;
            }
        }

        public ModeParts() { }

        /// <summary>
        /// Resets to the constructor defaults; setting ZoomPort_UI to -1 skips the scaling and
        /// stores -1.
        /// </summary>
        public void Clear()
        {
            Name = string.Empty;
            FilterTurret = NoSelectValue;
            FilterShutter = NoSelectValue;
            OpticalPath = NoSelectValue;
            DIAShutter = NoSelectValue;
            DIALampSwitch = NoSelectValue;
            DIALampOpt = NoSelectValue;
            ZoomPort_UI = NoSelectValue;
            STIMBackPort = NoSelectValue;
        }
    }

    [Serializable()]
    public class JallaRia_MicDirectSettings
    {
        /// <summary>
        /// Two X/Y corner points and one Z value, all 0 until set; Mode carries the eight-mode
        /// table.
        /// </summary>
        public int UpperLeft_X = 0;
        public int UpperLeft_Y = 0;
        public int LowerRight_X = 0;
        public int LowerRight_Y = 0;
        public int Upper_Z = 0;

        public Setting_Mode Mode { get; set; } = new Setting_Mode();
    }
}
