// Замена пакета Sentry.Serilog, которого нет в реестре: приёмник Serilog, передающий события
// в Sentry SDK из пакета Sentry.
using Sentry;
using Sentry.Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using System;

namespace Serilog
{
    /// <summary>
    /// Подключение приёмника Sentry.
    /// </summary>
    public static class SentrySinkExtensions
    {
        /// <summary>
        /// Добавляет приёмник, который инициализирует Sentry SDK с заданными настройками.
        /// </summary>
        /// <param name="loggerConfiguration">Конфигурация для записи.</param>
        /// <param name="configureOptions">Настройка Sentry.</param>
        public static LoggerConfiguration Sentry(this LoggerSinkConfiguration loggerConfiguration, Action<SentrySerilogOptions> configureOptions)
        {
            var options = new SentrySerilogOptions();
            configureOptions(options);
            return loggerConfiguration.Sink(new SentrySink(options));
        }
    }
}

namespace Sentry.Serilog
{
    /// <summary>
    /// Настройки Sentry с уровнями событий Serilog.
    /// </summary>
    public class SentrySerilogOptions : SentryOptions
    {
        /// <summary>
        /// С этого уровня событие становится хлебной крошкой.
        /// </summary>
        public LogEventLevel MinimumBreadcrumbLevel { get; set; } = LogEventLevel.Information;

        /// <summary>
        /// С этого уровня событие отправляется в Sentry.
        /// </summary>
        public LogEventLevel MinimumEventLevel { get; set; } = LogEventLevel.Error;
    }

    /// <summary>
    /// Приёмник Serilog, отправляющий события в Sentry.
    /// </summary>
    internal sealed class SentrySink : ILogEventSink, IDisposable
    {
        // Уровни Sentry по порядку уровней Serilog: Verbose, Debug, Information, Warning, Error, Fatal.
        private static readonly SentryLevel[] EventLevels = { SentryLevel.Debug, SentryLevel.Debug, SentryLevel.Info, SentryLevel.Warning, SentryLevel.Error, SentryLevel.Fatal };

        private static readonly BreadcrumbLevel[] BreadcrumbLevels = { BreadcrumbLevel.Debug, BreadcrumbLevel.Debug, BreadcrumbLevel.Info, BreadcrumbLevel.Warning, BreadcrumbLevel.Error, BreadcrumbLevel.Fatal };

        private readonly SentrySerilogOptions _options;

        private readonly IDisposable _sdk;

        public SentrySink(SentrySerilogOptions options)
        {
            _options = options;
            _sdk = SentrySdk.Init(options);
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage();
            if (logEvent.Level >= _options.MinimumEventLevel)
            {
                SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception) { Message = message, Level = EventLevels[(int)logEvent.Level] });
            }
            else if (logEvent.Level >= _options.MinimumBreadcrumbLevel)
            {
                SentrySdk.AddBreadcrumb(message, level: BreadcrumbLevels[(int)logEvent.Level]);
            }
        }

        /// <summary>
        /// Закрывает Sentry SDK, отправляя накопленные события; вызывается из Log.CloseAndFlush.
        /// </summary>
        public void Dispose()
        {
            _sdk.Dispose();
        }
    }
}
