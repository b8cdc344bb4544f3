/*
 * Runs the plugin outside iikoFront from the command line. It installs one Host object as both log
 * and operation service in PluginContext, then keeps an EntryPoint alive until Enter is pressed
 * and disposes it when the using block ends.
 */
using Resto.Front.Api;
using Resto.Front.Api.Data.Organization;
using System;

namespace Plugin.Example
{
    /// <summary>
    /// Пример хоста: делает то, что iikoFront делает для плагина, после своей проверки лицензии.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With fewer than three arguments it prints usage to stderr and exits with code 2; any
            // extra arguments are ignored.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <terminal name> <restaurant name> <department code>");
                return 2;
            }

            var host = new Host(args[0], args[1], args[2]);
            // Both services are set before EntryPoint is constructed, so the plugin finds them
            // when it starts.
            PluginContext.Log = host;
            PluginContext.Operations = host;

            // Dispose runs once the block ends, after Enter or at end of input, when ReadLine
            // returns null.
            using (new EntryPoint())
            {
                Console.WriteLine("Press Enter to stop the plugin.");
                Console.ReadLine();
            }

            return 0;
        }

        /// <summary>
        /// Журнал и операции хоста: строки журнала идут в стандартный вывод.
        /// </summary>
        private sealed class Host : ILog, IOperationService, ITerminal, IRestaurant
        {
            private readonly string _terminalName;

            private readonly string _restaurantName;

            public Host(string terminalName, string restaurantName, string departmentCode)
            {
                _terminalName = terminalName;
                _restaurantName = restaurantName;
                DepartmentCode = departmentCode;
            }

            public Guid Id { get; } = Guid.NewGuid();

            /// <summary>
            /// The explicit implementations let one object report different names as terminal and
            /// as restaurant.
            /// </summary>
            string ITerminal.Name => _terminalName;

            string IRestaurant.Name => _restaurantName;

            public string DepartmentCode { get; }

            public void Info(string message) => Console.WriteLine("INFO " + message);

            public void Warn(string message) => Console.WriteLine("WARN " + message);

            public void Error(string message) => Console.WriteLine("ERROR " + message);

            /// <summary>
            /// The whole exception goes on the next line, formatted by its ToString.
            /// </summary>
            public void Error(string message, Exception exception) => Console.WriteLine("ERROR " + message + Environment.NewLine + exception);

            public ITerminal GetHostTerminal() => this;

            public IRestaurant GetHostRestaurant() => this;
        }
    }
}
