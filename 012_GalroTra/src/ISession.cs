/*
 * Defines the login outcomes and the session contract: signing in with or without the lock policy,
 * and logging off.
 */
namespace GalroTra
{
    public enum ELoginResult
    {
        Successful,
        AccountDisabled,
        AccountLocked,
        UserNameOrPasswordInvalid
    }

    public interface ISession
    {
        void LogOff();

        ELoginResult SignIn(CTG_Entities.User user, string password);

        ELoginResult LoginWithoutLockPolicy(CTG_Entities.User user, string password);
    }
}
