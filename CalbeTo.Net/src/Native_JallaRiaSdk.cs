/*
 * Declares the P/Invoke entry points of the native JallaRiaSdk library, the marshalled command
 * struct they take, and a byte-copy helper between unmanaged pointers. Native_MIC_Command owns an
 * unmanaged HGlobal buffer for its command data. CommandDataAlloc frees any earlier buffer before
 * it allocates, and CommandDataFree must be called to release the last one. The callback task
 * classes pair each kind of user delegate with its own registration entry point. Each task
 * registers the delegate on construction, unregisters it in Stop, and holds a reference to it in
 * between.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CalbeTo.Net
{
    /// <summary>
    /// The native SDK's entry points. Text crosses as UTF-16, except command data text, which is
    /// sent as UTF-8.
    /// </summary>
    internal static class Native_JallaRiaSdk
    {
        /// <summary>
        /// Every DllImport below names this library, so renaming it here moves all the entry points
        /// together.
        /// </summary>
        private const string DllName = "JallaRiaSdk";

        /// <summary>
        /// Sequential layout with CharSet.Unicode makes the ByValTStr field an inline block of 256
        /// UTF-16 chars, followed in field order by the pointer and then the size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct Native_MIC_Command
        {
            /// 255 characters and the terminator, the same cut as MIC_Command.CommandString
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            private string wszCommandString;
            /// <summary>
            /// Copies of the struct share this pointer, so CommandDataFree must run on only one of
            /// them.
            /// </summary>
            public IntPtr pCommandData;
            /// <summary>
            /// Byte count of the buffer at pCommandData; it is set back to 0 whenever the pointer
            /// is cleared.
            /// </summary>
            public int nCommandDataSize;

            public string CommandString
            {
                get { return wszCommandString; }
                set { wszCommandString = value; }
            }

            /// <summary>
            /// A default struct would leave the string null, so New starts it as empty text with no
            /// data buffer.
            /// </summary>
            public static Native_MIC_Command New()
            {
                Native_MIC_Command stNativeCommand = new Native_MIC_Command();

                stNativeCommand.wszCommandString = string.Empty;
                return stNativeCommand;
            }

            /// <summary>
            /// Frees the previous buffer first so a second allocation does not leak the first.
            /// AllocHGlobal memory is not zeroed. For example, alloc(16) then alloc(8) leaves one
            /// 8-byte block and nCommandDataSize 8.
            /// </summary>
            public void CommandDataAlloc(int nDataSize)
            {
                CommandDataFree();
                pCommandData = Marshal.AllocHGlobal(nDataSize);
                nCommandDataSize = nDataSize;
            }

            /// <summary>
            /// The text is sent as UTF-8 with a terminating zero.
            /// </summary>
            public void CommandDataAlloc(string sText)
            {
                // Appending the zero before encoding puts the terminator into the byte count.
                // "abc" becomes 4 bytes, and "é" becomes 3 (two for the letter, one for the zero).
                byte[] bytes = Encoding.UTF8.GetBytes(sText + "\0");
                CommandDataAlloc(bytes.Length);
                // The copy must come after the allocation, because CommandDataAlloc(int) replaces
                // pCommandData.
                Marshal.Copy(bytes, 0, pCommandData, bytes.Length);
            }

            /// <summary>
            /// Repeat calls are harmless: the second call sees IntPtr.Zero, skips the free and only
            /// leaves the fields zeroed.
            /// </summary>
            public void CommandDataFree()
            {
                if (pCommandData != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pCommandData);
                }
                pCommandData = IntPtr.Zero;
                nCommandDataSize = 0;
            }
        }

        /// <summary>
        /// Copies nSize bytes through a managed array. The source is read in full before any byte
        /// is written, so overlapping ranges still copy correctly. nSize 0 copies nothing, and a
        /// negative nSize throws when the array is created.
        /// </summary>
        public static void CopyMemory(IntPtr pDest, IntPtr pSrc, int nSize)
        {
            byte[] buffer = new byte[nSize];
            Marshal.Copy(pSrc, buffer, 0, nSize);
            Marshal.Copy(buffer, 0, pDest, nSize);
        }

        /// <summary>
        /// Returns the device count and a pointer to a native list of device types through the two
        /// ref arguments.
        /// </summary>
        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_GetDeviceList(ref uint uiDeviceCount, ref IntPtr ppiDeviceTypeList);

        /// <summary>
        /// uiErrMsgMaxSize tells the native side how much room pwszErrMsg has, so the StringBuilder
        /// needs at least that capacity for the UTF-16 error text.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode)]
        public static extern JALLARIA_LX_RESULT MIC_Open(int iDeviceIndex, ref JALLARIA_ACCESSORY_MASK uiConnectedAccessoryMask, uint uiErrMsgMaxSize, StringBuilder pwszErrMsg);

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        public static extern JALLARIA_LX_RESULT MIC_SimulatorOpen(int iDeviceType, ref JALLARIA_ACCESSORY_MASK uiConnectedAccessoryMask, uint uiErrMsgMaxSize, StringBuilder pwszErrMsg);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_Close();

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_MetadataSet(ref MIC_MetaData sMetaData);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_MetadataGet(ref MIC_MetaData sMetaData);

        /// <summary>
        /// By default the bool crosses as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_DataSet(ref MIC_Data sDataIn, ref MIC_Data sDataOut, bool bCallbackRequired);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_DataGet(ref MIC_Data sData);

        /// <summary>
        /// The unit text comes back in pwszUnit, limited by uiUnitMaxSize in the same way as the
        /// error text of MIC_Open.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode)]
        public static extern JALLARIA_LX_RESULT MIC_Convert_GetParams(JALLARIA_DATA_MASK uiDataUsageMask, ref double dDev2PhysCoeff, uint uiUnitMaxSize, StringBuilder pwszUnit);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_Convert_Dev2Phys(JALLARIA_DATA_MASK uiDataUsageMask, int iDevValue, ref double dPhysValue);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_Convert_Phys2Dev(JALLARIA_DATA_MASK uiDataUsageMask, double dPhysValue, ref int iDevValue);

        /// <summary>
        /// The command goes by ref, so its string, pointer and size are read in place.
        /// pUserOutParam points to memory that receives the result, while the _OutPtr variant
        /// instead receives a pointer through ppUserOutParam.
        /// </summary>
        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_DedicatedCommand(ref Native_MIC_Command sCommand, IntPtr pUserOutParam);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_DedicatedCommand_OutPtr(ref Native_MIC_Command sCommand, ref IntPtr ppUserOutParam);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_MetaDataCallbackSet(JallaRiaMicDriver.MIC_MetaDataCallbackFunc CallbackFunc);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_GeneralCallbackSet(JallaRiaMicDriver.MIC_GeneralCallbackFunc CallbackFunc);

        [DllImport(DllName)]
        public static extern JALLARIA_LX_RESULT MIC_DedicatedCallbackSet(JallaRiaMicDriver.MIC_DedicatedCallbackFunc CallbackFunc);
    }

    /// <summary>
    /// Each task registers the user's delegate with the native side and holds it, so the
    /// collector cannot free it while the native side may still call it; Stop unregisters it.
    /// </summary>
    internal class Native_CallbackTask<TCallbackFunc> where TCallbackFunc : class
    {
        /// <summary>
        /// The strong reference that keeps the delegate alive while it is registered.
        /// </summary>
        private TCallbackFunc m_CallbackFunc;
        private readonly Func<TCallbackFunc, JALLARIA_LX_RESULT> m_Register;

        protected Native_CallbackTask(TCallbackFunc CallbackFunc, Func<TCallbackFunc, JALLARIA_LX_RESULT> Register)
        {
            m_CallbackFunc = CallbackFunc;
            m_Register = Register;
            m_Register(m_CallbackFunc);
        }

        public void Stop()
        {
            // Unregisters by passing null before dropping the reference. In the reverse order, the
            // collector could free the delegate while the native side still holds its pointer.
            m_Register(null);
            m_CallbackFunc = null;
        }
    }

    /// <summary>
    /// Binds the metadata callback type to MIC_MetaDataCallbackSet; the two classes below do the
    /// same for the general and the dedicated callbacks.
    /// </summary>
    internal class Native_MetaDataCallBackTask : Native_CallbackTask<JallaRiaMicDriver.MIC_MetaDataCallbackFunc>
    {
        public Native_MetaDataCallBackTask(JallaRiaMicDriver.MIC_MetaDataCallbackFunc CallbackFunc)
            : base(CallbackFunc, Native_JallaRiaSdk.MIC_MetaDataCallbackSet) { }
    }

    internal class Native_GeneralCallbackTask : Native_CallbackTask<JallaRiaMicDriver.MIC_GeneralCallbackFunc>
    {
        public Native_GeneralCallbackTask(JallaRiaMicDriver.MIC_GeneralCallbackFunc CallbackFunc)
            : base(CallbackFunc, Native_JallaRiaSdk.MIC_GeneralCallbackSet) { }
    }

    internal class Native_DedicatedCallbackTask : Native_CallbackTask<JallaRiaMicDriver.MIC_DedicatedCallbackFunc>
    {
        public Native_DedicatedCallbackTask(JallaRiaMicDriver.MIC_DedicatedCallbackFunc CallbackFunc)
            : base(CallbackFunc, Native_JallaRiaSdk.MIC_DedicatedCallbackSet) { }
    }
}
