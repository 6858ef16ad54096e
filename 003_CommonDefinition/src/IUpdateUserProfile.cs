/*
 * Single-method contract for updating the user profile; each implementation decides how.
 */
namespace CommonDefinition
{
  public interface IUpdateUserProfile
  {
    void UpdateUserProfile();
  }
}
