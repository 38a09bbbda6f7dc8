/*
 * Draws the smoothed frame time and frame rate as a dark-blue label in the top-left corner.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{

    float deltaTime = 0.0f;

    void Update()
    {
        // Moving average that moves 10% toward each new frame time, so steady 0.02 s frames settle
        // at 20.0 ms (50 fps).
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Label height and font size are 2% of screen height in integer math, so 1080 gives 21.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 100;
        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
        float ms = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", ms, fps);
        GUI.Label(rect, text, style);
    }

}
