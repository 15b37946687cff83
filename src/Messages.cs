/*
 * Builds the text reported when a file path does not exist.
 */
namespace AutoUpdater
{
    public static class Messages
    {
        public static string FileNotFound(string path)
        {
            return "File at " + path + " does not exist";
        }
    }
}
