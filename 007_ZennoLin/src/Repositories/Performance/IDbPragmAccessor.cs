using System;

namespace ZennoLin.Repositories.Performance
{
    public interface IDbPragmAccessor : IDisposable
    {
        string GetPragma(string pragmaName);
        /// <summary>
        /// Takes the whole setting text, not just a name.
        /// </summary>
        void SetPragma(string pragmaNewSetting);
    }
}
