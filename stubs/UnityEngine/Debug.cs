// Stand-in for the Unity engine's log: writes each error to standard error.
namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }
}
