/*
 * Packs a folder into a zip file, replacing any existing file, and unpacks a zip into a folder
 * only after checking that every entry resolves inside the target, replacing the old folder only
 * then.
 */
using UnityEngine;
using System.IO;

namespace AutoUpdater
{
	public static class Zipper
	{
		public static bool Zip(string source, string target)
		{
			if (!Directory.Exists(source))
			{
				return false;
			}

			if (File.Exists(target))
				File.Delete(target);

			using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
			{
				zip.AddDirectory(source);
				zip.Save(target);
			}

			return true;
		}

		public static bool Unzip(string source, string target)
		{
			if (!File.Exists(source))
			{
				Debug.LogError("Zipfile at " + source + " does not exist");
				return false;
			}

			using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(source))
			{
				// A null or empty target is checked against the current directory.
				string targetRoot = Path.GetFullPath(string.IsNullOrEmpty(target) ? "." : target);
				foreach (Ionic.Zip.ZipEntry entry in zip)
				{
					if (!IsWithin(targetRoot, entry.FileName))
					{
						Debug.LogError("Zipfile at " + source + " contains an entry outside the target folder: " + entry.FileName);
						return false;
					}
				}

				// The old target folder is deleted only once every entry has passed, so a rejected
				// archive leaves it as it was.
				if (Directory.Exists(target))
					Directory.Delete(target, true);

				zip.ExtractAll(target);
			}

			return true;
		}

		private static bool IsWithin(string root, string entryName)
		{
			// Requiring the trailing separator stops a sibling such as /data/gameX from passing as
			// inside /data/game.
			string rootWithSeparator = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(Path.Combine(root, entryName));
			// Example: root /data/game with entry ../x resolves to /data/x and is rejected.
			return fullPath == root || fullPath.StartsWith(rootWithSeparator, System.StringComparison.Ordinal);
		}
	}
}
