using Resto.Front.Api;
using Serilog.Core;
using Serilog.Events;
using System;

namespace Plugin.LogEventSinks
{
    /// <summary>
    /// Log-событие для записи в iiko BackLogs.
    /// </summary>
    public class IikoSink : ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;

        /// <summary>
        /// Новый экземпляр log-события iiko.
        /// </summary>
        /// <param name="formatProvider">Формат вывода.</param>
        public IikoSink(IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }

        /// <summary>
        /// Метод записи события.
        /// </summary>
        /// <param name="logEvent">Событие.</param>
        public void Emit(LogEvent logEvent)
        {
            // A null format provider renders with the current culture.
            var message = logEvent.RenderMessage(_formatProvider);

            // Only Error and Fatal events pass the exception along; at other levels it is dropped
            // and only the message is written.
            if (logEvent.Level >= LogEventLevel.Error && logEvent.Exception != null)
            {
                PluginContext.Log.Error(message, logEvent.Exception);
            }
            else if (logEvent.Level >= LogEventLevel.Error)
            {
                PluginContext.Log.Error(message);
            }
            else if (logEvent.Level == LogEventLevel.Information)
            {
                PluginContext.Log.Info(message);
            }
            else
            {
                // Verbose, Debug and Warning all land here.
                PluginContext.Log.Warn(message);
            }
        }
    }
}
