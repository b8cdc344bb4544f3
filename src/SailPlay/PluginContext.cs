using Resto.Front.Api;

namespace Plugin.SailPlay
{
    /// <summary>
    /// Сервисы iikoFront, через которые интеграция обращается к хосту.
    /// </summary>
    public static class PluginContext
    {
        /// <summary>
        /// Операции iikoFront.
        /// </summary>
        public static IOperationService Operations { get; private set; }

        /// <summary>
        /// Берёт сервисы из контекста плагина iikoFront.
        /// </summary>
        public static void Initialize()
        {
            Operations = Resto.Front.Api.PluginContext.Operations;
        }
    }
}
