using System;

namespace CommonDefinition.Utilities
{
  public static class PathUtilities
  {
    private const Int32 NormalFileSystemPathMaxLength = 260;

    /// <summary>
    /// The allowed length is 260 minus reservedLength. For example, a reserved length of 20 gives
    /// 240, and a 240-character path already counts as too long. A blank path returns false and the
    /// out value stays 0.
    /// </summary>
    public static bool IsPathTooLong(string fullPath, Int32 reservedLength, out Int32 maxAvailableLength)
    {
      maxAvailableLength = 0;
      if (String.IsNullOrWhiteSpace(fullPath))
        return false;

      /* https://msdn.microsoft.com/en-us/library/windows/desktop/aa365247.aspx#maxpath:
       (Minimum) 260 characters in path is equivalent to 259 in shortcut.
       As such, (Maximum) available length of the shortcut's associated path is 259 chars.
       */
      maxAvailableLength = NormalFileSystemPathMaxLength - reservedLength;
      // The check uses >=, not >, so a path exactly at the limit is rejected.
      return fullPath.Length >= maxAvailableLength;
    }
  }
}
