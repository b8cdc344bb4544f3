using Serilog;
using Serilog.Configuration;
using System;

namespace Plugin.Extensions
{
    /// <summary>
    /// Расширения для работы с log-событиями.
    /// </summary>
    public static class LoggerSinkConfigurationExtensions
    {
        /// <summary>
        /// Настройка записи в iiko BackLogs.
        /// </summary>
        /// <param name="loggerConfiguration">Конфигурация для записи.</param>
        /// <param name="formatProvider">Формат записи.</param>
        public static LoggerConfiguration IikoSink(this LoggerSinkConfiguration loggerConfiguration, IFormatProvider formatProvider = null)
        {
            // Adds a new sink instance each time it is called, so calling it twice writes every
            // event twice.
            return loggerConfiguration.Sink(new LogEventSinks.IikoSink(formatProvider));
        }
    }
}
