/*
 * Holds one injector's setup as independent string properties. Nothing here parses, checks or
 * converts any of them, so each value keeps whatever text it was given.
 */
using System;

namespace AVM2_PC_EUI_Testplan_Converter
{
    public class InjectorInfo
    {
        /// <summary>
        /// Sets nothing, so every property starts null until a caller assigns it.
        /// </summary>
        public InjectorInfo()
        {
        }

        #region Public properties

        /// <summary>
        /// FileName, FilePath and NewFilePath are stored separately, and nothing keeps them
        /// consistent with each other.
        /// </summary>
        public System.String FileName { get; set; }
        public System.String FilePath { get; set; }
        public System.String NewFilePath { get; set; } 

        public System.String Version { get; set; }

        /// <summary>
        /// These values are also text, so a reader has to convert them to numbers and handle null
        /// or empty strings.
        /// </summary>
        public System.String Signature { get; set; }
        public System.String EUIE3Type { get; set; }
        public System.String AmplifierType { get; set; }
        public System.String PeakCurrent { get; set; }
        public System.String SCVPeakWidth { get; set; }
        public System.String HoldCurrent { get; set; }
        public System.String InjectionOffset { get; set; }
        public System.String SpeedLimit { get; set; }
        public System.String ResistanceMin { get; set; }
        public System.String ResistanceMax { get; set; }
        public System.String CoilFrequency { get; set; }
        public System.String PulseWidth { get; set; }
        public System.String InjectorDelay { get; set; }
        public System.String PlungerD { get; set; }
        public System.String NCVPeakWidth { get; set; }
        public System.String Injector2Delay { get; set; }
        public System.String MinOverlap { get; set; }
        public System.String ChkPeakPressure { get; set; }
        public System.String ChkPulseWidth { get; set; }
        public System.String ChkSpeed { get; set; }

        
        #endregion
    }

}
