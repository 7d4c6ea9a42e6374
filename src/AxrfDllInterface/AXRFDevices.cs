/*
 * Lists the RF modules that AXRFDevices.dll reports and turns its result codes into AxrfDllStatus
 * values. GetModuleInfo walks the modules in three levels. It first asks for the chassis IDs, then
 * for the slot IDs of each chassis, and then for the device details of each slot. It adds a
 * ModuleInfo for each slot that answers successfully with a known type. Both ID lookups read a
 * count, allocate an array of that size and then fill it. Exceptions from loading or calling the
 * native library are caught in GetModuleInfo and returned as status codes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace AxrfDllInterface
{
    public class AXRFDevices
    {
        #region Enums
        /// <summary>
        /// Values are numbered from 0 in declaration order, so they must match the codes the native
        /// functions return; ConvertResult maps them onto AxrfDllStatus.
        /// </summary>
        public enum ResultType {
            afDR_Success = 0,				// No error; operation completed successfully
            afDR_BufferTooSmall,	        // Buffer is too small; required size provided
            afDR_InvalidChassis,			// Specified Chassis ID invalid
            afDR_InvalidSlot,				// Specified Slot ID invalid
            afDR_UnknownError,				// An error (other than the specifically handled errors) has occurred
        }
        #endregion

        #region Imports
        [DllImport("AXRFDevices.dll")]
        private static extern ResultType GetChassisIdCount(
            ref UInt32 pCount);

        /// <summary>
        /// The array is passed already sized, with its length in pCount; the private wrapper below
        /// calls GetChassisIdCount first to learn that size.
        /// </summary>
        [DllImport("AXRFDevices.dll")]
        private static extern ResultType GetChassisIds(
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] UInt32[] chassies, 
		    ref UInt32 pCount);

        [DllImport("AXRFDevices.dll")]
        private static extern ResultType GetChassisSlotCount(
            UInt32 chassis, 
            ref UInt32 pCount);

        [DllImport("AXRFDevices.dll")]
        private static extern ResultType GetChassisSlotIds(
            UInt32 chassis, 
		    [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=2)] 
            UInt32[] slots,
            ref UInt32 pCount);

        /// <summary>
        /// Each StringBuilder is paired with a length passed by reference; GetModuleInfo passes
        /// each builder's capacity as that length.
        /// </summary>
        [DllImport("AXRFDevices.dll")]
        private static extern ResultType GetDeviceInfo(
            UInt32 chassis, 
            UInt32 slot, 
            ref ModuleType pDeviceType,				// Optional
		    ref UInt16 modelCode,				// Optional
		    StringBuilder nameString,				// Optional
		    ref UInt32 pNameLength,				// Optional
		    StringBuilder resourceString,			// Optional
		    ref UInt32 pResourceLength);			// Optional
        #endregion

        #region ModuleInfo inner class
        /// <summary>
        /// Read-only record of one found module; every value is set once by the constructor, and
        /// chassis and slot are held as 16-bit numbers although the native IDs are 32-bit.
        /// </summary>
        public class ModuleInfo {
            private UInt16 chassisId;
            private UInt16 slotId;
            private ModuleType type;
            private UInt16 modelCode;
            private string resource;
            private string name;

            public ModuleInfo(UInt16 chassisId, 
                              UInt16 slotId, 
                              ModuleType type, 
                              UInt16 modelCode, 
                              string name, 
                              string resource)
            {
                this.chassisId = chassisId;
                this.slotId = slotId;
                this.type = type;
                this.modelCode = modelCode;
                this.name = name;
                this.resource = resource;
            }

            public UInt16 ChassisId {
                get {
                    return this.chassisId;
                }
            }

            public UInt16 SlotId
            {
                get
                {
                    return this.slotId;
                }
            }

            public ModuleType Type
            {
                get
                {
                    return this.type;
                }
            }

            public UInt16 ModelCode
            {
                get
                {
                    return this.modelCode;
                }
            }

            public string Name
            {
                get
                {
                    return this.name;
                }
            }

            public string Resource
            {
                get
                {
                    return this.resource;
                }
            }
        }
        #endregion

        #region Private members
        /// <summary>
        /// Leaves ids as the caller passed it when the count call fails or reports zero, so a
        /// caller that starts with null still has null afterwards. Example: a count of 3 allocates
        /// a three-element array, and the second native call fills it.
        /// </summary>
        private static ResultType GetChassisIds(ref UInt32[] ids)
        {
            UInt32 count = 0;

            ResultType ret = GetChassisIdCount(ref count);
            if (ret == ResultType.afDR_Success && count > 0)
            {
                ids = new UInt32[count];
                ret = GetChassisIds(ids, ref count);
            }
            return ret;
        }

        /// <summary>
        /// Same count-then-fill steps as GetChassisIds, limited to one chassis.
        /// </summary>
        private static ResultType GetSlotIds(UInt32 chassisId, ref UInt32[] ids)
        {
            UInt32 count = 0;

            ResultType ret = GetChassisSlotCount(chassisId, ref count);
            if (ret == ResultType.afDR_Success && count > 0)
            {
                ids = new UInt32[count];
                ret = GetChassisSlotIds(chassisId, ids, ref count);
            }
            return ret;
        }

        /// <summary>
        /// Invalid chassis, invalid slot and buffer-too-small all become the same bad-parameters
        /// status; success and any value outside the enum fall through to the default-constructed
        /// status.
        /// </summary>
        private static AxrfDllInterface.AxrfDllStatus ConvertResult(ResultType result) {
            switch (result) {
                case ResultType.afDR_InvalidChassis:
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
                case ResultType.afDR_InvalidSlot:
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
                case ResultType.afDR_BufferTooSmall: // This should not happen as we will use a large fixed-sized buffer
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
                case ResultType.afDR_UnknownError:
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eUnknownError);
                case ResultType.afDR_Success:
                default:
                    return new AxrfDllStatus();
            }
        }

        #endregion

        #region Public method
        /// <summary>
        /// Appends to the list it is given rather than replacing it, and creates the list only when
        /// it is null. Only a failure to list chassis is returned as an error. A chassis whose
        /// slots can't be read, or a slot whose details fail or whose type is Unknown, is skipped,
        /// and the default status is still returned.
        /// </summary>
        public static AxrfDllStatus GetModuleInfo(ref List<ModuleInfo> modules) {
            try
            {
                UInt32[] chassisIds = null;
                ResultType ret = GetChassisIds(ref chassisIds);
                if (ret != ResultType.afDR_Success)
                {
                    return ConvertResult(ret);
                }

                if (modules == null)
                {
                    modules = new List<ModuleInfo>();
                }

                // Null here means the chassis count was zero, because GetChassisIds allocates only
                // for a positive count.
                if (chassisIds != null)
                {
                    foreach (UInt32 chassisId in chassisIds)
                    {
                        UInt32[] slotIds = null;
                        ret = GetSlotIds(chassisId, ref slotIds);

                        if (ret == ResultType.afDR_Success && slotIds != null)
                        {
                            foreach (UInt32 slotId in slotIds)
                            {
                                ModuleType type = ModuleType.Unknown;
                                StringBuilder moduleName = new StringBuilder(512);
                                StringBuilder moduleResource = new StringBuilder(512);
                                // Both lengths go by reference, so they are reset to the buffer
                                // capacity for every slot instead of keeping what the previous
                                // call left.
                                UInt32 nameLength = (UInt32)moduleName.Capacity;
                                UInt32 resourceLength = (UInt32)moduleResource.Capacity;
                                UInt16 code = 0;

                                ret = GetDeviceInfo(chassisId, slotId, ref type, ref code, moduleName, ref nameLength, moduleResource, ref resourceLength);
                                if (ret == ResultType.afDR_Success && type != ModuleType.Unknown)
                                {
                                    ModuleInfo module = new ModuleInfo((UInt16)chassisId, (UInt16)slotId, type, code, moduleName.ToString(), moduleResource.ToString());
                                    modules.Add(module);
                                }
                            }
                        }

                    }
                }
                return new AxrfDllStatus();
            }
            catch (System.Exception e)
            {
                // An exception whose message contains "load" is reported as a library-load
                // failure; any other becomes the unknown-error status, so no exception leaves this
                // method.
                if(e.Message.Contains("load"))
                {
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eFailToLoadLibrary);
                }
                else
                {
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eUnknownError);
                }
            }
        }
        #endregion


    }
}
