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
            int val = GetVal();
            if (val == 0)
            {
                s = "None";
            }
             
            if ((val & 128) != 0)
            {
                s = s + " AccChgd";
            }
            
            if ((val & 2048) != 0)
            {
                s = s + " CP";
            }
            
            if ((val & 1) != 0)
            {
                s = s + " DfAP";
            }
            
            if ((val & 64) != 0)
            {
                s = s + " LngTrp";
            }
           s = s.TrimStart(' '); 

           return s;
        }
    }
}
