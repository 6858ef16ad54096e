using System;
using System.Text;
using System.Globalization;
using CP = CommonDefinition.Properties.Resources;

namespace CommonDefinition.Utilities
{
  public static class UserValidator
  {
    /// <summary>
    /// Максимально допустимая длинна Username
    /// </summary>
    const Int32 USERNAME_MAX_LENGTH = 36;

    /// <summary>
    /// Максимально допустимая длинна FullName
    /// </summary>
    const Int32 FULLNAME_MAX_LENGTH = 72;

    /// <summary>
    /// Минимальная длинна пароля
    /// </summary>
    const int PASSWORD_MIN_LENGTH = 10;

    /// <summary>
    /// Разрешенная сложность пароля.
    /// </summary>
    public const int PasswordComplexityLimit = 3;


    /// <summary>
    /// Used by ValidatePasswordComplexity as the "special" group. Editing this list changes which
    /// passwords pass.
    /// </summary>
    public static readonly string PatternSpecial = "~!@#$%^&*_-+=`|\\(){}[]:;\"\'<>,.?/";
    public static string PasswordPolicyComplexityExplain
    {
      get
      {
        StringBuilder strBuilder = new StringBuilder();
        strBuilder.AppendLine(CP.PasswordPolicyComplexityExplainHead);
        strBuilder.AppendLine(CP.PasswordPolicyComplexityContent);
        strBuilder.Append(CP.PasswordPolicyComplexityExplainTail);

        return strBuilder.ToString();
      }
    }

    public static string PasswordPolicyComplexityRequirements
    {
      get
      {
        StringBuilder strBuilder = new StringBuilder();
        strBuilder.AppendLine(CP.PasswordRequirementsHead);
        strBuilder.Append(CP.PasswordPolicyComplexityContent);
        return strBuilder.ToString();
      }
    }

    /// <summary>
    /// Checks run in a fixed order and return on the first failure, so errorMessage describes only
    /// that one failure.
    /// </summary>
    public static bool ValidateUsername(String username, out String errorMessage)
    {
      errorMessage = String.Empty;

      // Only the space character is rejected below. Tabs and other whitespace inside a name still
      // pass.
      if (String.IsNullOrWhiteSpace(username))
      {
        errorMessage = CP.UsernameCannotBeNullOrOnlyWhiteSpace;
        return false;
      }

      // Якщо ім'я користувача містить пробіли - повертаємо false
      if (username.Contains(" "))
      {
        errorMessage = CP.UsernameCannotContainWhiteSpace;
        return false;
      }

      // Якщо ім'я користувача перевищує встановлену довжину - повертаємо false
      if (username.Length > USERNAME_MAX_LENGTH)
      {
        errorMessage = String.Format(CP.UsernameExceedsMaxLength, USERNAME_MAX_LENGTH);
        return false;
      }

      // Lowercasing with the invariant culture makes the keyword match case-insensitive and
      // independent of the user's locale. "MyAdmin1" is rejected.
      String newUsername = username.ToLower(CultureInfo.InvariantCulture);
      const String keyword = "admin";
      const String keyword2 = "demo";
      const String keyword3 = "administrator";
      if (newUsername.Contains(keyword) || newUsername.Contains(keyword2) || newUsername.Contains(keyword3))
      {
        errorMessage = CP.UsernameCannotContainKeyword;
        return false;
      }

      return true;
    }

    public static bool ValidateFullName(String fullName, out String errorMessage)
    {
      errorMessage = String.Empty;

      // Якщо повне ім'я нульове або порожній рядок - повертаємо false
      if (String.IsNullOrWhiteSpace(fullName))
      {
        errorMessage = CP.FullNameCannotBeNullOrOnlyWhiteSpace;
        return false;
      }

      // Якщо повне ім'я перевищує встановлену довжину - повертаємо false
      if (fullName.Length > FULLNAME_MAX_LENGTH)
      {
        errorMessage = String.Format(CP.FullNameExceedsMaxLength, FULLNAME_MAX_LENGTH);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Метод включает в себя просмотр пароля User на налиичие большой или маленькой буквы
    /// цифры или спец.символа, в зависимости от их количества:<br/>
    /// если их (букв, цифер и спец.символов) >= 3, то возвращаем True, <br/>
    /// иначе - False.
    /// </summary>
    /// <param name="password">Пароль User.</param>
    /// <returns>True or False</returns>
    public static bool ValidatePasswordComplexity(String password)
    {
      Boolean isBigLetterPresent = false;
      Boolean isSmallLetterPresent = false;
      Boolean isDigitPresent = false;
      Boolean isOtherLetterPresent = false;
      Boolean isSpecialPresent = false;
      int complexity = 0;

      foreach (Char ch in password)
      {
        if (!isBigLetterPresent)
        {
          isBigLetterPresent = Char.IsUpper(ch); //заглавные
          // Увеличиваем уровень сложности
          if (isBigLetterPresent)
            complexity++;
        }
        if (!isSmallLetterPresent)
        {
          isSmallLetterPresent = Char.IsLower(ch);  //строчные
          // Увеличиваем уровень сложности
          if (isSmallLetterPresent)
            complexity++;
        }
        if (!isDigitPresent)
        {
          isDigitPresent = Char.IsDigit(ch); //цифры
          // Увеличиваем уровень сложности
          if (isDigitPresent)
            complexity++;
        }
        if (!isSpecialPresent)
        {
          isSpecialPresent = (PatternSpecial.IndexOf(ch) != -1); //спецсимволы.
          // Увеличиваем уровень сложности
          if (isSpecialPresent)
            complexity++;
        }
        if (!isOtherLetterPresent)
        {
          // Letters without case, such as CJK characters, count as their own group.
          isOtherLetterPresent = Char.GetUnicodeCategory(ch) == UnicodeCategory.OtherLetter;
          // Увеличиваем уровень сложности
          if (isOtherLetterPresent)
            complexity++;
        }

        if (complexity >= PasswordComplexityLimit)
          return true;
      }

      return false;
    }

    /// <summary>
    /// Проверка пароля на
    /// - длину менее PASSWORD_MIN_LENGTHa
    /// - и на чего состоит пароль: цифр\букв\спец.символов
    /// </summary>
    /// <param name="password">Пароль, для проверки</param>
    /// <param name="errorMessage">Сообщение ошибки, если пароль не прошел проверку<br/>
    /// или подсказку по формированию пароля</param>
    /// <returns>true - если удовлетворяет всем проверкам</returns>
    public static Boolean ValidatePasswordBasedOnStrictPolicy(String password, out String errorMessage)
    {
      // The requirements text is preset so that every false return carries it. It is cleared only
      // when the password passes.
      errorMessage = PasswordPolicyComplexityRequirements;
      // Якщо пароль не ініціалізований - закінчуємо обробку повертаючи false
      if (String.IsNullOrEmpty(password))
        return false;

      // Якщо пароль коротший дозволеної довжини - закінчуємо обробку повретаючи false
      if (password.Length < PASSWORD_MIN_LENGTH)
        return false;

      bool isComplexity = ValidatePasswordComplexity(password);
      if (isComplexity)
        errorMessage = String.Empty;

      return isComplexity;
    }

    public static Boolean ValidateConfirmPassword(String password, String confirmPassword, out String errorMessage)
    {
      errorMessage = String.Empty;
      // The comparison is ordinal and case-sensitive, and two null values count as a match.
      if (!String.Equals(password, confirmPassword, StringComparison.Ordinal))
      {
        errorMessage = CP.ConfirmPasswordDidNotMatch;
        return false;
      }
      return true;
    }
  }
}
