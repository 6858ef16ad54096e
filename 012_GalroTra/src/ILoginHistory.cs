namespace GalroTra
{
    /// <summary>
    /// A system primitive, used to track the login history of a user.
    /// </summary>
    public interface ILoginHistory
    {
        void Remove(string userName);
    }
}
