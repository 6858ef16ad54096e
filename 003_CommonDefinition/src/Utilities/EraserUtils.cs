/*
 * Extension methods that overwrite a string, char array or byte array with zeros in place, pinning
 * it with fixed so writes reach the object's own memory.
 */
namespace CommonDefinition.Utilities
{
  public static class EraserUtils
  {
    public static unsafe void EraseFromMemory(this string stringToBeClear)
    {
      // Null and empty strings return at once, since there is nothing to pin or zero.
      if (string.IsNullOrEmpty(stringToBeClear))
        return;

      fixed (char* ptr = stringToBeClear)
        for (int i = 0; i < stringToBeClear.Length; i++)
          ptr[i] = '\0';
    }

    public static unsafe void EraseFromMemory(this char[] array)
    {
      // A null array returns without change; an empty one just skips the loop.
      if (array == null)
        return;

      fixed (char* ptr = array)
        for (int i = 0; i < array.Length; i++)
          ptr[i] = '\0';
    }

    public static unsafe void EraseFromMemory(this byte[] array)
    {
      if (array == null)
        return;

      fixed (byte* ptr = array)
        for (int i = 0; i < array.Length; i++)
          ptr[i] = 0;
    }
  }
}
