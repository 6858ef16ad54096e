/*
 * Normalises a rooted local path by appending a placeholder segment of reservedLength 'A'
 * characters and resolving the whole through Path.GetFullPath. It then cuts the placeholder and
 * its separator off again.
 */
using System;
using System.IO;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.Utils;

static class PathValidator
{
    public static string ValidateLocalPath(string fullPath, int reservedLength)
    {
        if (string.IsNullOrWhiteSpace(fullPath))
        {
            throw new ArgumentNullException(nameof(fullPath));
        }

        if (reservedLength < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(reservedLength));
        }

        const char letterA = 'A';
        var reservedStr = new string(letterA, reservedLength);
        var rooted = Path.Combine(fullPath.Replace(@"\\", @":"), reservedStr);

        if (Path.IsPathRooted(fullPath) == false)
        {
            throw new ArgumentException($"the path is not root path.");
        }

        var fullyQualifiedPath = Path.GetFullPath(rooted);
        // On Windows, "C:\data" with 3 becomes "C:\data\AAA", eleven characters; 11 - 4 = 7 leaves
        // "C:\data". With 0, Path.Combine adds nothing and nothing is cut.
        var firstLocalPathLength = fullyQualifiedPath.Length - (reservedLength == 0 ? 0 : reservedLength + 1);

        return fullyQualifiedPath.Substring(0, firstLocalPathLength);
    }
}
