/*
 * Reads the executing assembly's version once, in a static constructor, and exposes it both as the
 * raw Version and as a short release string with a revision-based suffix.
 */
using System;
using System.Reflection;

namespace AVM2_PC_EUI_Testplan_Converter
{
    public static class VersionInfo
    {
        #region Features - properties
        private static Version m_applicationVersion;
        #endregion

        static VersionInfo()
        {
            // Inspect the application's executable assembly and retrieve the execution version information
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            m_applicationVersion = executingAssembly.GetName().Version;

        }
        #region exposed properties
        /// <summary>
        /// The version of this .exe assembly
        /// </summary>
        public static Version ApplicationVersion
        {
            get { return m_applicationVersion; }
        }

        /// <summary>
        /// String denoting the version of AVM2_PC_EUI_Testplan_Converter.exe
        /// </summary>
        public static string ApplicationVersionString
        {
            get
            {  
                // Minor is padded to two digits with "#00", so 3.5 becomes "3.05" and 3.12 stays
                // "3.12". The build number is never shown.
                string appVersionString =
                            m_applicationVersion.Major.ToString() + "." + m_applicationVersion.Minor.ToString("#00");
                // Revision 201 to 299 gives "rc" plus revision minus 200, so 203 yields "3.05rc3".
                // 101 to 199 gives "b" plus revision minus 100, and 1 to 99 gives "P" plus the
                // revision. 0, 100, 200, anything above 299 or an undefined revision adds no
                // suffix.
                if (m_applicationVersion.Revision > 200 && m_applicationVersion.Revision <= 299)
                {
                    appVersionString += "rc" + (m_applicationVersion.Revision - 200);
                }
                else if (m_applicationVersion.Revision > 100 && m_applicationVersion.Revision <= 199)
                {
                    appVersionString += "b" + (m_applicationVersion.Revision - 100);
                }
                else if (m_applicationVersion.Revision > 0 && m_applicationVersion.Revision <= 99)
                {
                    appVersionString += "P" + m_applicationVersion.Revision;
                }

                return appVersionString;
            }
        }
        #endregion

    }
}
