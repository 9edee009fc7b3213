/*
 * Creates two log4net loggers, named DRIVER and CONFIGUI, once during static initialisation, and
 * hands the same instances to every caller through the Driver and ConfigUI properties.
 */
using log4net;

namespace RALVORA.Common.Log
{
    public static class Logger
    {
        private static readonly ILog m_DriverLogger = LogManager.GetLogger("DRIVER");
        private static readonly ILog m_ConfigUILogger = LogManager.GetLogger("CONFIGUI");

        public static ILog Driver
        {
            get
            {
                return m_DriverLogger;
            }
        }

        /// <summary>
        /// Gets the Config UI logger.
        /// </summary>
        public static ILog ConfigUI
        {
            get
            {
                return m_ConfigUILogger;
            }
        }

    }
}
