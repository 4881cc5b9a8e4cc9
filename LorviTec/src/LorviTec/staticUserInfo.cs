/*
 * UserInfo is a plain set of public fields, while UserInformation keeps the current project's
 * user, vendor, acquisition, resolution and threshold settings in static properties shared across
 * the process. Units is normalized on every set, IsUnitsFeet and InchUnitMul are derived from it,
 * and Clear restores the defaults.
 */
using System;

namespace LorviTec
{
    public class UserInfo
    {
        public string strUserName;
        public string strCompanyName;
        public string strVendorName;
        public string strDataLocation;
        public string strProjectName;
        public DateTime dateDataAquisition;
        public int intThreshold;
        public double dblThresholdValue;
    }

    static class UserInformation
    {
        public static int SaveZoomExtent { get; set; }

        public static string UserName { get; set; } = "";

        public static string CompanyName { get; set; } = "";

        public static string VendorName { get; set; } = "";

        public static string SensorInfo { get; set; } = "";

        public static string DataLocation { get; set; } = "";

        public static string ProjectName { get; set; } = "";

        public static DateTime DataAquisitionStart { get; set; }

        public static DateTime DataAquisitionFinish { get; set; }

        public static double GSDresolution { get; set; } = -1;

        public static int ThresholdIndex { get; set; }

        public static string Threshold { get; set; } = "";

        public static double ThresholdValue { get; set; } = double.MinValue;

        private static string m_units="Meters";
        public static string Units
        {
            get { return m_units;  }
            set 
            {
                // Null becomes "Meters", and any value for which neither the "feet" nor the
                // "meters" check in stringext.contains succeeds is replaced by "Meters".
                m_units = value??"Meters";
                if (!stringext.contains(m_units, "feet") && !stringext.contains(m_units, "meters"))
                    m_units = "Meters";
            }
        }

        public static bool IsUnitsFeet()
        {
            return stringext.contains(m_units, "feet");
        }

        public static double InchUnitMul
        {
            get
            {
                // Inches per unit: 12 per foot when units are feet, otherwise 39.37 per meter.
                return IsUnitsFeet() ? 12.0 : 39.37;
            }
        }

        public static string DateTimeString
        {
            get
            {
                return DataAquisitionStart.ToString();
            }
            set
            {
                    // DateTime.Parse reads the text with the current culture and throws
                    // FormatException when it cannot, leaving DataAquisitionStart unchanged.
                    DataAquisitionStart = DateTime.Parse(value);
            }
            
        }
        public static void Clear()
        {
            UserName = "";
            ProjectName = "";
            CompanyName = "";
            VendorName = "";
            DataLocation = "";
            SensorInfo = "";
            GSDresolution = -1;
            DataAquisitionStart = DateTime.MinValue;
            DataAquisitionFinish = DateTime.MinValue;
            ThresholdIndex = 0;
            // After Clear, Threshold is "CE90" rather than the empty string it starts with, while
            // ThresholdValue and GSDresolution return to their initializer values.
            Threshold = "CE90";
            ThresholdValue = double.MinValue;
            // Goes through the Units setter, so the usual normalization applies.
            Units = "Meters";
            SaveZoomExtent = 0;
        }
    }
}
