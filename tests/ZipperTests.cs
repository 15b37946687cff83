/*
 * Checks packing a folder into a zip archive and installing it. A good install replaces the game
 * folder and fires the start callback once, missing inputs fail without firing it, and archive
 * entries that resolve outside the target are refused.
 */
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using AutoUpdater;
using Xunit;

public class ZipperTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own temporary folder.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory().FullName;
    readonly Installer installer = new ZipInstaller();
    int started;

    public ZipperTests()
    {
        // Counts start callbacks so tests can check whether installing began.
        installer.OnInstallingGame = () => started++;
    }

    [Fact]
    public async Task PacksAndInstallsOverOldGame()
    {
        string build = Path.Combine(dir, "build"), game = Path.Combine(dir, "game"), archive = Path.Combine(dir, "game.zip");
        Directory.CreateDirectory(Path.Combine(build, "data"));
        File.WriteAllText(Path.Combine(build, "data", "a.txt"), "new");
        Directory.CreateDirectory(game);
        File.WriteAllText(Path.Combine(game, "old.txt"), "old");

        Assert.True(Zipper.Zip(build, archive));
        Assert.True(await installer.Install(archive, game));
        Assert.Equal("new", File.ReadAllText(Path.Combine(game, "data", "a.txt")));
        // The old file is gone, so installing replaces the folder rather than merging into it.
        Assert.False(File.Exists(Path.Combine(game, "old.txt")));
        Assert.Equal(1, started);
    }

    [Fact]
    public async Task MissingInputsFail()
    {
        string missing = Path.Combine(dir, "missing");
        Assert.False(Zipper.Zip(missing, missing + ".zip"));
        Assert.False(Zipper.Unzip(missing + ".zip", missing));
        Assert.False(await installer.Install(missing + ".zip", missing));
        // A failed install must fail before the start callback runs.
        Assert.Equal(0, started);
    }

    [Theory]
    [InlineData("../evil.txt")]
    [InlineData("../game2/evil.txt")]
    public void RefusesEntryOutsideTarget(string entry)
    {
        string archive = Path.Combine(dir, "evil.zip"), game = Path.Combine(dir, "game");
        Directory.CreateDirectory(game);
        File.WriteAllText(Path.Combine(game, "old.txt"), "old");
        using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Create))
            zip.CreateEntry(entry);

        Assert.False(Zipper.Unzip(archive, game));
        // Resolving the full path checks the location outside the game folder, where nothing may
        // be written.
        Assert.False(File.Exists(Path.GetFullPath(Path.Combine(game, entry))));
        Assert.True(File.Exists(Path.Combine(game, "old.txt")));
    }
}
