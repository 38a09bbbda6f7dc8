// Short names of the languages that the I18n table has columns for (as PTLanguage gives them).
namespace RalviTor.Framework
{
    public enum Languages
    {
        cn,
        en,
        ru,
        ko,
        ja,
        it,
        fr,
        es,
        de,
        pt
    }
}
