using UnityEngine;
using UnityEngine.UI;

public class TitlePanel : PanelBase
{

    float showTime;

    public Image bgImage;
    void Awake()
    {
        showTime = Time.time;
    }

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

        bgImage.color = new Color(1, 1, 1, 1 - (Time.time - showTime));

        if (Time.time - showTime > 1)
        {
            Close();
        }

    }
}
