/*
 * Message popup over the current panels. Open(string) sets the text and isShowingTip without
 * closing other panels, and the OK button or any Close call clears the flag and hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipPanel : PanelBase
{
    public Button okBtn;
    public Text text;
    //是否弹窗存在
    public bool isShowingTip;

    void Awake()
    {
        okBtn.onClick.AddListener(() =>
        {
            Close();
        });
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Open(string str)
    {
        Open(false);
        text.text = str;
        isShowingTip = true;
    }


    public new void Close()
    {
        isShowingTip = false;
        base.Close();
    }
}
