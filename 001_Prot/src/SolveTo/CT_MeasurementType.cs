/*
 * Holds EMsrType flags as a byte array. AddMsrType packs one flag's 32 bits into 4 bytes, and
 * GetVal reads the first four bytes back as an int. ToString names the known flags that are set,
 * or returns None when the value is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prot.Enums;
using Util;

namespace SolveTo
{
    public class CT_MeasurementType
    {
        protected byte[] value;
        public CT_MeasurementType()
        {
            value = new byte[BaseParams.IPAddressLength];
        }

        public  CT_MeasurementType(EMsrType msrType) 
        {
            AddMsrType(msrType);
        }

        public void AddMsrType(EMsrType msrType) 
        {
            int[] msr = { (int)msrType };
            BitArray bits = new BitArray(msr);
            // A one-element int array gives a 32-bit BitArray, so this allocates 32 / 8 = 4 bytes.
            value = new byte[bits.Length / 8];
            bits.CopyTo(value, 0);
        }
        
        public CT_MeasurementType(byte[] val)
        {
            value = val;
        }
        
        public int GetVal()
        {
            return BitConverter.ToInt32(value, 0);
        }
        public override string ToString()
        {
            string s = "";
            // For example, with the captive portal and default AP bits set, s builds up as " CP
            // DfAP", and the trim below turns it into "CP DfAP".
            int val = GetVal();
            if (val == 0)
            {
                s = "None";
            }
             
            if ((val & (int)EMsrType.MSR_TYPE_ACCESSIBILITY_STATE_CHANGED) != 0)
            {
                s = s + " AccChgd";
            }
            
            if ((val & (int)EMsrType.MSR_TYPE_CAPTIVE_PORTAL_DETECTED) != 0)
            {
                s = s + " CP";
            }
            
            if ((val & (int)EMsrType.MSR_TYPE_DEFAULT_AP) != 0)
            {
                s = s + " DfAP";
            }
            
            if ((val & (int)EMsrType.MSR_TYPE_LONG_TRIP_MEASURED) != 0)
            {
                s = s + " LngTrp";
            }
           // Each appended name begins with a space, so this removes the leading one.
           s = s.TrimStart(' '); 

           return s;
        }
    }
}
