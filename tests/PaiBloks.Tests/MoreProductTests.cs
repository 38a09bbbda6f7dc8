// The products catalogue (UIMoreSkuPanel, opened as TestUIMoreSkuPanel opens it): a panel per series with products on
// the shelf, the first three products of a series and its "more" tile, which spreads them all in pages of five.
using System.Linq;
using Mirenor.PaiBloks;
using RalviTor.Framework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace PaiBloks.Tests
{
    /// <summary>
    /// Drives the products catalogue through the test harness and checks its layout by reading
    /// names off the built UI. The test opens the catalogue and reads each series block's item
    /// labels through Names. It then clicks the more tile and then a product in the spread pages,
    /// and checks that the catalogue gives way to the product detail screen. Everything runs inside
    /// an AppHarness scope, which the using statement disposes at the end.
    /// </summary>
    public class MoreProductTests
    {
        /// <summary>
        /// Reads the label under "Text" of each active SeriesItem below parent, in hierarchy order,
        /// so blank slots show up as empty strings.
        /// </summary>
        static string[] Names(Transform parent)
        {
            return parent.GetComponentsInChildren<SeriesItem>().Select(i => i.transform.Find("Text").GetComponent<Text>().text).ToArray();
        }

        [Fact]
        public void TheMoreTileSpreadsASeriesProductsInPagesOfFiveAndEachOpensItsDetail()
        {
            using (new AppHarness())
            {
                UIMoreSkuPanel panel = MovieApp.OpenCatalogue();
                // Content holds a head and then one block per series: the titled block at index 1
                // and the untitled one at index 2.
                Assert.Equal(new[] { "HeadPanel(Clone)", "SeriesTitlePanel(Clone)", "SeriesNoTitlePanel(Clone)" },
                    Enumerable.Range(0, panel.Content.childCount).Select(i => panel.Content.GetChild(i).name));
                // Story has one product: no "more" tile. Kit 0 is not on the shelf.
                Assert.Equal(new[] { "宠物医院" }, Names(panel.Content.GetChild(2)));

                Transform blok = panel.Content.GetChild(1);
                // Two products fill the first slots. The third slot is blank and its button is
                // disabled, and the fourth slot holds the more tile, whose label is empty.
                Assert.Equal(new[] { "警车", "城市警务套装", "", "" }, Names(blok.Find("Grid_4")));
                Assert.False(blok.Find("Grid_4/Item2").GetComponentInChildren<Button>().interactable);
                SeriesItem more = blok.Find("Grid_4/Item3").GetComponentInChildren<SeriesItem>();
                Assert.Equal("series_span_city", more.transform.Find("Image").GetComponent<RawImage>().texture.name);
                // Recorded before spreading, so the widening can be checked against it.
                float width = panel.Content.sizeDelta.x;
                more.GetComponent<Button>().onClick.Invoke();
                // Clicking more hides the four-slot grid and fills SpanGrid with page prefabs in
                // its place.
                Assert.False(blok.Find("Grid_4").gameObject.activeSelf);
                Transform span = blok.Find("SpanGrid");
                Assert.Equal(new[] { "Grid_5_1(Clone)", "Grid_5_2(Clone)" }, new[] { span.GetChild(0).name, span.GetChild(1).name });
                // The first page has five slots, two filled and three blank, and the second page
                // holds a single item.
                Assert.Equal(new[] { "警车", "城市警务套装", "", "", "" }, Names(span.GetChild(0)));
                Assert.Single(Names(span.GetChild(1)));
                // The content grows by exactly these two fixed amounts over the recorded width,
                // compared to two decimal places.
                Assert.Equal(width + 681f + 1188.8f, panel.Content.sizeDelta.x, 2);

                // The second button found on the first page is clicked, and the detail UI only
                // appears over later frames, so the loop runs for up to 2 s.
                span.GetChild(0).GetComponentsInChildren<Button>()[1].onClick.Invoke();
                Assert.True(PlayerLoop.RunUntil(() => PTUIManager.Instance.GetUI<UIMoreSKUDetail>() != null, 2f));
                Assert.False(AppHarness.Active("UIMoreSkuPanel"));
                var detail = PTUIManager.Instance.GetUI<UIMoreSKUDetail>().GetComponent<UIMoreSKUDetailComponents>();
                // StartsWith, because the subtitle goes on past this prefix.
                Assert.StartsWith("巡逻警车", detail.Subtitle.text);
            }
        }
    }
}
