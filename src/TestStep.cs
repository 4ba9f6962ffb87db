/*
 * Bundles one test step's settings as public string fields that a single constructor fills from
 * sixteen arguments. The fields stay writable after construction.
 */
namespace AVM2_PC_EUI_Testplan_Converter
{
    public class TestStep
    {
        public string strStepNum;
        public string strTestType;
        public string strTType;
        public string strStepAndTestType;
        public string strStepComment;
        public string strSpeed;
        public string strNCVPulse;
        public string strSCVPulse;
        public string strSCVtoNCVDelay;
        public string strThreshT;
        public string strRThresh;
        public string strUnits;
        public string strUnitsTxt;
        public string strUnitsFormat;
        public string strParameterMin;
        public string strParameterMax;

        #region Constructor
        /// <summary>
        /// All arguments are positional strings, so the compiler cannot catch a swap. UnitsFormat
        /// comes last, after ParameterMin and ParameterMax, although its field is declared before
        /// them.
        /// </summary>
        public TestStep(  
            string StepNum,
            string TestType,
            string TType,
            string StepAndTType,
            string StepComment,
            string Speed,
            string NCVPulse,
            string SCVPulse,
            string SCVtoNCVDelay,
            string ThreshT,
            string RThresh, 
            string Units,
            string UnitsTxt,
            string ParameterMin,
            string ParameterMax,
            string UnitsFormat
            )
        {
            this.strStepNum = StepNum;
            this.strTestType = TestType;
            this.strTType = TType;
            // StepAndTType is stored as given and is not rebuilt from StepNum and TestType, so the
            // three can disagree.
            this.strStepAndTestType = StepAndTType;
            this.strStepComment = StepComment;
            this.strSpeed = Speed;
            this.strNCVPulse = NCVPulse;
            this.strSCVPulse = SCVPulse;
            this.strSCVtoNCVDelay = SCVtoNCVDelay;
            this.strThreshT = ThreshT;
            this.strRThresh = RThresh;
            this.strUnits = Units;
            this.strUnitsTxt = UnitsTxt;
            this.strParameterMin = ParameterMin;
            this.strParameterMax = ParameterMax;
            // Null arguments are stored as null; no defaults are applied.
            this.strUnitsFormat = UnitsFormat;
        }
        #endregion
    }
}
