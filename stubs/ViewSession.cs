// Заглушка Awesome.Iiko.ViewSession: настоящая библиотека ведёт сессию окон интерфейса iikoFront,
// которой здесь нет, поэтому методы ничего не делают.
namespace Awesome.Iiko.ViewSession
{
    /// <summary>
    /// Сессия окон интерфейса.
    /// </summary>
    public static class ViewSession
    {
        public static void Initialize()
        {
        }

        public static void Shutdown()
        {
        }
    }
}
