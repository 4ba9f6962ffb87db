using System;
using System.Linq;

namespace AVM2_PC_EUI_Testplan_Converter
{
    public static class UnitConversions
    {
        /// <summary>   The number of pressure units.   </summary>
        private const int NO_OF_PRESSURE_UNITS = 8;

        /// <summary>   Convert a pressure value from one units type to another   </summary>
        /// <param name="inValue">  The pressure value in units incoming.    </param>
        /// <param name="unitIdIn"> The incoming unit identifier.  </param>
        /// <param name="unitIdOut">The outgoing unit identifier.  </param>
        /// <returns>   The converted pressure value in desired units   </returns>
        public static double pressureConvert(double inValue, int unitIdIn, int unitIdOut)
        {
            // Conversion factor is the number to multiply unitIn value by to convert it to the value in unitOut
            double[,] conversionFactor = {{1, 0.1, 14.5, 750.1875, 1000, 1000, 100, 1.01972},
                {10, 1, 145, 7501.875, 10000, 10000, 1000, 10.1972},
                {0.068965, 0.006897, 1, 51.73707, 68.96552, 68.96552, 6.896552, 0.07032},
                {0.001333, 0.000133, 0.01933, 1, 1.333, 1.333,0.1333,0.00135},
                {0.001, 0.0001, 0.0145, 0.750188, 1.0, 1.0, 0.1, 0.00102},
                {0.001, 0.0001, 0.0145, 0.750188, 1.0, 1.0, 0.1, 0.00102},
                {0.01, 0.001, 0.145, 7.501875, 10, 10, 1, 0.0102},
                {0.980661, 0.098066, 14.21959, 735.6799, 980.6613, 980.6613, 98.06613, 1 }};

            // Unit ids outside 0..7 or a negative input give 0 instead of throwing, so callers
            // cannot tell a true zero from a rejected value. Example: 2 in unit 0 to unit 2 gives
            // 2 * 14.5 = 29.
            if (unitIdIn >= 0 && unitIdIn <= 7 && unitIdOut >= 0 && unitIdOut <= 7 && inValue >= 0)
                return inValue * conversionFactor[unitIdIn, unitIdOut];
            else
                return 0;
        }

        /// <summary>   Convert a degrees celsius to farenheit.    </summary>
        /// <param name="value">    The input value.    </param>
        /// <returns>   Value in farenheit  </returns>
        public static string degreesToFarenheit(string value)
        {
            if (value != null && value != "")
            {
                double temp = Convert.ToDouble(value);
                temp = (1.8 * temp) + 32;
                return temp.ToString();
            }
            else
                return value;
        }

        /// <summary>   Convert a degrees farenheit to degrees celsius.   </summary>
        /// <param name="value">    The input value.    </param>
        /// <returns>   Value in degrees celsius   </returns>
        public static string farenheitToDegrees(string value)
        {
            if (value != null && value != "")
            {
                // Results below zero are clamped to 0, so any input under 32 comes out as "0.0".
                // Example: "212" gives 5/9 * 180 = 100, formatted "100.0" with N1 in the current
                // culture.
                double temp = Convert.ToDouble(value);
                temp = (5.0 / 9) * (temp - 32);
                if (temp < 0)
                    temp = 0;
                return temp.ToString("N1");
            }
            else
                return value;
        }

        /// <summary>   The timing format string   </summary>
        static string[] TimingFormatStr = { "", "2.3", "3.2" };
        /// <summary>   Retrieve time in requested format string  </summary>
        /// <param name="TimingUnitNo"> Unit number. 2 for microseconds, 3 for ms   </param>
        /// <returns>   Null on failure, else time format string    </returns>
        public static string TimingFormat(int TimingUnitNo)
        {
            // Index 0 maps to an empty format and only 0..2 are valid; any other value throws
            // IndexOutOfRangeException instead of returning null.
            return TimingFormatStr[TimingUnitNo];
        }

        /// <summary>   The metering format string.   </summary>
        static string[] MeteringFormatStr = { "", "3.2", "3.2", "3.2", "3.2", "3.2", "3.2", "3.2", "3.2", "3.2", "3.2", "3.2" };
        /// <summary>   Retrieve metering in requested format string  </summary>
        /// <param name="MeteringUnitNo">   Unit number.</param>
        /// <returns>   Null on failure, else metering format string</returns>
        public static string MeteringFormat(int MeteringUnitNo)
        {
            // Valid unit numbers are 0..11; 0 yields an empty string and larger values throw
            // IndexOutOfRangeException.
            return MeteringFormatStr[MeteringUnitNo];
        }

        /// <summary>
        /// Indexed from 1, unlike the 0-based ids used by pressureConvert, so the same pressure
        /// unit may need an offset of one between the two; index 0 is empty.
        /// </summary>
        static string[] PressureFormatStr = { "", "4.1", "5.2", "5.0", "7.0", "8.0", "8.0", "7.0", "4.2" };
        /// <summary>   Retrieve pressure in requested format string   </summary>
        /// <param name="PressUnitNo">  Unit number.    </param>
        /// <returns>   Null on failure, else pressure format string   </returns>
        public static string PressureFormat(int PressUnitNo)
        {
            return PressureFormatStr[PressUnitNo];
        }

        /// <summary>
        /// Only 0..2 are valid; 0 yields an empty string.
        /// </summary>
        static string[] TemperatureFormatStr = { "", "2.1", "2.1" };
        /// <summary>   Retrieve temperature in requested format string  </summary>
        /// <param name="TempUnitNo">   Unit number.    </param>
        /// <returns>   Null on failure, else temperature format string   </returns>
        public static string TemperatureFormat(int TempUnitNo)
        {
            return TemperatureFormatStr[TempUnitNo];
        }

        /// <summary>
        /// The format strings look like width.decimals pairs; they are returned as plain text and
        /// never applied here.
        /// </summary>
        static string ResistanceFormatStr = "2.2";
        public static string ResistanceFormat()
        {
            return ResistanceFormatStr;
        }

        static string CoilTestFormatStr = "2.3";
        public static string CoilTestFormat()
        {
            return CoilTestFormatStr;
        }

        static string FlowStr = "3.2";
        public static string FlowFormat()
        {
            return FlowStr;
        }
    }
}
