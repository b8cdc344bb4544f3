// Заглушка API плагинов iikoFront (Resto.Front.Api): только то, что вызывает плагин.
// Настоящий API даёт сама iikoFront, загружающая плагин; здесь его роль играет пример или тест.
using Resto.Front.Api.Data.Organization;
using System;

namespace Resto.Front.Api
{
    /// <summary>
    /// Плагин iikoFront; хост освобождает его при выгрузке.
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// Сервисы хоста; хост задаёт их до создания плагина.
    /// </summary>
    public static class PluginContext
    {
        /// <summary>
        /// Журнал iikoFront.
        /// </summary>
        public static ILog Log { get; set; }

        /// <summary>
        /// Операции iikoFront.
        /// </summary>
        public static IOperationService Operations { get; set; }
    }

    /// <summary>
    /// Журнал iikoFront.
    /// </summary>
    public interface ILog
    {
        void Info(string message);

        void Warn(string message);

        void Error(string message);

        void Error(string message, Exception exception);
    }

    /// <summary>
    /// Операции iikoFront.
    /// </summary>
    public interface IOperationService
    {
        ITerminal GetHostTerminal();

        IRestaurant GetHostRestaurant();
    }
}

namespace Resto.Front.Api.Attributes
{
    /// <summary>
    /// Id модуля лицензии плагина; его проверяет iikoFront, а не плагин.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
        }
    }
}

namespace Resto.Front.Api.Data.Organization
{
    /// <summary>
    /// Терминал.
    /// </summary>
    public interface ITerminal
    {
        Guid Id { get; }

        string Name { get; }
    }

    /// <summary>
    /// Ресторан.
    /// </summary>
    public interface IRestaurant
    {
        string Name { get; }

        string DepartmentCode { get; }
    }
}
