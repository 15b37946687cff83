/*
 * Installs an update from an archive: a missing source is logged and yields false; otherwise the
 * installing event fires, then the unzip result is returned.
 */
using System.Threading.Tasks;
using System.IO;

namespace AutoUpdater
{
    public class ZipInstaller : Installer
    {
        public override async Task<bool> Install(string source, string target)
        {
            if (!File.Exists(source))
            {
                Logger.Error(Messages.FileNotFound(source));
                return await Task.FromResult(false);
            }

            OnInstallingGame?.Invoke();
            return await Task.FromResult(Zipper.Unzip(source, target));
        }
    }
}
