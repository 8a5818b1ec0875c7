using System;

namespace CalbeTo.Net
{
    public enum EMicGeneralCallbackEventType : Int32
    {
        eEventType_DataSet_PositionChanged = 0,	// Data Input에의한 위치 변화
        eEventType_RemCtrl_PositionChanged = 1,	// Remote Controller에의한 위치 변화
        /// <summary>
        /// Value 2 is not defined, so casts of raw codes may yield unnamed values.
        /// </summary>
        eEventType_XYStageLogicalLimitsReached = 3,
        eEventType_ZDriveLogicalLimitsReached = 4
    }
    public enum EMicDedicateCallbackEventType : Int32
    {
        eDedicatedEventType_AccessoryMask_Changed = 10,
        eDedicatedEventType_IsAvailable = 15,		// 추가/제거 되었을때
        eDedicatedEventType_KeepZDrive_Changed = 22,
        eDedicatedEventType_MovingStatus_Changed = 38,	// isMoving 정보
        eDedicatedEventType_FuncButtonClicked = 90 // FN 버튼이 눌렸을때 지정된 기능함수 호출
    }
    //-------------------------------------------------------
    // JALLARIA_DeviceType
    //-------------------------------------------------------
    public enum JALLARIA_DeviceType : Int32
    {
        /// <summary>
        /// Returned as the only list entry when no device is found.
        /// </summary>
        eDeviceType_UnKnown = -1,
        eDeviceType_JALLARIA = 21				// 0x00000015
    }

    //-------------------------------------------------------
    // JALLARIA_IO_JOBID
    //-------------------------------------------------------
    public enum JALLARIA_IO_JOBID : Int32
    {
        Key_NONE = 0,
        Key_FL1_SEL = 10,
        Key_FL1_1 = 11,
        Key_FL1_2 = 12,
        Key_FL1_3 = 13,
        Key_FL1_4 = 14,
        Key_FL1_5 = 15,
        Key_FL1_6 = 16,
        Key_FL1_CW = 18,
        Key_FL1_CCW = 19,
        Key_PATH_SEL = 30,
        Key_BINO = 31,
        Key_FRONT = 32,
        Key_REAR = 33,
        Key_BINO_FRONT = 34,
        Key_FRONT_REAR = 35,
        Key_BINO_REAR = 36,
        Key_PATH_ROT = 37,
        Key_Z_SPEED = 41,
        Key_Z_ZERO = 42,
        Key_Z_ESC_RET = 43,
        Key_Z_ESC = 44,
        Key_Z_RET = 45,
        Key_Z_LIMIT = 46,
        Key_Z_CANCEL = 47,
        Key_Z_LIMCANCEL = 48,
        Key_XY_SEL = 50,
        Key_XY_SPEED = 51,
        Key_X_ZERO = 52,
        Key_Y_ZERO = 53,
        Key_XY_ZERO = 54,
        Key_XY_JOYSPEED = 55,
        Key_SH1 = 61,
        Key_SH_FL1 = 63,
        Key_LAMP_SEL = 70,
        Key_LAMP_ONOFF = 71,
        Key_LAMP_UP_FINE = 72,
        key_LAMP_DOWN_FINE = 73,
        key_LAMP_UP_COARSE = 74,
        key_LAMP_DOWN_COARSE = 75,
        Key_LAMP_AND_SH1 = 76,
        Key_ZOOM_SEL = 80,
        Key_ZOOM_UP = 81,
        Key_ZOOM_DOWN = 82,
        Key_ZOOM_RESET = 83,
        key_MODE_1 = 91,
        key_MODE_2 = 92,
        key_MODE_3 = 93,
        key_MODE_4 = 94,
        key_MODE_5 = 95,
        key_MODE_6 = 96,
        key_MODE_7 = 97,
        key_MODE_8 = 98,
        key_RECALL_1 = 101,
        key_RECALL_2 = 102,
        key_RECALL_3 = 103,
        key_RECALL_4 = 104,
        key_RECALL_5 = 105,
        key_RECALL_6 = 106,
        key_RECALL_7 = 107,
        key_RECALL_8 = 108,
        key_MODE_RECALL1 = 111,
        key_MODE_RECALL2 = 112,
        key_MODE_RECALL3 = 113,
        key_MODE_RECALL4 = 114,
        key_MODE_RECALL5 = 115,
        key_MODE_RECALL6 = 116,
        key_MODE_RECALL7 = 117,
        key_MODE_RECALL8 = 118,
        key_Z_MEM_RECALL1 = 120,
        key_Z_MEM_RECALL2 = 121,
        key_Z_MEM_RECALL3 = 122,
        key_Z_MEM_RECALL4 = 123,
        key_XY_MEM_RECALL1 = 124,
        key_XY_MEM_RECALL2 = 125,
        key_XY_MEM_RECALL3 = 126,
        key_XY_MEM_RECALL4 = 127,
        key_Z_MEMORY1 = 128,
        key_Z_MEMORY2 = 129,
        key_Z_MEMORY3 = 130,
        key_Z_MEMORY4 = 131,
        key_Z_RECALL1 = 132,
        key_Z_RECALL2 = 133,
        key_Z_RECALL3 = 134,
        key_Z_RECALL4 = 135,
        key_XY_MEMORY1 = 136,
        key_XY_MEMORY2 = 137,
        key_XY_MEMORY3 = 138,
        key_XY_MEMORY4 = 139,
        key_XY_RECALL1 = 140,
        key_XY_RECALL2 = 141,
        key_XY_RECALL3 = 142,
        key_XY_RECALL4 = 143,
        Key_BP_SEL = 150,
        Key_BP_1 = 151,
        Key_BP_2 = 152,
        Key_BP_3 = 153,
        Key_BP_4 = 154,
        Key_BP_5 = 155,
        Key_BP_6 = 156,
        Key_BP_CW = 158,
        Key_BP_CCW = 159
    }

    //-------------------------------------------------------
    // JALLARIA_LX_RESULT
    //-------------------------------------------------------
    public enum JALLARIA_LX_RESULT : Int32
    {
        LX_OK = 0,				    // Successful
        LX_ERR_UNEXPECTED = -1,		// Unexpected internal error
        LX_ERR_NOTIMPL = -2,		// Not Implemented
        LX_ERR_OUTOFMEMORY = -3,	// Out of memory
        LX_ERR_INVALIDARG = -4,		// Invalid Argument
        LX_ERR_NOINTERFACE = -5,	// Interface not supported
        LX_ERR_POINTER = -6,		// Invalid Pointer
        LX_ERR_HANDLE = -7,			// Invalid Handle
        LX_ERR_ABORT = -8,			// Operation aborted
        LX_ERR_FAIL = -9,			// Unspecified failure
        LX_ERR_ACCESSDENIED = -10	// General access denied error
    }
    //-------------------------------------------------------
    // JALLARIA_ACCESSORY_MASK  : WinNT.h와 중복 회피 이름 변경
    //-------------------------------------------------------
    public enum JALLARIA_ACCESSORY_MASK : UInt64
    {
        /// <summary>
        /// All bits set, used to select every accessory at once.
        /// </summary>
        MIC_ACCESSORY_MASK_FULL = 0xFFFFFFFFFFFFFFFF,
        MIC_ACCESSORY_MASK_ZSTAGE = (1L),		// Z stage is enabled
        MIC_ACCESSORY_MASK_XYSTAGE = (1L << 1),	// XY Stage is enabled
        MIC_ACCESSORY_MASK_TURRET1 = (1L << 4),	// Turret1 Filter Block is enabled
        MIC_ACCESSORY_MASK_TURRET1SHUTTER = (1L << 5),	// Turret1 Shutter is enabled => 삭제됨
        MIC_ACCESSORY_MASK_LIGHTPATH = (1L << 8),	// MIC-FN1 두개 Light Path가 지원되는지 여부
        MIC_ACCESSORY_MASK_SHUTTER = (1L << 10),	// PMT 전용 shutter pannel 하단에 HIV LV Vis toggle 버튼이 표시되는 용도. 장비에 Vis-IR를 전환해주는 shuter가 있으니 ON 이나, 사용자가 mode를 직접 조절할 수 없음
        MIC_ACCESSORY_MASK_JOY = (1L << 17),	// Joysticck
        MIC_ACCESSORY_MASK_CONTACTARM = (1L << 18),	// Sutter Electrode Contact Arm
        MIC_ACCESSORY_MASK_DIA_LAMP = (1L << 21),	// IOD Lamp
        MIC_ACCESSORY_MASK_ZOOM = (1L << 24),
        MIC_ACCESSORY_MASK_STIM_BACKPORT = (1L << 25),
    }

    //-------------------------------------------------------
    // JALLARIA_ACCESSORY_CTRL_TYPE
    //-------------------------------------------------------
    public enum JALLARIA_ACCESSORY_CTRL_TYPE : Int32
    {
        NONE = 0
    }

    //-------------------------------------------------------
    // JALLARIA_DATA_MASK
    //-------------------------------------------------------
    public enum JALLARIA_DATA_MASK : UInt64
    {
        /// <summary>
        /// All bits set, used to select every data field at once.
        /// </summary>
        MIC_DATA_MASK_FULL = 0xFFFFFFFFFFFFFFFF,
        MIC_DATA_MASK_ZPOSITION = 0x01,				// Z stage position is enabled
        MIC_DATA_MASK_XPOSITION = 0x02,				// X stage position is enabled                    
        MIC_DATA_MASK_YPOSITION = 0x04,				// Y stage position is enabled
        MIC_DATA_MASK_TURRET1POS = 0x0010,		// Turret 1 position is enabled
        MIC_DATA_MASK_TURRET1SHUTTER = 0x0020,		// Turret 1 shutter is enabled => 삭제됨
        MIC_DATA_MASK_LIGHTPATH = 0x0200,		// Light path 가있는 경우, 1 또는 2로 LV, HIV 둘중에 하나가 셋팅됨.
        MIC_DATA_MASK_SHUTTER = 0x0400,		// Light path, shutter 슬라스터가 설치된 경우
        MIC_DATA_MASK_ZESCAPE = 0x0400000,	// Z ESC POS  slider에서만 미사용
        MIC_DATA_MASK_DIALAMP_SWITCH = 0x04000000,
        MIC_DATA_MASK_DIALAMP_POS = 0x08000000,
        MIC_DATA_MASK_ZOOM = 0x40000000,
        MIC_DATA_MASK_STIM_BACKPORT = 0x80000000,
        /// <summary>
        /// Reset and limit bits sit above bit 48, so the enum must stay 64-bit.
        /// </summary>
        MIC_DATA_MASK_ZRESET = (1L << 49),		// Z 512: zero
        MIC_DATA_MASK_XRESET = (1L << 50),			// X 1024: zero
        MIC_DATA_MASK_YRESET = (1L << 51),			// Y 2048: zero
        MIC_DATA_MASK_ZLIMIT = (1L << 52),			// Z 4096: limit
        MIC_DATA_MASK_XLIMIT = (1L << 53),			// X 8192: limit
        MIC_DATA_MASK_YLIMIT = (1L << 54),			// Y 16384: limit
        MIC_DATA_MASK_ZOOM_LIMIT = (1L << 55),
    }

    //-------------------------------------------------------
    // JALLARIA_MICMETADATA_MASK
    //-------------------------------------------------------
    public enum JALLARIA_MICMETADATA_MASK : UInt64
    {
        MIC_METADATA_MASK_FULL = 0xFFFFFFFFFFFFFFFF,
        MIC_METADATA_MASK_NosepieceObjective = 0x0000000000000001,    // Nosepiece에 설치된 배율 정보 
        MIC_METADATA_MASK_Turret1Filter = 0x0000000000000002,         // Turret 1에 설치된 Filter Block 정보
        MIC_METADATA_MASK_StimBackPort = 0x0000000000000008,          // Stimulation BackPort 정보
        MIC_METADATA_MASK_XYStage_XRangeLog = 0x0000000010000000,     // XY Stage X 방향 logical면 소프트웨어 동작 범위
        MIC_METADATA_MASK_XYStage_YRangeLog = 0x0000000020000000,     // XY Stage Y 방향 logical면 소프트웨어 동작 범위
        MIC_METADATA_MASK_ZDrive_RangeLog = 0x0000000040000000,     // Z 방향 logical면 소프트웨어 동작 범위
        MIC_METADATA_MASK_Range_Physical = 0x0000000080000000,
    }

    //-------------------------------------------------------
    public enum JALLARIA_OBJECTTIVE_DF : Int32
    {
        eObjective_DFModule_None = 0,
        eObjective_DFModule_Dry,
        eObjective_DFModule_Oil,
        eObjective_DFModule_DryOil
    }
    //-------------------------------------------------------
    public enum JALLARIA_OBJECTTIVE_CC : Int32
    {
        eObjective_CC_None = 0,
        eObjective_CC_Manual,
        eObjective_CC_Auto
    }
    //-------------------------------------------------------
    public enum JALLARIA_OBJECTTIVE_PFS : Int32
    {
        eObjective_PFS_UnKnown = 0,
        eObjective_PFS_Disable = 1,
        eObjective_PFS_Enable = 2,
        eObjective_PFS_EnablePlastic = 3
    }
    //-------------------------------------------------------
    public enum JALLARIA_OBJECTTIVE_MASK : Int32
    {
        MIC_OBJECTIVE_OBSERVATION_MASK_BF = 0x0001,	// ·BF
        MIC_OBJECTIVE_OBSERVATION_MASK_FL = 0x0002,	// FL
        MIC_OBJECTIVE_OBSERVATION_MASK_PH = 0x0004,	// Phase
        MIC_OBJECTIVE_OBSERVATION_MASK_DIC = 0x0008,	// DIC
        MIC_OBJECTIVE_OBSERVATION_MASK_NAMC = 0x0010,	// NAMC
        MIC_OBJECTIVE_OBSERVATION_MASK_IMSI = 0x0020,	// IMSI
        MIC_OBJECTIVE_OBSERVATION_MASK_TIRF = 0x0040,	// TIRF
        MIC_OBJECTIVE_OBSERVATION_MASK_EXPH = 0x0080,	// ExPH
        MIC_OBJECTIVE_OBSERVATION_MASK_DF = 0x0100,	// DF 지원 방식 - 없음
    }

    /// <summary>
    /// Passed as command data to choose which optics parts list is counted and fetched.
    /// </summary>
    public enum JALLARIA_SDK_OPT_FILETYPE : Int32
    {
        ObjectiveNames = 0,		// 대물렌즈 리스트
        FilterBlockNames = 1,		// Turret1 필터블럭 리스트
        StimBackPortNames = 2,		// Simulation BackPort 리스트
        FilterNameCnvList = 999	// Filter Block에 있는 name을 번호로 변환 처리. DV 장비는 미사용.
    }
}
