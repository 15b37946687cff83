using AutoUpdater;

// Does the game host's part: packs a build folder, then installs the archive into the game folder.
if (args.Length != 3)
    return 1;

Installer installer = new ZipInstaller();
installer.OnInstallingGame = () => System.Console.WriteLine("Installing " + args[1]);
return Zipper.Zip(args[0], args[1]) && await installer.Install(args[1], args[2]) ? 0 : 1;
