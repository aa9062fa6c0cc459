// Stands in for Redemption (the Outlook/MAPI library): MAPIUtils, helpers over MAPI values.
using System;
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MyMAPIUtils")]
    public class MAPIUtils
    {
        /// <summary>A binary value as hexadecimal text; a value that is already text comes back as it is.</summary>
        public string HrArrayToString(object Value)
        {
            byte[] bytes = Value as byte[];
            return bytes != null ? Hex(bytes) : Convert.ToString(Value);
        }

        internal static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }
    }
}
