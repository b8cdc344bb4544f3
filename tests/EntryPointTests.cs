/*
 * Checks through RecordingHost that constructing EntryPoint starts the integration and that
 * Dispose stops it, both normally and when the terminal lookup throws.
 */
using System;
using Xunit;

namespace Plugin.Tests
{
    public class EntryPointTests
    {
        [Fact]
        public void StartsAndStopsTheIntegration()
        {
            // RecordingHost registers itself in PluginContext in its constructor, so it must exist
            // before EntryPoint.
            var host = new RecordingHost();

            var plugin = new EntryPoint();

            Assert.Contains(host.Lines, line => line.StartsWith("INFO SailPlay integration started") && line.EndsWith("on terminal Till 1"));
            Assert.Contains("WARN Start project:\"iiko-sailplay\", version:\"10.12.7\", env:\"dev\"", host.Lines);

            plugin.Dispose();

            Assert.Contains("INFO SailPlay integration stopped.", host.Lines);
            // "Plugin stopped" must be the last line written, after the integration's own stop
            // message.
            Assert.Equal("INFO Plugin stopped.", host.Lines[host.Lines.Count - 1]);
        }

        [Fact]
        public void StartupFailureIsLoggedAndDisposeStillStops()
        {
            var host = new RecordingHost { TerminalFailure = new InvalidOperationException("Terminal is gone") };

            var plugin = new EntryPoint();

            // The text appears twice because RecordingHost appends the exception message after " |
            // ".
            Assert.Contains("ERROR Terminal is gone | Terminal is gone", host.Lines);
            // No start lines means startup halted at the failed terminal lookup.
            Assert.DoesNotContain(host.Lines, line => line.Contains("started") || line.Contains("Start project"));

            plugin.Dispose();

            Assert.Equal("INFO Plugin stopped.", host.Lines[host.Lines.Count - 1]);
        }
    }
}
