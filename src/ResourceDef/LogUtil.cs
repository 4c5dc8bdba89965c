/*
 * Configures log4net on first use of LogUtil, when the static field initializer runs. A file
 * appender that appends to AppStatic.FileLog, with a date, thread, level and message layout, is
 * attached to the assembly's repository, and Error and Info write through one logger.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace LanteRel.ResourceDef
{
    public static class LogUtil
    {
        private static readonly ILog _log = init();

        private static ILog init()
        {
            var layout = new PatternLayout("%date [%thread] %-5level %message%newline");
            layout.ActivateOptions();
            var appender = new FileAppender
            {
                File = AppStatic.FileLog,
                AppendToFile = true,
                Layout = layout,
            };
            // The appender's settings take effect only once activated.
            appender.ActivateOptions();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(LogUtil).Assembly), appender);
            return LogManager.GetLogger(typeof(LogUtil));
        }

        public static void Error(string message)
        {
            _log.Error(message);
        }

        public static void Info(string message)
        {
            _log.Info(message);
        }
    }
}
