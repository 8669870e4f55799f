/*
 * Builds numbered file paths from one template path. The constructor splits the path into a folder
 * and a stem, and each NextFileName call advances a counter and formats a new name inside that
 * folder.
 */
using System;
using System.IO;
using F8snKEBH7meq6o06NNS;
using ImageDataHelpers;
using ImageDataFormats;

namespace FileNaming
{
	internal class SequentialFileNamer
	{
		private string directory;

		private string basePath;

		private string baseName;

		private int counter;

		internal SequentialFileNamer(string path)
		{
			// A null path is rejected before any Path call.
			if (path == null)
			{
				throw new NotSupportedException(Resources2.FeatureFlags.IUuZohKNx(241450));
			}
			directory = Path.GetDirectoryName(path);
			basePath = "";
			baseName = Path.GetFileNameWithoutExtension(path);
		}

		internal string NextFileName(ImageInfo image)
		{
			// The counter is incremented before formatting, so the first name uses 1.
			counter++;
			string fileName = string.Format(Resources2.FeatureFlags.IUuZohKNx(241464), baseName, counter, BitmapHelper.Z13ufvjmS(image));
			return Path.Combine(directory, fileName);
		}

		internal string ResolveFilePath(string path)
		{
			if (!PathUtil.IsFullPath(path))
			{
				// basePath is set to an empty string in the constructor, so a relative input is
				// passed to CombinePath with only its file name.
				return PathUtil.CombinePath(basePath, Path.GetFileName(path));
			}
			return path;
		}
	}
}
