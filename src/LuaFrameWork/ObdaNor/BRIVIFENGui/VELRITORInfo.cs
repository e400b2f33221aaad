/*
 * Holds plain public fields with no logic; the handle field starts as IntPtr.Zero until set.
 */
using System;

namespace ObdaNor.BRIVIFENGui
{
    public class VELRITORInfo
    {
        public string CompanyCode;

        public string BRIVIFENUserID;

        public string DTSUserID;

        public string StartArgument;

        public IntPtr MainControlBarHandle = IntPtr.Zero;
    }
}
