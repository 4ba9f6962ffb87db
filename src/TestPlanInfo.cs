/*
 * Carries a test plan's header settings, limits and unit choices as plain string properties with
 * no parsing or validation. Its ToString returns a fixed label.
 */
using System;

namespace AVM2_PC_EUI_Testplan_Converter
{
    public class TestPlanInfo
    {
        /// <summary>
        /// Sets nothing, so every property starts null until assigned.
        /// </summary>
        public TestPlanInfo()
        {
        }

        #region Public properties

        public System.String TPFileLoaded { get; set; }
        public System.String TPDir { get; set; }
        public System.String TestSteps { get; set; }

        public System.String Version { get; set; }

        public System.String Signature { get; set; }
        public System.String VehicleMfr { get; set; }
        public System.String InjectorType { get; set; }
        public System.String InjectorTstType { get; set; }
        public System.String TestPlan { get; set; }
        public System.String TestComment { get; set; }
        public System.String TempDemand { get; set; }
        public System.String TempDemandType { get; set; }
        /// <summary>
        /// Each maximum limit has a matching minimum further down, but the class never compares
        /// them, so a Min larger than its Max is stored as given.
        /// </summary>
        public System.String SupplyPressMax { get; set; }
        public System.String BoostPressMax { get; set; }
        public System.String SupplyTempMax { get; set; }
        public System.String ReturnTempMax { get; set; }
        public System.String InjectorTempMax { get; set; }
        public System.String MeteringTempMax { get; set; }
        public System.String SupplyPressMin { get; set; }
        public System.String BoostPressMin { get; set; }
        public System.String SupplyTempMin { get; set; }
        public System.String ReturnTempMin { get; set; }
        public System.String InjectorTempMin { get; set; }
        public System.String MeteringTempMin { get; set; }
        /// <summary>
        /// Each measured quantity has three strings: the units value, a Txt value and a Format
        /// value. They are set independently, so changing one does not update the others.
        /// </summary>
        public System.String TimingUnits { get; set; }
        public System.String TimingUnitsTxt { get; set; }
        public System.String TimingUnitsFormat { get; set; }
        public System.String FlowUnits { get; set; }
        public System.String FlowUnitsTxt { get; set; }
        public System.String FlowUnitsFormat { get; set; }
        public System.String MeteringUnits { get; set; }
        public System.String MeteringUnitsTxt { get; set; }
        public System.String MeteringUnitsFormat { get; set; }
        public System.String PressureUnits { get; set; }
        public System.String PressureUnitsTxt { get; set; }
        public System.String PressureUnitsFormat { get; set; }
        public System.String TemperatureUnits { get; set; }
        public System.String TemperatureUnitsTxt { get; set; }
        public System.String TemperatureUnitsFormat { get; set; }
        /// <summary>
        /// TemperatureDemand is a separate property from TempDemand and TempDemandType, and nothing
        /// keeps them in step.
        /// </summary>
        public System.String TemperatureDemand { get; set; }
        public System.String NewFilepath { get; set; }
        public System.String NewDirectory { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the same constant label for every instance, so logging or a debugger shows no
        /// property values through it.
        /// </summary>
        public override string ToString()
        {
            return "TestPlan Setup Information Class";
        }
        #endregion
    }
}
