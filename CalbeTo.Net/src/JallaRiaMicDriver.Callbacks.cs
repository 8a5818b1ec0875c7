/*
 * Declares the delegate shapes the driver accepts for callbacks: metadata by reference, general
 * events with the changed data, and dedicated events with an event code and a raw native pointer.
 */
using System;

namespace CalbeTo.Net
{
    public partial class JallaRiaMicDriver
    {
        //-------------------------------------------------------
        // Callback event type
        //-------------------------------------------------------        
        public delegate void MIC_MetaDataCallbackFunc(ref MIC_MetaData sMetaData);
        public delegate void MIC_GeneralCallbackFunc(EMicGeneralCallbackEventType eEventType, ref MIC_Data sDataChanged);
        public delegate void MIC_DedicatedCallbackFunc(EMicDedicateCallbackEventType iEventCode, IntPtr pUserOutParam);
    }
}
