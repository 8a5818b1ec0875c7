/*
 * Declares the managed side of a command interface for a microscope controller. It holds a table
 * of command names as strings and a MIC_Command value that pairs one name with one typed payload.
 * It also has helpers that copy arrays of numbers out of native memory, and structs that copy the
 * native metadata and data records field by field. MIC_Command records which payload is current in
 * a DataType tag, which each CommandDataSet overload updates. The metadata, objective and optics
 * structs use sequential layout with fixed-size embedded arrays and strings. Their New methods
 * fill those arrays and strings at the declared sizes, while a default instance leaves them null.
 */
using System;
using System.Runtime.InteropServices;

namespace CalbeTo.Net
{
	/// <summary>
	/// The names are static readonly strings, not const, so they cannot serve as case labels in a
	/// switch; compare them with equality instead. Most values equal their field names, but a few
	/// do not, so code that matches text must use the value, not the field name.
	/// </summary>
	public static class JALLARIA_DEDICATED_CMD
	{
		/// <summary>
		/// The byte is passed by reference, so across the native boundary it is a pointer to the
		/// first byte of a buffer. The signature does not carry the length of that buffer.
		/// </summary>
		public delegate void MIC_Dedicated_StatusCallbackFunc(ref byte pBuff);
		
		///표시
		public static readonly string SHOW_SIMULATION_WINDOW = "SHOW_SIMULATION_WINDOW";
		public static readonly string GET_IS_SIMULATION = "GET_IS_SIMULATION";
		public static readonly string GET_SYSTEM_TYPE = "GET_SYSTEM_TYPE";
		public static readonly string GET_VERSION = "GET_VERSION";
		public static readonly string GET_CHECKSUM = "GET_CHECKSUM";
		public static readonly string GET_PROGRAMNAME = "GET_PROGRAMNAME";

		///소리
		public static readonly string SET_USER_COMMAND = "SET_USER_COMMAND";
		public static readonly string GET_USER_COMMAND = "GET_USER_COMMAND";
		public static readonly string SET_BUZZER = "SET_BUZZER";
		public static readonly string GET_BUZZER = "GET_BUZZER";
		
		///knob enable setting
		public static readonly string SET_KNOB_Z_ENABLE = "SET_KNOB_Z_ENABLE";
		public static readonly string SET_KNOB_X_ENABLE = "SET_KNOB_X_ENABLE";
		public static readonly string SET_KNOB_Y_ENABLE = "SET_KNOB_Y_ENABLE";
		public static readonly string GET_KNOB_Z_ENABLE = "GET_KNOB_Z_ENABLE";
		public static readonly string GET_KNOB_X_ENABLE = "GET_KNOB_X_ENABLE";
		public static readonly string GET_KNOB_Y_ENABLE = "GET_KNOB_Y_ENABLE";

		///knob speed setting, direction setting
		public static readonly string SET_KNOB_Z_SPEED = "SET_KNOB_Z_SPEED";
		public static readonly string SET_KNOB_XY_SPEED = "SET_KNOB_XY_SPEED";
		public static readonly string GET_KNOB_Z_SPEED = "GET_KNOB_Z_SPEED";
		public static readonly string GET_KNOB_XY_SPEED = "GET_KNOB_XY_SPEED";
		
		///knob direction setting
		public static readonly string SET_KNOB_Z_DIRECTION = "SET_KNOB_Z_DIRECTION";
		public static readonly string SET_KNOB_X_DIRECTION = "SET_KNOB_X_DIRECTION";
		public static readonly string SET_KNOB_Y_DIRECTION = "SET_KNOB_Y_DIRECTION";
		public static readonly string GET_KNOB_Z_DIRECTION = "GET_KNOB_Z_DIRECTION";
		public static readonly string GET_KNOB_X_DIRECTION = "GET_KNOB_X_DIRECTION";
		public static readonly string GET_KNOB_Y_DIRECTION = "GET_KNOB_Y_DIRECTION";

		///knob setting
		public static readonly string SET_KNOB_Z_SETTING = "SET_KNOB_Z_SETTING";
		public static readonly string GET_KNOB_Z_SETTING = "GET_KNOB_Z_SETTING";
		public static readonly string SET_KNOB_X_SETTING = "SET_KNOB_X_SETTING";
		public static readonly string GET_KNOB_X_SETTING = "GET_KNOB_X_SETTING";
		public static readonly string SET_KNOB_Y_SETTING = "SET_KNOB_Y_SETTING";
		public static readonly string GET_KNOB_Y_SETTING = "GET_KNOB_Y_SETTING";
        
		///PROGRAMMABLE SW
		public static readonly string SET_SWITCH_ENABLE = "SET_SWITCH_ENABLE";
		public static readonly string GET_SWITCH_ENABLE = "GET_SWITCH_ENABLE";
		public static readonly string SET_PROGRAMMABLE_SWITCH = "SET_PROGRAMMABLE_SWITCH";
		public static readonly string GET_PROGRAMMABLE_SWITCH = "GET_PROGRAMMABLE_SWITCH";
		
		///button
		public static readonly string SET_UNIT_BUTTON = "SET_UNIT_BUTTON";
		public static readonly string GET_UNIT_BUTTON = "GET_UNIT_BUTTON";
		
		///mounted
		public static readonly string SET_DIA_MOUNTED = "SET_DIA_MOUNTED";
		public static readonly string GET_DIA_MOUNTED = "GET_DIA_MOUNTED";        
		
		///Software Limit
		public static readonly string CLEAR_XY_SOFTLIMIT = "CLEAR_XY_SOFTLIMIT";
		public static readonly string CLEAR_Z_SOFTLIMIT = "CLEAR_Z_SOFTLIMIT";
	
		///unit init pos setting
		public static readonly string SET_FILTERSHUTTER_INITIALIZE_POS = "SET_FILTERSHUTTER_INITIALIZE_POS";
		public static readonly string GET_FILTERSHUTTER_INITIALIZE_POS = "GET_FILTERSHUTTER_INITIALIZE_POS";
		public static readonly string SET_ZDRIVE_INITIALIZE_POS = "SET_ZDRIVE_INITIALIZE_POS";
		public static readonly string GET_ZDRIVE_INITIALIZE_POS = "GET_ZDRIVE_INITIALIZE_POS";
		
		///Zdrive escape pos
		public static readonly string SET_ZESCAPE_POS = "SET_ZESCAPE_POS";
		public static readonly string GET_ZESCAPE_POS = "GET_ZESCAPE_POS";
		
		///Z-Memory
		public static readonly string SET_Z_MEMORY = "SET_Z_MEMORY";
		public static readonly string GET_Z_MEMORY = "GET_Z_MEMORY";
		public static readonly string SET_XY_MEMORY = "SET_XY_MEMORY";
		public static readonly string GET_XY_MEMORY = "GET_XY_MEMORY";
		public static readonly string CLEAR_Z_MEMORY = "CLEAR_Z_MEMORY";
		public static readonly string CLEAR_XY_MEMORY = "CLEAR_XY_MEMORY";
		
		///Torque
		public static readonly string SET_TURRET1_TORQUE = "SET_TURRET1_TORQUE";
		public static readonly string SET_STIM_BACKPORT_TORQUE = "SET_STIM_BACKPORT_TORQUE";
		public static readonly string GET_TURRET1_TORQUE = "GET_TURRET1_TORQUE";
		public static readonly string GET_STIM_BACKPORT_TORQUE = "GET_STIM_BACKPORT_TORQUE";

		///Custom_Speed_Operating
		public static readonly string SET_Z_CUSTOM_SPEED = "SET_Z_CUSTOM_SPEED";
		public static readonly string SET_X_CUSTOM_SPEED = "SET_X_CUSTOM_SPEED";
		public static readonly string SET_Y_CUSTOM_SPEED = "SET_Y_CUSTOM_SPEED";
		public static readonly string GET_Z_CUSTOM_SPEED = "GET_Z_CUSTOM_SPEED";
		public static readonly string GET_X_CUSTOM_SPEED = "GET_X_CUSTOM_SPEED";
		public static readonly string GET_Y_CUSTOM_SPEED = "GET_Y_CUSTOM_SPEED";
        
		///CANCEL_ZDRIVE_ESCAPE
		public static readonly string CANCEL_ZDRIVE_ESCAPE = "CANCEL_ZDRIVE_ESCAPE";
		//Vecorior Transfer
		public static readonly string RUN_XY_VECTORIAL_TRANSFER = "RUN_XY_VECTORIAL_TRANSFER";
		public static readonly string PAUSE_Z = "PAUSE_Z";
		public static readonly string RESUME_Z = "RESUME_Z";
		
		///MODE_PRESETS
		public static readonly string RUN_MODE_PRESET = "RUN_MODE_PRESET";
		public static readonly string SET_MODE_PRESET_ENABLE = "SET_MODE_PRESET_ENABLE";
		public static readonly string GET_MODE_PRESET_ENABLE = "GET_MODE_PRESET_ENABLE";
		public static readonly string SET_MODE_PRESET_NAME = "SET_MODE_PRESET_NAME";
		public static readonly string GET_MODE_PRESET_NAME = "GET_MODE_PRESET_NAME";
		public static readonly string SET_MODE_PRESET_ADDRESS = "SET_MODE_PRESET_ADDRESS";
		public static readonly string GET_MODE_PRESET_ADDRESS = "GET_MODE_PRESET_ADDRESS";
		public static readonly string CLEAR_MODE_PRESET_ENABLE = "CLEAR_MODE_PRESET_ENABLE";
		public static readonly string GET_OBJECTIVES_LIST = "GET_OBJECTIVES_LIST";
		public static readonly string GET_OBJECTIVES_LIST_SIZE = "GET_OBJECTIVES_LIST_SIZE";

		///Mask
		public static readonly string GET_ACCESSORYMASK = "GET_ACCESSORYMASK";
		public static readonly string GET_ERRORMASK = "GET_ERRORMASK";

		///Save_MetaDatas_OnFlash
		public static readonly string SAVE_METADATAS = "SaveMetadatas";
        
		///Run_InitializeUnit
		public static readonly string RUN_INITIALIZE_UNIT = "RUN_INITIALIZE_UNIT";
        
		///Factory_RESET
		public static readonly string FACTORY_RESET = "FACTORY_RESET";
        
		///z-drive_keep_pos_setting
		public static readonly string GET_ZDRIVE_KEEP_POS = "GET_ZDRIVE_KEEP_POS";
		public static readonly string SET_ZDRIVE_KEEP_POS = "SET_ZDRIVE_KEEP_POS";

		///LogCount
		public static readonly string GET_LOG_MAXCOUNT = "GET_LOG_MAXCOUNT";
		public static readonly string SET_LOG_MAXCOUNT = "SET_LOG_MAXCOUNT";

		///DelayTime (DiaLamp_Only)
		public static readonly string SET_DIALAMP_SWITCH_DELAYTIME = "SET_DIALAMP_SWITCH_DELAYTIME";
		public static readonly string GET_DIALAMP_SWITCH_DELAYTIME = "GET_DIALAMP_SWITCH_DELAYTIME";

		/// -- HighSpeed Moving Option (SIFT 전용)
		public static readonly string SET_MOVING_STATE_NOTIFICATION = "SET_MOVING_STATE_NOTIFICATION";
		public static readonly string GET_MOVING_STATE_NOTIFICATION = "GET_MOVING_STATE_NOTIFICATION";

		/// -- FunctionButton Event Notification Option
		public static readonly string SET_FUNCTION_BUTTON_EVENT = "SET_FUNCTION_BUTTON_EVENT";
		public static readonly string GET_FUNCTION_BUTTON_EVENT = "GET_FUNCTION_BUTTON_EVENT";

		///SETUP_SIMULATOR_CONFIG
		public static readonly string SETUP_SIMULATOR_CONFIG = "SETUP_SIMULATOR_CONFIG";
		
		public static readonly string GET_LIGHTPATH_CONTROL_TYPE = "GET_LIGHTPATH_CONTROL_TYPE";
		/// <summary>
		/// The field name says FLTURRET, but the text it holds follows the TURRET1 spelling used by
		/// the other turret commands, such as GET_TURRET1_TORQUE.
		/// </summary>
		public static readonly string GET_FLTURRET_CONTROL_TYPE = "GET_TURRET1_CONTROL_TYPE";
		public static readonly string GET_ZOOM_CONTROL_TYPE = "GET_ZOOM_CONTROL_TYPE";

		public static readonly string GET_XY_SOFTLIMIT_ENABLE = "GET_XY_SOFTLIMIT_ENABLE";
		public static readonly string GET_Z_SOFTLIMIT_ENABLE = "GET_Z_SOFTLIMIT_ENABLE";
		public static readonly string SET_XY_SOFTLIMIT_ENABLE = "SET_XY_SOFTLIMIT_ENABLE";
		public static readonly string SET_Z_SOFTLIMIT_ENABLE = "SET_Z_SOFTLIMIT_ENABLE";
		
		///--- RUN_RELATIVE_POS
		public static readonly string RUN_RELATIVE_TURRET1POS    = "RUN_RELATIVE_TURRET1POS";
		public static readonly string RUN_RELATIVE_DIA_LAMP_INTENSITY = "RUN_RELATIVE_DIA_LAMP_INTENSITY";   
		public static readonly string RUN_RELATIVE_ZOOM          = "RUN_RELATIVE_ZOOM";
		public static readonly string RUN_RELATIVE_STIM_BACKPORT = "RUN_RELATIVE_STIM_BACKPORT";
		public static readonly string RUN_RELATIVE_ZPOSITION     = "RUN_RELATIVE_ZPOSITION";
		public static readonly string RUN_RELATIVE_XPOSITION     = "RUN_RELATIVE_XPOSITION";
		public static readonly string RUN_RELATIVE_YPOSITION     = "RUN_RELATIVE_YPOSITION";

		///FactoryRest(Debug)
		public static readonly string FACTORY_RESET_DEBUG = "FACTORY_RESET_DEBUG";

		///Set_StatusCallBackFromMic
		public static readonly string SET_STATUS_CALLBACK_FROM_MIC = "SET_STATUS_CALLBACK_FROM_MIC";
		public static readonly string GET_STATUS_CALLBACK_FROM_MIC = "GET_STATUS_CALLBACK_FROM_MIC";
		
		public static readonly string SEND_BINARY_DATA_TO_MIC = "SEND_BINARY_DATA_TO_MIC";
		public static readonly string RECIVE_BINARY_DATA_FROM_MIC = "RECIVE_BINARY_DATA_FROM_MIC";
		public static readonly string GET_BINARY_COUNTER_FROM_MIC = "GET_BINARY_COUNTER_FROM_MIC";
		
		///RemoteGeneralCallback Function
		public static readonly string SET_GENERALCALLBACK_SP = "SET_GENERALCALLBACK_SP";
		public static readonly string GET_GENERALCALLBACK_SP = "GET_GENERALCALLBACK_SP";

		///GetOpticsPartsList
		public static readonly string GET_OPTICSPARTS_LIST_SIZE = "GET_OPTICSPARTS_LIST_SIZE";
		public static readonly string GET_OPTICSPARTS_LIST = "GET_OPTICSPARTS_LIST";
		
		///Overlaped Mode
		public static readonly string SET_USER_COMMAND_OVERLAPED = "SET_USER_COMMAND_OVERLAPED";
		/// <summary>
		/// Unlike the upper-case names around it, this value is in mixed case, as is
		/// SAVE_METADATAS. Default string comparison is case-sensitive, so the exact spelling
		/// matters.
		/// </summary>
		public static readonly string WAIT_FOR_DEVICE = "WaitForDevice";
	}

	/// <summary>
	/// This is a mutable struct, so assigning or passing it copies every field. The arrays are
	/// references, so copies share their contents. Calling CommandDataSet or the CommandString
	/// setter on a copy, such as one read from a property, leaves the original unchanged.
	/// </summary>
	public struct MIC_Command
	{
		/// <summary>
		/// Tags which payload field of MIC_Command is current. A default or New() instance reports
		/// the zero member until some CommandDataSet overload runs.
		/// </summary>
		public enum DataType
		{
			Unkown = 0,
			Int64Arry = 1,
			UInt64Arry = 2,
			Int32Arry = 3,
			UInt32Arry = 4,
			TextString = 5
		}



		/// <summary>
		/// Only the CommandDataSet overloads change this, each together with its own payload field.
		/// </summary>
		DataType m_emDataType;

	    /// <summary>
	    /// The setter keeps this to at most 255 characters.
	    /// </summary>
	    string wszCommandString;

	    /// <summary>
	    /// Each overload writes only its own field, so after switching payload types the earlier
	    /// array stays here. Only the field named by m_emDataType is meaningful.
	    /// </summary>
	    long[] m_Int64Arry;
	    ulong[] m_UInt64Arry;
	    int[] m_Int32Arry;
		uint[] m_UInt32Arry;
	    string m_TextString;

		public MIC_Command.DataType CommandDataType
		{
			get { return m_emDataType; }
		}

        public long[] Int64Arry
        {
			get { return m_Int64Arry; }
        }

		public ulong[] UInt64Arry
		{
			get { return m_UInt64Arry; }
		}

		public int[] Int32Arry
		{
			get { return m_Int32Arry; }
		}

		public uint[] UInt32Arry
		{
			get { return m_UInt32Arry; }
		}

		public string TextString
		{
			get { return m_TextString; }
		}

		/// <summary>
		/// The value must not be null, because its Length is read first. A 300-character name keeps
		/// characters 0 to 254, while a name of 255 characters or fewer is stored as is.
		/// </summary>
		public string CommandString
		{
			set
			{
				if (value.Length > 255)
				{
					wszCommandString = value.Substring(0, 255);
				}
				else
				{
					wszCommandString = value;
				}
			}

			get { return wszCommandString; }
		}

		/// <summary>
		/// Returns the default struct: the tag is Unkown, and every array, the text and the command
		/// string are null. Nothing is allocated.
		/// </summary>
		public static MIC_Command New()
		{
			MIC_Command stMicCommand = new MIC_Command();

			return stMicCommand;
		}

		/// <summary>
		/// Each scalar overload wraps its arguments in a new array of that length and calls the
		/// array overload. A single value is therefore stored exactly like a one-element array.
		/// </summary>
		public void CommandDataSet(int nVal)
		{
			CommandDataSet(new int[] { nVal });
		}

		public void CommandDataSet(int nVal1, int nVal2)
		{
			CommandDataSet(new int[] { nVal1, nVal2 });
		}

		public void CommandDataSet(int nVal1, int nVal2, int nVal3)
		{
			CommandDataSet(new int[] { nVal1, nVal2, nVal3 });
		}

		public void CommandDataSet(int nVal1, int nVal2, int nVal3, int nVal4)
		{
			CommandDataSet(new int[] { nVal1, nVal2, nVal3, nVal4 });
		}

		/// <summary>
		/// Stores the caller's array reference, not a copy, so later changes to that array show
		/// through Int32Arry. A null array is stored and tagged like any other.
		/// </summary>
		public void CommandDataSet(int[] nVal)
		{
            m_Int32Arry = nVal;

			m_emDataType = DataType.Int32Arry;
		}

		/// <summary>
		/// The uint overloads mirror the int ones but fill UInt32Arry. Overload choice follows the
		/// argument's static type: 5 picks int, 5u uint, 5L long and 5UL ulong.
		/// </summary>
		public void CommandDataSet(uint nVal)
		{
			CommandDataSet(new uint[] { nVal });
		}

		public void CommandDataSet(uint nVal1, uint nVal2)    
		{
			CommandDataSet(new uint[] { nVal1, nVal2 });
		}

		public void CommandDataSet(uint nVal1, uint nVal2, uint nVal3)  
		{
			CommandDataSet(new uint[] { nVal1, nVal2, nVal3 });
		}

		public void CommandDataSet(uint nVal1, uint nVal2, uint nVal3, uint nVal4)  
		{
			CommandDataSet(new uint[] { nVal1, nVal2, nVal3, nVal4 });
		}

		public void CommandDataSet(uint[] nVal)    
		{
			m_UInt32Arry = nVal;

			m_emDataType = DataType.UInt32Arry;
		}

        /// <summary>
        /// The 64-bit payloads have only a one-value form and an array form, so several values must
        /// be passed as an array.
        /// </summary>
        public void CommandDataSet(long nVal)     
        {
            CommandDataSet(new long[] { nVal });
	    }

	    public void CommandDataSet(long[] nVal)    
	    {
		    m_Int64Arry = nVal;

		    m_emDataType = DataType.Int64Arry;
	    }

	    public void CommandDataSet(ulong nVal)   
	    {
		    CommandDataSet(new ulong[] { nVal });
		}	

	    public void CommandDataSet(ulong[] nVal)  
	    {
		    m_UInt64Arry = nVal;

		    m_emDataType = DataType.UInt64Arry;
	    }

	    /// <summary>
	    /// Unlike CommandString, the text payload is stored without truncation.
	    /// </summary>
	    public void CommandDataSet(string sVal)
	    {
		    m_TextString = sVal;

		    m_emDataType = DataType.TextString;
	    }

	}

	/// <summary>
	/// Copies arrays of numbers out of native memory into managed arrays, one element at a time.
	/// </summary>
	public class JallaRiaMicDriver_Utility
    {
		/// void* 버퍼로부터 uint64 배열 추출
	    public static bool IntPtrTolx_uint64(ref IntPtr pPtr, UInt32 nArrySize, out UInt64[] nArryData)
	    {
		    // With a count of zero it returns false and hands back a one-element zeroed array
		    // rather than an empty one, so callers must check the result before using the data.
		    // This variant does not check the pointer itself.
		    if (0 == nArrySize)
		    {
			    nArryData = new ulong[1];
			    return false;
		    }

			// The length allocated here decides how many values IntPtrToArray reads. The native
			// buffer must hold at least nArrySize 8-byte values.
			nArryData = new UInt64[nArrySize];

		    nArryData = IntPtrToArray<UInt64>(pPtr, ref nArryData);
		    return true;
	    }

		/// <summary>
		/// Follows the same rules as the uint64 variant, with signed 8-byte elements.
		/// </summary>
		public static bool IntPtrTolx_int64(ref IntPtr pPtr, UInt32 nArrySize, out Int64[] nArryData)
		{
			if (0 == nArrySize)
			{
				nArryData = new Int64[1];
				return false;
			}

			nArryData = new Int64[nArrySize];

			nArryData = IntPtrToArray<Int64>(pPtr, ref nArryData);
			return true;
		}

		/// <summary>
		/// Follows the same rules, with 4-byte unsigned elements.
		/// </summary>
		public static bool IntPtrTolx_uint32(ref IntPtr pPtr, UInt32 nArrySize, out uint[] nArryData)
	    {
		    if (0 == nArrySize)
		    {
			    nArryData = new uint[1];
			    return false;
		    }

			nArryData = new UInt32[nArrySize];

		    nArryData = IntPtrToArray<UInt32>(pPtr, ref nArryData);
		    return true;
	    }

		/// <summary>
		/// Only this variant also rejects IntPtr.Zero, and it then returns false with a one-element
		/// array, just as for a zero count.
		/// </summary>
		public static bool IntPtrTolx_int32(ref IntPtr pPtr, UInt32 nArrySize, out int[] nArryData)
        {
			if (0 == nArrySize || IntPtr.Zero == pPtr)
			{
				nArryData = new Int32[1];
				return false;
			}

			nArryData = new Int32[nArrySize];

			nArryData = IntPtrToArray<Int32>(pPtr, ref nArryData);
			return true;
		}

		/// <summary>
		/// Reads array.Length values of T one after another, starting at ptr, and fills the given
		/// array in place. The returned reference is that same array. ptr is a copy, so the
		/// caller's pointer does not move.
		/// </summary>
		public static T[] IntPtrToArray<T>(IntPtr ptr, ref T[] array)
	    {
		    int offset = 0;
		    // The loop counts down from the length while offset counts up, so an empty array reads
		    // nothing.
		    for (int i = array.Length; i != 0; --i)
		    {
			    array[offset] = (T)Marshal.PtrToStructure(ptr, typeof(T));
			    // The stride is Marshal.SizeOf(T). For three UInt64 values starting at address A,
			    // the reads happen at A, A+8 and A+16; for Int32 the stride is 4. The address goes
			    // through ToInt64 so the full pointer width is kept.
			    ptr = new IntPtr(ptr.ToInt64() + Marshal.SizeOf(typeof(T)));

			    ++offset;

			}
		    return array;
	    }
    }

	/// <summary>
	/// Copies the native metadata record field by field in declaration order, with UTF-16 text. It
	/// holds a usage mask, three eight-entry tables of optics descriptions, and a two-int array for
	/// each range. Logical ranges exist only for the X, Y and Z axes. The embedded arrays have
	/// fixed lengths in the layout, and New() allocates every one at exactly that size, while a
	/// default instance leaves them null.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct MIC_MetaData
	{
		/// UINT64->JALLARIA_MICMETADATA_MASK
		public JALLARIA_MICMETADATA_MASK uiMetaDataUsageMask;

		/// MIC_Objective[8]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public MIC_Objective[] sNosepieceObjective;

		/// MIC_OpticsParts[8]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public MIC_OpticsParts[] sTurret1Filter;

		/// MIC_OpticsParts[8]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public MIC_OpticsParts[] sStimBackPort;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iXYStage_XRangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iXYStage_YRangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iZDrive_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iTurret1_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iTurret1Shutter_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iLightpath_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iShutter_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iDiaLampSwitch_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iDiaLampPos_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iZoom_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iStimBackPort_RangePhys;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iXYStage_XRangeLog;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iXYStage_YRangeLog;

		/// int[2]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
		public int[] iZDrive_RangeLog;

		/// <summary>
		/// The single loop indexes all three tables by the objective table's Length, so it relies
		/// on all three having eight entries. Changing one SizeConst means changing its allocation
		/// and this loop together.
		/// </summary>
		public static MIC_MetaData New()
		{
			MIC_MetaData stMicMetaData = new MIC_MetaData();

			stMicMetaData.sNosepieceObjective = new MIC_Objective[8];
			stMicMetaData.sTurret1Filter = new MIC_OpticsParts[8];
			stMicMetaData.sStimBackPort = new MIC_OpticsParts[8];
			for (int i = 0; i < stMicMetaData.sNosepieceObjective.Length; i++)
			{
				stMicMetaData.sNosepieceObjective[i] = MIC_Objective.New();
				stMicMetaData.sTurret1Filter[i] = MIC_OpticsParts.New();
				stMicMetaData.sStimBackPort[i] = MIC_OpticsParts.New();
			}

			// Each range array gets two ints, matching SizeConst = 2, and both start at zero.
			stMicMetaData.iXYStage_XRangePhys = new int[2];
			stMicMetaData.iXYStage_YRangePhys = new int[2];
			stMicMetaData.iZDrive_RangePhys = new int[2];
			stMicMetaData.iTurret1_RangePhys = new int[2];
			stMicMetaData.iTurret1Shutter_RangePhys = new int[2];
			stMicMetaData.iLightpath_RangePhys = new int[2];
			stMicMetaData.iShutter_RangePhys = new int[2];
			stMicMetaData.iDiaLampSwitch_RangePhys = new int[2];
			stMicMetaData.iDiaLampPos_RangePhys = new int[2];
			stMicMetaData.iZoom_RangePhys = new int[2];
			stMicMetaData.iStimBackPort_RangePhys = new int[2];
			stMicMetaData.iXYStage_XRangeLog = new int[2];
			stMicMetaData.iXYStage_YRangeLog = new int[2];
			stMicMetaData.iZDrive_RangeLog = new int[2];
			return stMicMetaData;
		}
	}

	/// <summary>
	/// One nosepiece objective as the native side lays it out; the text fields are fixed
	/// character arrays, so the struct can sit inside MIC_MetaData.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct MIC_Objective
	{
		/// <summary>
		/// Each ByValTStr field is a fixed block of 64 UTF-16 characters in the native record. When
		/// marshaled, a longer string is cut so that the last slot holds the terminator, which
		/// leaves at most 63 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string OrderNumber;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string ObjectiveModel;
		public double dMagnification;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string ObjectiveType;
		public double dNumericalAperture;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string Usage;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string WDType;
		/// <summary>
		/// The enum fields occupy their underlying integer size at this point in the sequential
		/// layout, between the text blocks.
		/// </summary>
		public JALLARIA_OBJECTTIVE_PFS iIsPFSEnabled;
		public JALLARIA_OBJECTTIVE_MASK iObservationMask;
		public JALLARIA_OBJECTTIVE_CC iCorrectionCollar;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string PH_Module;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string ExPH_Module;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string DIC_Module;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string DIC_Slider;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string DIC_ModuleHR;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string DIC_SliderHR;
		public JALLARIA_OBJECTTIVE_DF iDF_Module;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string NAMC_Module;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string WorkingDistance;

		/// <summary>
		/// Sets every text field to empty rather than null, so each one marshals as an empty block.
		/// The two doubles and the four enum fields stay zero.
		/// </summary>
		public static MIC_Objective New()
		{
			MIC_Objective stMicObjective = new MIC_Objective();

			stMicObjective.OrderNumber = string.Empty;
			stMicObjective.ObjectiveModel = string.Empty;
			stMicObjective.ObjectiveType = string.Empty;
			stMicObjective.Usage = string.Empty;
			stMicObjective.WDType = string.Empty;
			stMicObjective.PH_Module = string.Empty;
			stMicObjective.ExPH_Module = string.Empty;
			stMicObjective.DIC_Module = string.Empty;
			stMicObjective.DIC_Slider = string.Empty;
			stMicObjective.DIC_ModuleHR = string.Empty;
			stMicObjective.DIC_SliderHR = string.Empty;
			stMicObjective.NAMC_Module = string.Empty;
			stMicObjective.WorkingDistance = string.Empty;
			return stMicObjective;
		}
	}

	/// <summary>
	/// One filter block or back-port entry; LongName holds the wavelengths as "ex:dm:em".
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct MIC_OpticsParts
	{
		/// <summary>
		/// These follow the same 64-character block and 63-character limit as the text fields of
		/// MIC_Objective.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string ShortName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string LongName;

		/// <summary>
		/// Both names start as empty strings rather than null.
		/// </summary>
		public static MIC_OpticsParts New()
		{
			MIC_OpticsParts stMicOpticsParts = new MIC_OpticsParts();

			stMicOpticsParts.ShortName = string.Empty;
			stMicOpticsParts.LongName = string.Empty;
			return stMicOpticsParts;
		}
	}

	/// <summary>
	/// Positions and states of the accessories, one field per bit of JALLARIA_DATA_MASK; only
	/// the fields whose bit is set in uiDataUsageMask are read or written.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct MIC_Data
	{
		/// UINT64->JALLARIA_DATA_MASK
		public JALLARIA_DATA_MASK uiDataUsageMask;
		/// <summary>
		/// These are plain 32-bit ints after the mask, and sequential layout keeps them in this
		/// declaration order. Reordering or inserting a field changes every later offset.
		/// </summary>
		public int iZPOSITION;
		public int iXPOSITION;
		public int iYPOSITION;
		public int iTURRET1POS;
		public int iTURRET1SHUTTER;
		public int iLIGHTPATH;
		public int iSHUTTER;
		public int iZESCAPE;
		public int iDIALAMP_SWITCH;
		public int iDIALAMP_POS;
		public int iZOOM;
		public int iSTIM_BACKPORT;

		/// <summary>
		/// Returns the default struct, whose mask is zero, so no field is marked as in use and
		/// every value is zero. This struct has no arrays or strings, so, unlike MIC_MetaData,
		/// nothing needs allocating.
		/// </summary>
		public static MIC_Data New()
		{
			MIC_Data stMicData = new MIC_Data();

			return stMicData;
		}
	}
}
