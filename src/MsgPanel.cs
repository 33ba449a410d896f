/*
 * Chat view for the one friend named in nameText. Open and Reflash clear old clones and rebuild
 * from at most the last 80 messages, placing each at the field y cursor. ReflashItem sends friend
 * or self messages to bubble layout and time or tip messages to line layout, and each layout
 * lowers y. SetContentSize sizes the content to -y and sets the scrollbar to 0. Public entry
 * points that take judgeName ignore calls meant for a friend other than the one shown. The option
 * buttons send choice 0 or 1 with the shown name to SelEvent.OnSelect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MsgPanel : PanelBase
{
    public Button closeBtn;

    public Button option1;
    public Button option2;
    public Text option1Text;
    public Text option2Text;

    public Text nameText;

    public GameObject content;
    public GameObject msgPrefab;

    public Scrollbar scrollbar;

    public NewMsgAnimatoon writing;

    /// <summary>
    /// Frames since a row was added or the panel opened; Update forces scrollbar.value to 0 on each
    /// of the next 10 frames.
    /// </summary>
    int needUpdateValue;

    public NewMsgAnimatoon returnNewMsg;
    void Awake()
    {
        writing.Init();
        returnNewMsg.Init();
        returnNewMsg.Hide();

        msgPrefab.SetActive(false);
        closeBtn.onClick.AddListener(() =>
        {
            Game.panelMgr.listPanel.Open();
        });

        option1.onClick.AddListener(() =>
        {
            SelEvent.OnSelect(nameText.text, 0);
        });
        option2.onClick.AddListener(() =>
        {
            SelEvent.OnSelect(nameText.text, 1);
        });
    }

    // Use this for initialization
    void Start()
    {

    }
    float checkReturnNewMsgTime;
    // Update is called once per frame
    void Update()
    {
        // Nothing runs while the panel is hidden, including the unread poll and the scroll
        // pinning.
        if (!obj.activeInHierarchy)
        {
            return;
        }

        if (Time.time - checkReturnNewMsgTime > 10)
        {
            checkReturnNewMsgTime = Time.time;

            if (Game.info.hasUnreadMsg(nameText.text))
            {
                returnNewMsg.Show();
            }
            else
            {
                returnNewMsg.Hide();
            }
        }

        if (needUpdateValue < 10)
        {
            needUpdateValue++;
            scrollbar.value = 0;
        }
    }

    /// <summary>
    /// The prefab holds four variants: time messages use type3, tip messages type4, and the other
    /// three are hidden. The row is 80 high and the cursor drops 120, leaving a 40 gap. The writing
    /// indicator is hidden.
    /// </summary>
    public void ReflashTipItem(GameObject o, MsgInfo msgInfo)
    {
        Transform type1 = o.transform.Find("type1");
        Transform type2 = o.transform.Find("type2");
        Transform type3 = o.transform.Find("type3");
        Transform type4 = o.transform.Find("type4");

        Transform type = msgInfo.msgType == MsgInfo.MsgType.time ? type3 : type4;

        Text str = type.Find("str").GetComponent<Text>();

        str.text = msgInfo.str;

        type1.gameObject.SetActive(false);
        type2.gameObject.SetActive(false);
        (type == type3 ? type4 : type3).gameObject.SetActive(false);

        RectTransform rt = o.GetComponent<RectTransform>();

        rt.sizeDelta = new Vector2(0, 80);


        y -= 120;

        needUpdateValue = 0;
        writing.Hide();
    }
    public void ReflashFriendAndSelfItem(GameObject o, MsgInfo msgInfo)
    {
        Transform type1 = o.transform.Find("type1");
        Transform type2 = o.transform.Find("type2");
        Transform type3 = o.transform.Find("type3");
        Transform type4 = o.transform.Find("type4");

        Transform type = msgInfo.msgType == MsgInfo.MsgType.friend ? type1 : type2;

        Image avatar = type.Find("avatar").GetComponent<Image>();
        Text str = type.Find("str").GetComponent<Text>();

        Image strbg = type.Find("strbg").GetComponent<Image>();

        // The friend is looked up by the shown name, but it is used only for friend messages.
        FriendInfo temp = Game.info.GetFriendInfo(nameText.text);

        if (msgInfo.msgType == MsgInfo.MsgType.friend)
        {
            avatar.sprite = Game.resMgr.faceImages[temp.faceID];
            type2.gameObject.SetActive(false);
        }
        else
        {
            // Self messages always use face image 0.
            avatar.sprite = Game.resMgr.faceImages[0];
            type1.gameObject.SetActive(false);
        }

        type3.gameObject.SetActive(false);
        type4.gameObject.SetActive(false);

        str.text = msgInfo.str;

        var right = 0;
        int width = Screen.width - 230 - right;
        // Estimates wrapped lines by dividing the text's preferred width by the screen width minus
        // 230. With Screen.width 730 and preferredWidth 1000 that is 2 lines; with preferredHeight
        // 30, size is 33 and h = 5+66+5 = 76, raised to the minimum 96. The rect becomes 100 and
        // the cursor drops 120.
        int lines = (int)Mathf.Ceil(str.preferredWidth / width);

        int size = (int)str.preferredHeight + 3;

        var top = 5;
        var bottom = 5;

        int h = top + lines * size + bottom;
        if(h<96){
            h = 96;
        }

        RectTransform rt = o.GetComponent<RectTransform>();

        rt.sizeDelta = new Vector2(0, h + 4);


        y -= h + 24;

        needUpdateValue = 0;

        // After every friend or self bubble the indicator's index is reset to 0 and it is shown;
        // tip rows and displayed options hide it.
        writing.index = 0;
        writing.Show();
    }

    public void ReflashItem(GameObject o, MsgInfo msgInfo)
    {
        if (msgInfo.msgType == MsgInfo.MsgType.friend || msgInfo.msgType == MsgInfo.MsgType.self)
        {
            ReflashFriendAndSelfItem(o, msgInfo);
        }
        else if (msgInfo.msgType == MsgInfo.MsgType.time)
        {
            ReflashTipItem(o, msgInfo);
        }
        else if (msgInfo.msgType == MsgInfo.MsgType.tip)
        {
            ReflashTipItem(o, msgInfo);
        }


    }
    public void Reflash(FriendInfo info, string judgeName = "")
    {
        if (judgeName != "" && judgeName != nameText.text)
        {
            return;
        }

        Clear();
        nameText.text = info.name;


        // Caps the rebuild at 80 rows: with 100 messages it starts at index 20.
        int beginIndex = info.msgList.Count <= 80 ? 0 : info.msgList.Count - 80;
        for (int i = beginIndex; i < info.msgList.Count; i++)
        {
            AddItem(info.msgList[i], y);
        }



        ReflashOption(info, judgeName);

        SetContentSize();


    }

    public void SetContentSize()
    {
        RectTransform rt = content.GetComponent<RectTransform>();
        Vector2 temp = rt.sizeDelta;
        rt.sizeDelta = new Vector2(temp.x, -y);

        scrollbar.value = 0;
    }

    public void ReflashOption(FriendInfo info, string judgeName = "")
    {

        if (judgeName != "" && judgeName != nameText.text)
        {
            return;
        }
        // An empty sel1 hides both options; otherwise both show the sel1 and sel2 text.
        if (info.sel1 == "")
        {
            option1.gameObject.SetActive(false);
            option2.gameObject.SetActive(false);

        }
        else
        {

            option1.gameObject.SetActive(true);
            option2.gameObject.SetActive(true);
            option1Text.text = info.sel1;
            option2Text.text = info.sel2;

            writing.Hide();
        }

    }

    public void AddItem(string judgeName, MsgInfo msgInfo)
    {
        if (judgeName != "" && judgeName != nameText.text)
        {
            return;
        }
        // A single appended message resizes the content at once, while Reflash resizes only once
        // after its loop.
        AddItem(msgInfo, y, true);
    }
    private void AddItem(MsgInfo msgInfo, float y, bool setContentSize = false)
    {
        GameObject temp = Instantiate(msgPrefab);
        temp.transform.SetParent(content.transform);
        temp.transform.localPosition = new Vector3(0, y, 0);

        temp.transform.localScale = new Vector3(1, 1, 1);

        temp.SetActive(true);
        ReflashItem(temp, msgInfo);

        if (setContentSize)
        {
            SetContentSize();
        }
    }

    float y = -20;
    private void Clear()
    {
        // Resets the cursor so a rebuild starts at the top again.
        y = -20;
        for (int i = 0; i < content.transform.childCount; i++)
        {
            if (content.transform.GetChild(i).name.Contains("Clone"))
            {
                Destroy(content.transform.GetChild(i).gameObject);
            }
        }
    }


    /// <summary>
    /// Reflash gets no judgeName here, so it always rebuilds, even though nameText is already set.
    /// </summary>
    public void Open(FriendInfo info)
    {
        Open(true);
        Clear();
        nameText.text = info.name;
        Reflash(info);

        needUpdateValue = 0;
    }

    /// <summary>
    /// Hides PanelBase.Close for calls through a MsgPanel reference, such as PanelMgr.CloseAll. An
    /// already hidden panel returns early, so the shown friend's unread flag is cleared only when
    /// the chat actually closes.
    /// </summary>
    public new void Close()
    {
        if (!obj.activeInHierarchy)
        {
            return;
        }

        base.Close();

        FriendInfo temp = Game.info.GetFriendInfo(nameText.text);
        if (temp != null)
        {
            temp.hasUnRead = false;
        }
    }
}
