/*
 * Wraps the Native_JallaRiaSdk calls in managed methods, converting between .NET types and native
 * buffers. MIC_Open or MIC_SimulatorOpen set the connection flags. MIC_Close clears them, stops
 * any registered callback tasks and then closes the native session. Data, metadata and
 * unit-conversion calls forward straight to the native layer. Every dedicated command goes through
 * MIC_DedicatedCommand_Sub, which copies the command payload into a native command and calls the
 * SDK with either a caller-sized unmanaged output buffer or a native-supplied pointer; the typed
 * overloads then decode that output and free any buffer they allocated.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CalbeTo.Net{
    public partial class JallaRiaMicDriver
    {
        //-------------------------------------------------------
        // Define
        //-------------------------------------------------------
        private const int DEF_DEDICATED_COMMAND_OUTPARAM_SIZE = 512;
        //-------------------------------------------------------
        // Private Field
        //-------------------------------------------------------
        private bool _IsConnected;
        /// <summary>
        /// Set to true by MIC_SimulatorOpen whatever its result, and to false by MIC_Open and
        /// MIC_Close.
        /// </summary>
        private bool _IsSimulator;
        /// <summary>
        /// A non-null task means a callback of that kind is registered. MIC_Close stops each task
        /// and sets it back to null, which is the only place these fields are cleared.
        /// </summary>
        private Native_MetaDataCallBackTask m_MetaDataCallBackTask = null;
        private Native_GeneralCallbackTask m_GeneralCallbackTask = null;
        private Native_DedicatedCallbackTask m_Native_DedicatedCallbackTask = null;
        //-------------------------------------------------------
        // Getter
        //-------------------------------------------------------
        public bool IsConnected { get { return _IsConnected; } }
        public bool IsSimulator { get { return _IsSimulator; } }
        //-------------------------------------------------------
        // MIC_GetDeviceList
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_GetDeviceList(
            ref uint uiDeviceCount,			// Out: Num of devices available
            out JALLARIA_DeviceType[] ppiDeviceTypeList) // Out: List Of Device Types, Ends With eDeviceType_MIC_UnKnown

        {
            // ptr receives a native array of device type codes, and it is only read when the
            // reported count is positive.
            IntPtr ptr = IntPtr.Zero;
            JALLARIA_LX_RESULT lxResult = Native_JallaRiaSdk.MIC_GetDeviceList(ref uiDeviceCount, ref ptr);

            // With zero devices the caller still gets a one-element array holding
            // eDeviceType_UnKnown, so the list is never empty. The SDK result is returned
            // unchanged and does not decide which branch runs.
            if (uiDeviceCount > 0)
            {
                int[] iVal = new int[uiDeviceCount];
                // Codes are copied as Int32 values and then cast, matching the enum's Int32 base;
                // a count of 2 copies 8 bytes.
                Marshal.Copy(ptr, iVal, 0, (int)uiDeviceCount);
                ppiDeviceTypeList = new JALLARIA_DeviceType[uiDeviceCount];
                for (int nLoop = 0; nLoop < (int)uiDeviceCount; nLoop++)
                {
                    ppiDeviceTypeList[nLoop] = (JALLARIA_DeviceType)iVal[nLoop];
                }
            }
            else
            {
                ppiDeviceTypeList = new JALLARIA_DeviceType[1];
                ppiDeviceTypeList[0] = JALLARIA_DeviceType.eDeviceType_UnKnown;
            }
            return lxResult;
        }
        //-------------------------------------------------------
        // MIC_Open
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_Open(
            Int32 iDeviceIndex,				// In: Index to Device list
            ref JALLARIA_ACCESSORY_MASK uiConnectedAccessoryMask,	// Out: what accessories are enabled for this device
            UInt32 uiErrMsgMaxSize,			// In:  Error Message String Buffer
            out String pwszErrMsg)			// Out: Error Message String
        {
            // The error buffer is raised to at least 256 characters, so a caller passing 0 gets a
            // 256-capacity StringBuilder, and that raised size is what the native call is told.
            if (uiErrMsgMaxSize < 256)
                uiErrMsgMaxSize = 256;
            StringBuilder sErrMsg = new StringBuilder((int)uiErrMsgMaxSize);
            JALLARIA_LX_RESULT lxResult = Native_JallaRiaSdk.MIC_Open(iDeviceIndex,
                                            ref uiConnectedAccessoryMask,
                                            uiErrMsgMaxSize,
                                            sErrMsg);
            pwszErrMsg = sErrMsg.ToString();
            // Connected becomes true only on LX_OK. Any other result marks the driver
            // disconnected, even if it was connected before the call.
            _IsConnected = lxResult == JALLARIA_LX_RESULT.LX_OK;
            _IsSimulator = false;
            return lxResult;
        }

        //-------------------------------------------------------
        // MIC_SimulatorOpen
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_SimulatorOpen(
            Int32 iDeviceType,				// In: JALLARIA Device
            ref JALLARIA_ACCESSORY_MASK uiConnectedAccessoryMask,	// Out: what accessories are enabled for this device
            UInt32 uiErrMsgMaxSize,			// In:  Error Message String Buffer
            out String pwszErrMsg)			// Out: Error Message String
        {
            // Same 256-character floor as MIC_Open.
            if (uiErrMsgMaxSize < 256)
                uiErrMsgMaxSize = 256;
            StringBuilder sErrMsg = new StringBuilder((int)uiErrMsgMaxSize);
            JALLARIA_LX_RESULT lxResult = Native_JallaRiaSdk.MIC_SimulatorOpen(iDeviceType,
                                            ref uiConnectedAccessoryMask,
                                            uiErrMsgMaxSize,
                                            sErrMsg);
            pwszErrMsg = sErrMsg.ToString();
            _IsConnected = lxResult == JALLARIA_LX_RESULT.LX_OK;
            // Simulator is flagged even when the open fails, while IsConnected follows the result.
            _IsSimulator = true;
            return lxResult;
        }
        //-------------------------------------------------------
        // MIC_Close        
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_Close()
        {
            // Flags and callback tasks are cleared before the native close, so no task is left
            // running against a closed session. Nulling the fields is what lets new callbacks be
            // registered after the next open.
            _IsConnected = false;
            _IsSimulator = false;
            if (m_MetaDataCallBackTask != null)
            {
                m_MetaDataCallBackTask.Stop();
                m_MetaDataCallBackTask = null;
            }
            if (m_GeneralCallbackTask != null)
            {
                m_GeneralCallbackTask.Stop();
                m_GeneralCallbackTask = null;
            }
            if (m_Native_DedicatedCallbackTask != null)
            {
                m_Native_DedicatedCallbackTask.Stop();
                m_Native_DedicatedCallbackTask = null;
            }
            // The native close result is returned even when nothing was open.
            return Native_JallaRiaSdk.MIC_Close();
        }
        //-------------------------------------------------------
        // MIC_MetadataSet          
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_MetadataSet(
            ref MIC_MetaData sMetaData)	                // In: General/User Specific embedded information
        {
            return Native_JallaRiaSdk.MIC_MetadataSet(ref sMetaData);
        }
        //-------------------------------------------------------
        // MIC_MetadataGet          
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_MetadataGet(
            ref MIC_MetaData sMetaData)	                 // In: General/User Specific embedded information
        {
            return Native_JallaRiaSdk.MIC_MetadataGet(ref sMetaData);
        }
        //-------------------------------------------------------
        // MIC_DataSet          
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DataSet(
            ref MIC_Data sDataIn,		                    // In:  position, shutter, filter wheel position, etc	
            out MIC_Data sDataOut,		                    // Out: Position Data corresponding to this command
            bool bCallbackRequired)		                    // In:  Whether callback should be returned if registered
        {
            // sDataOut is given a MIC_Data.New() value because the native call takes it by
            // reference, so it must hold an initialised structure before marshaling.
            sDataOut = MIC_Data.New();
            return Native_JallaRiaSdk.MIC_DataSet(ref sDataIn, ref sDataOut, bCallbackRequired);
        }
        //-------------------------------------------------------
        // MIC_DataGet          
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DataGet(
            ref MIC_Data sData)		                    // In:  position, shutter, filter wheel position, etc			
        {
            return Native_JallaRiaSdk.MIC_DataGet(ref sData);
        }

        //-------------------------------------------------------
        // MIC_MetaDataCallbackSet          
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_MetaDataCallbackSet(
            MIC_MetaDataCallbackFunc CallbackFunc)          // In User defined callback function
        {
            // Only the first registration creates a task. While a task exists, later calls keep
            // the old delegate and still return LX_OK, so a different callback can only take
            // effect after MIC_Close has cleared the field.
            if (m_MetaDataCallBackTask == null)
            {
                m_MetaDataCallBackTask = new Native_MetaDataCallBackTask(CallbackFunc);
            }
            return JALLARIA_LX_RESULT.LX_OK;

        }
        //-------------------------------------------------------
        // MIC_GeneralCallbackSet          
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_GeneralCallbackSet(
                        MIC_GeneralCallbackFunc fMIC_GeneralCallback)
        {
            // Same create-once rule as the metadata callback.
            if (m_GeneralCallbackTask == null)
            {
                m_GeneralCallbackTask = new Native_GeneralCallbackTask(fMIC_GeneralCallback);
            }
            return JALLARIA_LX_RESULT.LX_OK;
        }
        //-------------------------------------------------------
        // MIC_DedicatedCallbackSet          
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DedicatedCallbackSet(
                    MIC_DedicatedCallbackFunc fMIC_DedicatedCallback)
        {
            // Same create-once rule as the metadata callback.
            if (m_Native_DedicatedCallbackTask == null)
            {
                m_Native_DedicatedCallbackTask = new Native_DedicatedCallbackTask(fMIC_DedicatedCallback);
            }
            return JALLARIA_LX_RESULT.LX_OK;

        }

        //-------------------------------------------------------
        // MIC_Convert_GetParams           
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_Convert_GetParams(
            JALLARIA_DATA_MASK uiDataUsageMask,		// In:  data field being served		
            ref double dDev2PhysCoeff,			// Out: conversion factor to convert to micron
            uint uiUnitMaxSize,                 // In:  Max Buffer Size for pwszUnit
            out string pwszUnit)	                // Out: Update Physical units (e.g., microns)
        {

            // Unlike MIC_Open, there is no minimum here: the StringBuilder capacity and the size
            // passed to the SDK are exactly uiUnitMaxSize.
            StringBuilder sUnitSBuffer = new StringBuilder((int)uiUnitMaxSize);

            JALLARIA_LX_RESULT lxResult = Native_JallaRiaSdk.MIC_Convert_GetParams(
                                           uiDataUsageMask, 
                                           ref dDev2PhysCoeff, 
                                           uiUnitMaxSize, 
                                           sUnitSBuffer);
            pwszUnit = sUnitSBuffer.ToString();
            return lxResult;
        }

        //-------------------------------------------------------
        // MIC_Convert_Dev2Phys           
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_Convert_Dev2Phys(
            JALLARIA_DATA_MASK uiDataUsageMask,		// In:  data field being served			
            int iDevValue,						// In:  raw data
            ref double dPhysValue)		        // Out: physical value
        {
            return Native_JallaRiaSdk.MIC_Convert_Dev2Phys(uiDataUsageMask, iDevValue, ref dPhysValue);
        }

        //-------------------------------------------------------
        // MIC_Convert_Phys2Dev          
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_Convert_Phys2Dev(
            JALLARIA_DATA_MASK uiDataUsageMask,		// In:  data field being served			
            double dPhysValue,					// In:  physical value
            ref int iDevValue)			        // Out: raw data
        {
            return Native_JallaRiaSdk.MIC_Convert_Phys2Dev(uiDataUsageMask, dPhysValue, ref iDevValue);
        }
        
        //-------------------------------------------------------
        // 범용 MIC_DedicatedCommand
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand)
        {
            // The helper allocates a 512-byte unmanaged output buffer, which is freed here without
            // being read, for commands whose output is not needed.
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand_Sub(ref sCommand, DEF_DEDICATED_COMMAND_OUTPARAM_SIZE, out IntPtr UserOutParam);

            if (UserOutParam != IntPtr.Zero) 
            {
                Marshal.FreeHGlobal(UserOutParam);
            }
            return lxResult;
        }

        /// <summary>
        /// Reads the objective list in two steps. It first asks for the list size, then sends the
        /// caller's command with a negative output size so the SDK supplies its own pointer, and
        /// that memory is copied into an array of that many entries.
        /// </summary>
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, out MIC_Objective[] pUserOutParam)
        {
            JALLARIA_LX_RESULT curResult = JALLARIA_LX_RESULT.LX_OK;
            // 리스트의 크기를 먼저 얻는다.
            MIC_Command command1 = MIC_Command.New();
            command1.CommandString = JALLARIA_DEDICATED_CMD.GET_OBJECTIVES_LIST_SIZE;
            uint uiTotalDataCount = 0;

            // The size query's result is overwritten by the list call below unless the count is
            // zero.
            curResult = MIC_DedicatedCommand(ref command1, ref uiTotalDataCount);
            // A count of zero yields a one-element array holding MIC_Objective.New() rather than
            // an empty array.
            if (uiTotalDataCount == 0)
            {
                pUserOutParam = new MIC_Objective[1];
                pUserOutParam[0] = MIC_Objective.New();
                return curResult;
            }

            pUserOutParam = new MIC_Objective[uiTotalDataCount];

            // nOutSize of -1 selects MIC_DedicatedCommand_OutPtr, so the pointer comes from the
            // native side, and this method does not release it with FreeHGlobal.
            curResult = MIC_DedicatedCommand_Sub(ref sCommand, -1, out IntPtr UserOutParam);
            if (UserOutParam != IntPtr.Zero)
            {
                // IntPtrToArray fills pUserOutParam, and its length (the reported count) sets how
                // many entries are read.
                JallaRiaMicDriver_Utility.IntPtrToArray<MIC_Objective>(UserOutParam, ref pUserOutParam);
            }
            
            return curResult;
        }

        /// <summary>
        /// Fetches an optics-parts list one entry at a time. The size query carries the file type,
        /// then each index is requested with a buffer sized to a single MIC_OpticsParts.
        /// </summary>
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(JALLARIA_SDK_OPT_FILETYPE OptFileType, out MIC_OpticsParts[] pUserOutParam)
        {
            JALLARIA_LX_RESULT curResult = JALLARIA_LX_RESULT.LX_OK;
            // 리스트의 크기를 먼저 얻는다.
            MIC_Command command1 = MIC_Command.New();
            command1.CommandString = JALLARIA_DEDICATED_CMD.GET_OPTICSPARTS_LIST_SIZE;
            command1.CommandDataSet((int)OptFileType);

            uint uiTotalDataCount = 0;

            curResult = MIC_DedicatedCommand(ref command1, ref uiTotalDataCount);
            if (uiTotalDataCount == 0)
            {
                // A zero count returns one MIC_OpticsParts.New() entry, matching the objective
                // overload.
                pUserOutParam = new MIC_OpticsParts[1];
                pUserOutParam[0] = MIC_OpticsParts.New();
                return curResult;
            }
            pUserOutParam = new MIC_OpticsParts[uiTotalDataCount];

            // nPartOutSize is the marshaled size of one MIC_OpticsParts, so each call's buffer
            // holds exactly one entry.
            int nPartOutSize = Marshal.SizeOf(typeof(MIC_OpticsParts));
            MIC_Command command2 = MIC_Command.New();
            command2.CommandString = JALLARIA_DEDICATED_CMD.GET_OPTICSPARTS_LIST;

            for (int loop = 0; loop < uiTotalDataCount; loop++)
            {
                // Command data is reset on each pass to the pair (file type, index), so
                // FilterBlockNames gives (1, 0), (1, 1) and so on.
                command2.CommandDataSet((int)OptFileType, loop);

                // Each result overwrites curResult, so the value returned is the one from the last
                // index.
                curResult = MIC_DedicatedCommand_Sub(ref command2, nPartOutSize, out IntPtr UserOutParam);
                if (UserOutParam != IntPtr.Zero)
                {
                    MIC_OpticsParts[] parts = new MIC_OpticsParts[1];
                    JallaRiaMicDriver_Utility.IntPtrToArray<MIC_OpticsParts>(UserOutParam, ref parts);
                    pUserOutParam[loop] = parts[0];
                    // These buffers come from AllocHGlobal in the helper, so each is freed once
                    // its entry has been copied.
                    Marshal.FreeHGlobal(UserOutParam);
                }
            }
            return curResult;
        }
        //-------------------------------------------------------
        // MIC_DedicatedCommand : string 출력자료
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref string pUserOutParam)
        {
            // Output is read from the 512-byte buffer as a null-terminated string.
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand_Sub(ref sCommand, DEF_DEDICATED_COMMAND_OUTPARAM_SIZE, out IntPtr UserOutParam);
            getMIC_DedicatedCommand_OutParam(ref UserOutParam, ref pUserOutParam);
            return lxResult;
        }
        void getMIC_DedicatedCommand_OutParam(ref IntPtr pIntData, ref string pOutParam)
        {
            // If no buffer was produced, pOutParam keeps whatever value the caller passed in.
            if (pIntData == IntPtr.Zero) return;
            // PtrToStringAuto reads with the platform's default character set, which is UTF-16 on
            // Windows, up to the first null. The buffer is then released.
            pOutParam = Marshal.PtrToStringAuto(pIntData);
            Marshal.FreeHGlobal(pIntData);
        }

        //-------------------------------------------------------
        // MIC_DedicatedCommand : int 출력자료
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref int pUserOutParam)
        {
            // A one-element array makes the array overload read exactly one Int32 from the output
            // buffer.
            int[] intData = new int[1];
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand(ref sCommand, ref intData);
            pUserOutParam = intData[0];
            return lxResult;
        }

        /// <summary>
        /// The length of the caller's array sets how many values are read. The 512-byte buffer
        /// holds up to 128 Int32 values.
        /// </summary>
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref int[] pUserOutParam)
        {
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand_Sub(ref sCommand, DEF_DEDICATED_COMMAND_OUTPARAM_SIZE, out IntPtr UserOutParam);
            getMIC_DedicatedCommand_OutParam(ref UserOutParam, ref pUserOutParam);
            return lxResult;
        }

        void getMIC_DedicatedCommand_OutParam(ref IntPtr pIntData, ref int[] pOutParam)
        {
            if (pIntData == IntPtr.Zero) return;
            // The length is taken before pOutParam is replaced. A 4-element input therefore reads
            // 16 bytes and comes back as a new 4-element array.
            uint iDataLength = (uint)pOutParam.Length;
            int[] arrayData;
            JallaRiaMicDriver_Utility.IntPtrTolx_int32(ref pIntData, iDataLength, out arrayData);
            pOutParam = arrayData;
            Marshal.FreeHGlobal(pIntData);
        }

        //-------------------------------------------------------
        // MIC_DedicatedCommand : uint 출력자료
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref uint pUserOutParam)
        {
            // Same one-element pattern as the Int32 overload, for UInt32.
            uint[] intData = new uint[1];
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand(ref sCommand, ref intData);
            pUserOutParam = intData[0];
            return lxResult;
        }

        /// <summary>
        /// Up to 128 UInt32 values fit in the 512-byte buffer, and the caller's array length sets
        /// the count read.
        /// </summary>
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref uint[] pUserOutParam)
        {
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand_Sub(ref sCommand, DEF_DEDICATED_COMMAND_OUTPARAM_SIZE, out IntPtr UserOutParam);
            getMIC_DedicatedCommand_OutParam(ref UserOutParam, ref pUserOutParam);
            return lxResult;
        }
        void getMIC_DedicatedCommand_OutParam(ref IntPtr pIntData, ref uint[] pOutParam)
        {
            if (pIntData == IntPtr.Zero) return;
            uint iDataLength = (uint)pOutParam.Length;
            uint[] arrayData;
            JallaRiaMicDriver_Utility.IntPtrTolx_uint32(ref pIntData, iDataLength, out arrayData);
            pOutParam = arrayData;
            Marshal.FreeHGlobal(pIntData);
        }

        //-------------------------------------------------------
        // MIC_DedicatedCommand : long 출력자료
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref long pUserOutParam)
        {
            // The one-element array means exactly 8 bytes are read.
            long[] intData = new long[1];
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand(ref sCommand, ref intData);
            pUserOutParam = intData[0];
            return lxResult;
        }

        /// <summary>
        /// At 8 bytes per value, the 512-byte buffer holds up to 64 entries.
        /// </summary>
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref long[] pUserOutParam)
        {
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand_Sub(ref sCommand, DEF_DEDICATED_COMMAND_OUTPARAM_SIZE, out IntPtr UserOutParam);
            getMIC_DedicatedCommand_OutParam(ref UserOutParam, ref pUserOutParam);
            return lxResult;
        }
        void getMIC_DedicatedCommand_OutParam(ref IntPtr pIntData, ref long[] pOutParam)
        {
            if (pIntData == IntPtr.Zero) return;
            // A 2-element input reads 16 bytes.
            uint iDataLength = (uint)pOutParam.Length;
            long[] arrayData;
            JallaRiaMicDriver_Utility.IntPtrTolx_int64(ref pIntData, iDataLength, out arrayData);
            pOutParam = arrayData;
            Marshal.FreeHGlobal(pIntData);
        }

        //-------------------------------------------------------
        // MIC_DedicatedCommand : ulong 출력자료
        //-------------------------------------------------------
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref ulong pUserOutParam)
        {
            ulong[] intData = new ulong[1];
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand(ref sCommand, ref intData);
            pUserOutParam = intData[0];
            return lxResult;
        }

        /// <summary>
        /// Up to 64 UInt64 values fit in the 512-byte buffer.
        /// </summary>
        public JALLARIA_LX_RESULT MIC_DedicatedCommand(ref MIC_Command sCommand, ref ulong[] pUserOutParam)
        {
            JALLARIA_LX_RESULT lxResult = MIC_DedicatedCommand_Sub(ref sCommand, DEF_DEDICATED_COMMAND_OUTPARAM_SIZE, out IntPtr UserOutParam);
            getMIC_DedicatedCommand_OutParam(ref UserOutParam, ref pUserOutParam);
            return lxResult;
        }
        void getMIC_DedicatedCommand_OutParam(ref IntPtr pIntData, ref ulong[] pOutParam)
        {
            if (pIntData == IntPtr.Zero) return;
            uint iDataLength = (uint)pOutParam.Length;
            ulong[] arrayData;
            JallaRiaMicDriver_Utility.IntPtrTolx_uint64(ref pIntData, iDataLength, out arrayData);
            pOutParam = arrayData;
            Marshal.FreeHGlobal(pIntData);
        }

        // command 데이터 복사 처리
        private void CopyToNativeCommandData<Type>(int nDataSize, ref Type pSrcData, ref Native_JallaRiaSdk.Native_MIC_Command NativeCmd)
        {
            // Native command data of nDataSize bytes is allocated first, and CommandDataFree in
            // MIC_DedicatedCommand_Sub releases it after the SDK call.
            NativeCmd.CommandDataAlloc(nDataSize);

            // Pinning stops the garbage collector from moving the managed array while CopyMemory
            // uses its address. The handle is freed right after the copy.
            GCHandle pinnedArray = GCHandle.Alloc(pSrcData, GCHandleType.Pinned);
            IntPtr pointer = pinnedArray.AddrOfPinnedObject();
            Native_JallaRiaSdk.CopyMemory(NativeCmd.pCommandData, pointer, nDataSize);
            pinnedArray.Free();
        }

        /// <summary>
        /// Shared by every dedicated-command overload: it turns the managed command into a
        /// Native_MIC_Command, runs it, and hands back the output pointer for the caller to decode.
        /// </summary>
        private JALLARIA_LX_RESULT MIC_DedicatedCommand_Sub(ref MIC_Command sCommand,
                                                                    int nOutSize,
                                                                    out IntPtr pOutPtr)
        {
            // pOutPtr starts as Zero so every path assigns the out parameter.
            pOutPtr = IntPtr.Zero;
            JALLARIA_LX_RESULT lxResult = JALLARIA_LX_RESULT.LX_OK;
            Native_JallaRiaSdk.Native_MIC_Command NativeCmd = Native_JallaRiaSdk.Native_MIC_Command.New();
            NativeCmd.CommandString = sCommand.CommandString;

            // The payload is chosen by the command's declared data type, and a type with no case
            // here sends the command with no data.
            MIC_Command.DataType eCommandDataType = sCommand.CommandDataType;
            switch (eCommandDataType)
            {
                case MIC_Command.DataType.TextString:
                    // 한글이 있어 UTF8로 변환
                    NativeCmd.CommandDataAlloc(sCommand.TextString);
                    break;
                case MIC_Command.DataType.Int32Arry:
                    {
                        int[] pSrcData = sCommand.Int32Arry;
                        // Byte size is element size times count, so three Int32 values give 12
                        // bytes.
                        int nDataSize = sizeof(Int32) * pSrcData.Length;
                        CopyToNativeCommandData<int[]>(nDataSize, ref pSrcData, ref NativeCmd);
                        break;
                    }
                case MIC_Command.DataType.UInt32Arry:
                    {
                        uint[] pSrcData = sCommand.UInt32Arry;
                        int nDataSize = sizeof(UInt32) * pSrcData.Length;
                        CopyToNativeCommandData<uint[]>(nDataSize, ref pSrcData, ref NativeCmd);
                        break;
                    }
                case MIC_Command.DataType.Int64Arry:
                    {
                        long[] pSrcData = sCommand.Int64Arry;
                        // Two Int64 values give 16 bytes.
                        int nDataSize = sizeof(Int64) * pSrcData.Length;
                        CopyToNativeCommandData<long[]>(nDataSize, ref pSrcData, ref NativeCmd);
                        break;
                    }
                case MIC_Command.DataType.UInt64Arry:
                    {
                        ulong[] pSrcData = sCommand.UInt64Arry;
                        int nDataSize = sizeof(UInt64) * pSrcData.Length;
                        CopyToNativeCommandData<ulong[]>(nDataSize, ref pSrcData, ref NativeCmd);
                        break;
                    }
                default:
                    break;
            }

            // A non-negative size means a managed-allocated output buffer, which the calling
            // overload must free with FreeHGlobal. A negative size lets the SDK return its own
            // pointer instead.
            if (nOutSize >= 0)
            {
                pOutPtr = Marshal.AllocHGlobal(nOutSize);
                lxResult = Native_JallaRiaSdk.MIC_DedicatedCommand(ref NativeCmd, pOutPtr);
            }
            else
            {
                lxResult = Native_JallaRiaSdk.MIC_DedicatedCommand_OutPtr(ref NativeCmd, ref pOutPtr);
            }
            // The native payload is freed after the call whatever the result.
            NativeCmd.CommandDataFree();
            return lxResult;
        }
    }
}
