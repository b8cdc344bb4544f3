/*
 * Stands in for iikoFront in tests. It registers itself as log and operation service, records each
 * log line with a level prefix, and serves as its own terminal and restaurant.
 */
using Resto.Front.Api;
using Resto.Front.Api.Data.Organization;
using System;
using System.Collections.Generic;
using Xunit;

// Тесты делят статическое состояние (PluginContext, Log.Logger, Sentry SDK).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    /// <summary>
    /// Хост для тестов: записывает строки журнала iikoFront и отдаёт терминал и ресторан.
    /// </summary>
    internal sealed class RecordingHost : ILog, IOperationService, ITerminal, IRestaurant
    {
        /// <summary>
        /// Entries stay in write order, which the tests use to check the last line.
        /// </summary>
        public readonly List<string> Lines = new List<string>();

        /// <summary>
        /// When set, GetHostTerminal throws this exception instead of returning the host.
        /// </summary>
        public Exception TerminalFailure;

        public RecordingHost()
        {
            // Each new instance replaces the previous test's host.
            PluginContext.Log = this;
            PluginContext.Operations = this;
        }

        public Guid Id { get; } = Guid.NewGuid();

        public string Name => "Till 1";

        string IRestaurant.Name => "Cafe";

        public string DepartmentCode => "D-01";

        public void Info(string message) => Lines.Add("INFO " + message);

        public void Warn(string message) => Lines.Add("WARN " + message);

        public void Error(string message) => Lines.Add("ERROR " + message);

        /// <summary>
        /// Only the exception's Message is kept, not its stack trace.
        /// </summary>
        public void Error(string message, Exception exception) => Lines.Add("ERROR " + message + " | " + exception.Message);

        public ITerminal GetHostTerminal() => TerminalFailure == null ? this : throw TerminalFailure;

        public IRestaurant GetHostRestaurant() => this;
    }
}
