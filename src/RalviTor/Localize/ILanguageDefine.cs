// One localised text in every language, picked by the language's short name ("cn", "en"...).
namespace RalviTor.Localize
{
    public interface ILanguageDefine
    {
        string GetContent(string languageShortName);
    }
}
