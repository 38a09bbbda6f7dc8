// Panel levels (the int layer PTUIManager.OpenUI takes) and the panel a panel was opened from.
namespace Mirenor.PaiBloks
{
    public enum UILevel
    {
        Normal = 0,
        Loading = 4
    }

    // None, the default, for data that leaves it unset.
    public enum UIFrom
    {
        None,
        UIMainMenu,
        UISKUMenu,
        UICarUnlock,
        UIScanMenu,
        UIPlay,
        UIModeDone,
        UIMoreSkuPanel,
        UIMoreSKUDetail,
        UIMoreSKUMovie,
        UISeriesDisplayPanel,
        UICarPartsList
    }
}
