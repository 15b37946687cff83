/*
 * Routes error messages to the Unity engine's error log.
 */
namespace AutoUpdater
{
    public static class Logger
    {
        public static void Error(string message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
