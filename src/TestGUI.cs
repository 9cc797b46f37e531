/*
 * Counts frames per second and, on Windows while the help menu is open, draws a small black
 * version label in the top-left corner.
 */
using UnityEngine;

public class TestGUI : MonoBehaviour
{
    private GUIStyle fontstyle = new GUIStyle();

    private GUIStyle fontstyle2 = new GUIStyle();

    private int fps;

    private int previousFrames;

    private float CD;

    private void Start()
    {
        fontstyle.normal.background = null;
        fontstyle.normal.textColor = Color.white;
        fontstyle.fontSize = 40;
        fontstyle2.normal.background = null;
        fontstyle2.normal.textColor = Color.black;
        fontstyle2.fontSize = 20;
    }

    private void Update()
    {
        // CD accumulates elapsed time. Once it reaches a second, fps becomes the number of frames
        // since the last sample, and subtracting one instead of zeroing carries the overshoot into
        // the next second.
        CD += Time.deltaTime;
        if (CD >= 1f)
        {
            fps = Time.frameCount - previousFrames;
            previousFrames = Time.frameCount;
            CD -= 1f;
        }
    }

    private void OnGUI()
    {
        if (GameStatus.isInWindows)
        {
            if (GameStatus.isOnHelpMenu)
            {
                GUI.Label(new Rect(1f, 1f, 100f, 20f), "PC移植版 2.5.0", fontstyle2);
            }
        }
    }
}
