// A table of localised texts, looked up by key.
namespace RalviTor.Localize
{
    public interface ILanguageConfig
    {
        ILanguageDefine GetDefineByKey(string key);
    }
}
