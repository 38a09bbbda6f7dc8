// The first commit's Test* scene scripts, each started as the host starts it (a one-object scene with its own
// serialized values): each opens its screen with no exception.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace PaiBloks.Tests
{
    /// <summary>
    /// Starts each Test* scene script the way the host does, on one new object with chosen
    /// serialized values. It requires the named screen to become active and no exception to be
    /// logged. Each case builds an inactive object, adds the scene's component, writes its
    /// "name=value" pairs, activates the object and waits for the screen.
    /// </summary>
    public class SceneTests
    {
        [Theory]
        [InlineData("TestUIMainMenu", "UIMainMenu")]
        [InlineData("TestUISKUMenu", "UISKUMenu")]
        [InlineData("TestUICarList", "UICarList", "mSKUIndex=101")]
        [InlineData("TestUICarList", "UICarList")]
        [InlineData("TestUICarUnlock", "UICarUnlock")]
        [InlineData("TestUIInstructionsPanel", "UIInstructionsPanel")]
        [InlineData("TestUICellExplain", "UICellExplain")]
        [InlineData("TestUIMoreSkuPanel", "UIMoreSkuPanel")]
        [InlineData("TestUISeriesDisplayPanel", "UISeriesDisplayPanel")]
        [InlineData("TestUISeriesDisplayPanel", "UISeriesDisplayPanel", "SeriesName=Daguo")]
        [InlineData("TestUIMoreSKUDetail", "UIMoreSKUDetail")]
        [InlineData("TestUIMovie", "UIMovie")]
        [InlineData("TestUIPlayPanel", "UIPlay", "mSelectedSKUID=101")]
        [InlineData("TestUIPlayPanel", "UIPlay")]
        [InlineData("TestUIMaskLoadingPanel", "UIMaskLoadingPanel")]
        [InlineData("TestUIFAQ", "PTFAQCanvasLandscape(Clone)")]
        public void ASceneScriptOpensItsScreen(string scene, string screen, params string[] values)
        {
            using (new AppHarness())
            {
                List<string> exceptions = new List<string>();
                Application.LogCallback log = (text, trace, type) =>
                {
                    // Only exceptions are collected, so errors or warnings logged by a screen do
                    // not fail the case.
                    if (type == LogType.Exception)
                    {
                        exceptions.Add(text);
                    }
                };
                Application.logMessageReceived += log;
                GameObject go = new GameObject(scene);
                // The object stays inactive while the component is added, so its Awake waits until
                // the values below are written.
                go.SetActive(false);
                go.AddComponent(PrefabText.ComponentType(scene));
                foreach (string value in values)
                {
                    // "mSKUIndex=101" splits into the member mSKUIndex and the text 101; SetValue
                    // must report success.
                    Assert.True(PrefabText.SetValue(go, value.Split('=')[0], value.Split('=')[1]));
                }
                go.SetActive(true);
                Assert.True(PlayerLoop.RunUntil(() => AppHarness.Active(screen), 10f), screen + " is not shown");
                // The condition is never true, so this runs out its one-second limit to catch late
                // exceptions; the result is ignored.
                PlayerLoop.RunUntil(() => false, 1f);
                Application.logMessageReceived -= log;
                Assert.Empty(exceptions);
            }
        }
    }
}
