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

        ELoginResult SignIn(DALVEVIK_Entities.User user, string password);

        ELoginResult LoginWithoutLockPolicy(DALVEVIK_Entities.User user, string password);
    }
}
