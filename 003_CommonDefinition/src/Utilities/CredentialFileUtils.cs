using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CommonDefinition.Utilities
{
  /// <summary>
  /// Builds, saves and reads the administrator credential file. Writing and reading must share one
  /// encoding so that saved content reads back unchanged.
  /// </summary>
  public static class CredentialFileUtils
  {
    public const String CredentialFileName = "Credential.dat";

    /// <summary>
    /// ASCII turns any non-ASCII character into '?' on write, so credential content has to stay
    /// within ASCII.
    /// </summary>
    private static readonly Encoding CredentialFileEncoding = Encoding.ASCII;



    /// <summary>
    /// Строит admin credential и возвращает полученную строку
    /// (готовое содержимое для сохранения в админ. файле с credential).
    /// </summary>
    /// <returns>Возвращает то, что нужно записать в файл с admin credential</returns>
    public static String BuildAdminCredential()
    {
      return EnDecrypt.BuildUserCredential();
    }

    /// <summary>
    /// Записывает указанную строку в текстовый файл.
    /// </summary>
    public static Boolean WriteAdminCredentialToFile(String credentialContent, String fileFullPath)
    {
      // Replaces any existing file at this path. I/O failures throw instead of returning false, so
      // the result is always true.
      File.WriteAllText(fileFullPath, credentialContent, CredentialFileEncoding);
      return true;
    }

    /// <summary>
    /// Читает текстовый файл, записывает в строку и возвращает.
    /// </summary>
    public static String ReadAdminCredentialFile(String fileFullPath)
    {
      return File.ReadAllText(fileFullPath, CredentialFileEncoding);
    }
  }
}
