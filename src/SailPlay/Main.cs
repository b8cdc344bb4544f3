using Serilog;
using System;
using System.Collections.Generic;

namespace Plugin.SailPlay
{
    /// <summary>
    /// Запуск и остановка интеграции с SailPlay.
    /// </summary>
    public static class Main
    {
        /// <summary>
        /// Запускает интеграцию.
        /// </summary>
        /// <param name="subscriptions">Подписки на события iikoFront; освобождаются при остановке плагина.</param>
        /// <param name="projectName">Имя проекта.</param>
        /// <param name="releaseType">Тип сборки.</param>
        /// <param name="releaseVersion">Версия сборки.</param>
        public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType, string releaseVersion)
        {
            var terminalName = PluginContext.Operations.GetHostTerminal().Name;
            Log.Information("SailPlay integration started: {ProjectName:l} {ReleaseVersion:l} ({ReleaseType:l}) on terminal {TerminalName:l}", projectName, releaseVersion, releaseType, terminalName);
        }

        /// <summary>
        /// Останавливает интеграцию.
        /// </summary>
        public static void Stop()
        {
            Log.Information("SailPlay integration stopped.");
        }
    }
}
