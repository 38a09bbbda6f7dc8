/*
 * Draws a diagnostic screen with immediate-mode GUI, listing the device model, device type, OS,
 * motion sensor support and installed OS fonts, with a case-insensitive font search. Awake
 * collects the font names once and sizes their label. OnGUI redraws everything each frame inside a
 * scroll view, places search matches under the field and pushes the full list below them.
 */
using UnityEngine;

public class CheckSystemFont : MonoBehaviour
{
    private int labelWidth;
    private int labelHeight;
    private string systemFonts;

    private Vector2 scrollPosition = Vector2.zero;
    private int fontHeight = 0;

    private string searchFont = string.Empty;

    private string[] fonts;

    void Awake()
    {
        // The width is taken from the screen once, at Awake, so labels do not follow a later
        // change in screen size.
        labelWidth = UnityEngine.Screen.width - 20;
        labelHeight = 50;

        searchFont = string.Empty;

        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        fonts = UnityEngine.Font.GetOSInstalledFontNames();
        for (int i = 0; i < fonts.Length; ++i)
        {
            builder.Append(fonts[i] + ",\n");
            // Each font name gets 40 pixels, so 50 fonts make a 2000-pixel list label and a scroll
            // area that much taller than the screen.
            fontHeight = fontHeight + 40;
        }

        systemFonts = builder.ToString();
    }

    void OnGUI()
    {
        // These settings change the shared GUI skin, so they also affect any other OnGUI drawing
        // that uses it.
        UnityEngine.GUI.color = UnityEngine.Color.black;
        UnityEngine.GUI.skin.label.fontSize = 35;
        UnityEngine.GUI.skin.label.clipping = UnityEngine.TextClipping.Overflow;

        UnityEngine.GUI.skin.textField.fontSize = 35;
        UnityEngine.GUI.skin.textField.fontStyle = FontStyle.Bold;

        scrollPosition = UnityEngine.GUI.BeginScrollView(
            new UnityEngine.Rect(10, 10, UnityEngine.Screen.width - 20, UnityEngine.Screen.height - 20),
            scrollPosition,
            new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height + fontHeight));

        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 10, labelWidth, labelHeight), "Device Model: " + UnityEngine.SystemInfo.deviceModel);
        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 70, labelWidth, labelHeight), "Deice Type: " + UnityEngine.SystemInfo.deviceType);
        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 130, labelWidth, labelHeight), "OS: " + UnityEngine.SystemInfo.operatingSystem);
        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 190, labelWidth, labelHeight), "supportsAccelerometer: " + UnityEngine.SystemInfo.supportsAccelerometer);
        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 250, labelWidth, labelHeight), "supportsGyroscope: " + UnityEngine.SystemInfo.supportsGyroscope);
        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 310, labelWidth, labelHeight), "System fonts:");

        // The field returns the edited text every frame, and storing it back is what keeps the
        // user's typing.
        searchFont = UnityEngine.GUI.TextField(new UnityEngine.Rect(10, 370, labelWidth / 2 - 10, labelHeight), searchFont);
        int queryFontHeight = 0;
        if (!string.IsNullOrEmpty(searchFont))
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < fonts.Length; ++i)
            {
                // Both sides are lowercased, so searching arial finds Arial.
                if (fonts[i].ToLower().Contains(searchFont.ToLower()))
                {
                    builder.Append(fonts[i] + "\n");
                    queryFontHeight = queryFontHeight + 40;
                }
            }

            UnityEngine.GUI.Label(new UnityEngine.Rect(10, 420, labelWidth, queryFontHeight), builder.ToString());
        }

        // The full list starts below the matches: three matches take 120 pixels and place it at
        // 620, and with an empty search it sits at 500.
        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 500 + queryFontHeight, labelWidth, fontHeight), systemFonts);
        UnityEngine.GUI.EndScrollView();
    }
}
