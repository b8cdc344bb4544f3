/*
 * Feeds single events straight into IikoSink and checks the one host log line that each level
 * produces.
 */
using Plugin.LogEventSinks;
using Serilog.Events;
using Serilog.Parsing;
using System;
using System.Linq;
using Xunit;

namespace Plugin.Tests
{
    public class IikoSinkTests
    {
        /// <summary>
        /// Fatal is expected to give the same ERROR line as Error, and " | Broken" appears only
        /// when an exception is attached.
        /// </summary>
        [Theory]
        [InlineData(LogEventLevel.Error, true, "ERROR Order 7 | Broken")]
        [InlineData(LogEventLevel.Error, false, "ERROR Order 7")]
        [InlineData(LogEventLevel.Information, false, "INFO Order 7")]
        [InlineData(LogEventLevel.Warning, false, "WARN Order 7")]
        [InlineData(LogEventLevel.Fatal, true, "ERROR Order 7 | Broken")]
        public void WritesEachLevelToTheHostLog(LogEventLevel level, bool withException, string expected)
        {
            var host = new RecordingHost();
            var template = new MessageTemplateParser().Parse("Order 7");
            var exception = withException ? new InvalidOperationException("Broken") : null;

            // The event has a fixed template and no properties, so it renders as "Order 7".
            new IikoSink(null).Emit(new LogEvent(DateTimeOffset.Now, level, exception, template, Enumerable.Empty<LogEventProperty>()));

            // Exactly one line is expected, so the sink must write nothing else.
            Assert.Equal(new[] { expected }, host.Lines);
        }
    }
}
