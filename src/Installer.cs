/*
 * Declares an awaitable source-to-target install that reports success, plus a start callback.
 */
using System;
using System.Threading.Tasks;

namespace AutoUpdater
{
    public abstract class Installer
    {
        public Action OnInstallingGame;

        public abstract Task<bool> Install(string source, string target);
    }
}
