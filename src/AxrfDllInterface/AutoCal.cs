/*
 * Wraps the native TevAutoCal.dll calibration library in static methods that return AxrfDllStatus.
 * Initialise and Close track whether the library is open and with which ACL option, and Initialise
 * reopens it when the option changes. ReadActualStandards remembers which standards were read
 * successfully, so each one is read only until a read succeeds. Native codes pass through
 * ConvertAclStatus, and channel numbers are range-checked before being cast to ACL_CHANNEL.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AxrfDllInterface
{
    public class AutoCal
    {
        [DllImport("TevAutoCal.dll")]
        private static extern Int32 TevACL_Init(Int32 noACL);

        [DllImport("TevAutoCal.dll")]
        private static extern Int32 TevACL_Close();

        [DllImport("TevAutoCal.dll")]
        private static extern Int32 TevACL_ConnectStandard(ACL_CHANNEL channel, ACL_STANDARD standard);

        [DllImport("TevAutoCal.dll")]
        private static extern Int32 TevACL_ReadActualStandards(ACL_STANDARD standard, Int32 numChans);

        [DllImport("TevAutoCal.dll")]
        private static extern Int32 TevACL_CorrectResult(ACL_CHANNEL channel, Double frequency, ref Double result);

        [DllImport("TevAutoCal.dll")]
        private static extern Int32 TevACL_ConnectChannels(ACL_CHANNEL channel1, ACL_CHANNEL channel2);

        /// <summary>
        /// Shared by all callers; Initialise compares against useAcl to decide whether the library
        /// must be reopened.
        /// </summary>
        private static bool isInitialised = false;
        private static bool useAcl = false;
        /// <summary>
        /// Records, per standard, whether its last read succeeded; neither Close nor Initialise
        /// clears it.
        /// </summary>
        private static Dictionary<ACL_STANDARD, bool> standardsRead = new Dictionary<ACL_STANDARD, bool>();

        /// <summary>
        /// Both channels are taken modulo 8. A pair is valid only when one channel lies in
        /// {1,3,4,6} and the other in {0,2,5,7}, in either order. Example: 9 and 10 become 1 and 2,
        /// which is valid, while 1 and 3 are both in the first set, so the pair is invalid.
        /// </summary>
        public static Boolean ValidConnection( UInt16 source, UInt16 destination )
        {
            if ( source == AxrfDll.InvalidChannel || destination == AxrfDll.InvalidChannel )
            {
                return false;
            }

            source = (UInt16)(source % 8);
            destination = (UInt16)(destination % 8);

            UInt16[] sourceChannels = new UInt16[] { 1, 3, 4, 6 };
            UInt16[] destinationChannels = new UInt16[] { 0, 2, 5, 7 };
            List<UInt16> sourceChans = new List<UInt16>(sourceChannels);
            List<UInt16> destChans = new List<UInt16>(destinationChannels);
            if (sourceChans.Contains(source))
            {
                return destChans.Contains(destination);
            }
            return (destChans.Contains(source) && sourceChans.Contains(destination));
        }

        public static AxrfDllStatus ConvertAclStatus(Int32 status)
        {
            // Zero maps to the default status; any other code is shifted down by 5000, so 5003
            // becomes code 3.
            if (status == 0)
            {
                return new AxrfDllStatus();
            }
            else
            {
                return new AxrfDllStatus(status - 5000);
            }
        }

        /// <summary>
        /// A second call with the same option while the library is open does nothing and returns
        /// the default status.
        /// </summary>
        public static AxrfDllStatus Initialise(Boolean useAcl)
        {
            try
            {
                if (!isInitialised)
                {
                    // The option is stored before the open, so a failed open leaves isInitialised
                    // false and the next call tries again.
                    AutoCal.useAcl = useAcl;
                    // The native parameter is a "no ACL" flag, so useAcl true passes 0.
                    AxrfDllStatus status = ConvertAclStatus(TevACL_Init(useAcl ? 0 : 1));
                    isInitialised = status.Success;
                    return status;
                }
                else if (AutoCal.useAcl != useAcl)
                {
                    // Close and re-open with suitable option
                    TevACL_Close();
                    // Cleared after the close (whose status is not checked) so the recursive call
                    // takes the first branch and opens with the new option.
                    isInitialised = false;
                    return Initialise(useAcl);
                }
            }
            catch (System.Exception e)
            {
                if(e.Message.Contains("load"))
                {
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eFailToLoadLibrary);
                }
                else
                {
                    return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eUnknownError);
                }
            }
            return new AxrfDllStatus();
        }

        public static AxrfDllStatus Close()
        {
            AxrfDllStatus status = new AxrfDllStatus();
            if (isInitialised)
            {
                // Only an open library is closed; otherwise the default status is returned.
                status = ConvertAclStatus(TevACL_Close());
                isInitialised = false;
            }
            return status;
        }

        public static Boolean IsInitialised()
        {
            return isInitialised;
        }

        public static AxrfDllStatus ConnectStandard( ACL_CHANNEL channel, ACL_STANDARD standard )
        {
            return ConvertAclStatus(TevACL_ConnectStandard(channel, standard));
        }

        public static AxrfDllStatus ReadActualStandards(ACL_STANDARD standard, Int32 numChans)
        {
            AxrfDllStatus status = new AxrfDllStatus();
            // A missing or false entry means no read has succeeded yet, so a failed read is
            // retried on the next call and numChans is used only on those calls.
            if (!standardsRead.ContainsKey(standard) || !standardsRead[standard])
            {
                status = ConvertAclStatus(TevACL_ReadActualStandards(standard, numChans));
                standardsRead[standard] = status.Success;
            }
            return status;
        }

        public static AxrfDllStatus CorrectResult(UInt16 channel, Double frequency, ref Double result)
        {
            // Only 0 to 31 are passed on as ACL_CHANNEL values; anything higher returns
            // bad-parameters without calling the library.
            if (channel > 31)
            {
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
            }
            else
            {
                return ConvertAclStatus(TevACL_CorrectResult((ACL_CHANNEL)channel, frequency, ref result));
            }
        }

        public static AxrfDllStatus ConnectChannels(UInt16 channel1, UInt16 channel2)
        {
            if (channel1 > 31 || channel2 > 31)
            {
                return new AxrfDllStatus(AxrfDllStatus.ErrorCode.afAXRF_eBadParametersInternalError);
            }
            else
            {
                return ConvertAclStatus(TevACL_ConnectChannels((ACL_CHANNEL)channel1, (ACL_CHANNEL)channel2));
            }
        }
    }
}
