/*
 * Timed text overlay. Open splits the string on '|' into pages, starts music, records the start
 * time and clears the image and text. Update fades the image in over 0.5 s, shows each page for 3
 * s with its own fade, fades the image out over 1 s and then closes. It also closes as soon as
 * Game.eventMgr.skipTextPanel is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextPanel : PanelBase
{
    public Text text;
    public Image image;
    //是否弹窗存在
    public bool isShowingText;

    public float startTime;

    string[] strs = new string[] {
            "默认1",
            "默认2"
        };

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!obj.activeInHierarchy)
        {
            return;
        }

        if (Game.eventMgr.skipTextPanel)
        {
            Close();
        }

        Color color = text.color;

        float elapsed = Time.time - startTime;
        float delay = 3;

        if (elapsed < 0.5f)
        {
            image.color = new Color(1, 1, 1, elapsed * 2);
        }
        else if (elapsed < 0.5f + strs.Length * delay)
        {
            // Picks the page from the elapsed time: with two pages at elapsed 4.0, index is
            // (3.5/3) = 1 and t = 0.5, so the text is fully shown. The whole run takes 0.5 + 6 + 1
            // = 7.5 s.
            int index = (int)((elapsed - 0.5f) / delay);
            text.text = strs[index];

            float t = elapsed - 0.5f - index * delay;

            // Text alpha rises as t*3 for 0.3 s, stays 1 until 2.5 s, then follows (3-t)*3, which
            // stays above 1 until about 2.67 s.
            if (t < 0.3f)
            {
                text.color = new Color(color.r, color.g, color.b, t * 3);
            }
            else if (t < delay - 0.5f)
            {
                text.color = new Color(color.r, color.g, color.b, 1);
            }
            else
            {
                text.color = new Color(color.r, color.g, color.b, (delay - t) * 3);
            }
        }
        else if (elapsed < 0.5f + strs.Length * delay + 1f)
        {
            text.text = "";
            float t1 = elapsed - (0.5f + strs.Length * delay);
            image.color = new Color(1, 1, 1, 1f - t1);
        }
        else
        {
            Close();
        }

    }

    public void Open(string str)
    {
        Game.audioMgr.PlayMusic(0);
        Open(false);
        strs = str.Split('|');
        isShowingText = true;
        startTime = Time.time;
        image.color = new Color(1, 1, 1, 0);
        text.text = "";
    }

    public new void Close()
    {
        // Stops the background audio whenever the panel closes, including through CloseAll.
        Game.audioMgr.bg.Stop();
        isShowingText = false;
        base.Close();
    }

}
