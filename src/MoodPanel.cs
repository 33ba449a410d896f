/*
 * Shows mood posts newest first. Reflash clears old clones, walks Game.info.moodList from its end
 * and instantiates a row for each post. ReflashItem fills each row and lowers the shared y cursor
 * by the row height plus a gap, and the final cursor sets the content height so scrolling covers
 * every row. Opening marks all moods read only after the rows are drawn, so the unread marks show
 * the state from before opening. Every 10 seconds Update toggles a badge on the list button from
 * the unread-message check.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MoodPanel : PanelBase
{
    public Button listBtn;
    public Button moodBtn;
    public GameObject content;
    public GameObject moodPrefab;
    public Scrollbar scrollbar;

    public NewMsgAnimatoon newMsg;

    void Awake()
    {
        newMsg.Init();
        newMsg.Hide();

        moodPrefab.SetActive(false);
        listBtn.onClick.AddListener(() =>
        {
            Game.panelMgr.listPanel.Open();
        });
        moodBtn.onClick.AddListener(() =>
        {
            Open();
        });

    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Time of the last unread check. It starts at 0, so the first check runs once Time.time passes
    /// 10.
    /// </summary>
    float checkNewMsgTime;
    // Update is called once per frame
    void Update()
    {
        if (Time.time - checkNewMsgTime > 10)
        {
            checkNewMsgTime = Time.time;

            if (Game.info.hasUnreadMsg(""))
            {
                newMsg.Show();
            }
            else
            {
                newMsg.Hide();
            }
        }
    }

    /// <summary>
    /// Avatar is set only when a friend with the poster's name is found; otherwise the template's
    /// sprite stays.
    /// </summary>
    public void ReflashItem(GameObject o, MoodInfo moodInfo)
    {
        Transform t = o.transform;

        Image avatar = t.Find("avatar").GetComponent<Image>();
        Text str = t.Find("str").GetComponent<Text>();
        Text name = t.Find("nameText").GetComponent<Text>();
        Text time = t.Find("timeText").GetComponent<Text>();

        Image read = t.Find("read").GetComponent<Image>();

        FriendInfo temp = Game.info.GetFriendInfo(moodInfo.name);

        if (temp != null)
        {
            avatar.sprite = Game.resMgr.faceImages[temp.faceID];
        }
        str.text = moodInfo.str;
        name.text = moodInfo.name;
        time.text = moodInfo.time;
        // Unread posts show the read image's second child, read posts its first.
        if (!moodInfo.read)
        {
            read.transform.GetChild(0).gameObject.SetActive(false);
            read.transform.GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            read.transform.GetChild(1).gameObject.SetActive(false);
            read.transform.GetChild(0).gameObject.SetActive(true);
        }

        // Every post row gets the same height of 280, whatever the text length.
        int height = 140 + 140;
        RectTransform rt = o.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(0, height);

        // Changes the field y, not AddItem's parameter, so the next row starts 300 lower: rows at
        // -10, -310, -610.
        y -= height + 20;
    }

    float y = -10;
    public void Reflash()
    {

        Clear();

        for (int i = Game.info.moodList.Count - 1; i >= 0; i--)
        {
            AddItem(Game.info.moodList[i], y);
        }

        RectTransform rt = content.GetComponent<RectTransform>();
        Vector2 temp = rt.sizeDelta;
        // Content height becomes -y; with three posts y ends at -910, so height is 910.
        rt.sizeDelta = new Vector2(temp.x, -y);
    }

    private void AddItem(MoodInfo moodInfo, float y)
    {
        GameObject temp = Instantiate(moodPrefab);
        temp.transform.SetParent(content.transform);
        temp.transform.localPosition = new Vector3(0, y, 0);

        temp.transform.localScale = new Vector3(1, 1, 1);

        temp.SetActive(true);

        ReflashItem(temp, moodInfo);

    }

    private void Clear()
    {
        // Resets the cursor; without it a rebuild would continue below the previous list.
        y = -10;
        for (int i = 0; i < content.transform.childCount; i++)
        {
            if (content.transform.GetChild(i).name.Contains("Clone"))
            {
                Destroy(content.transform.GetChild(i).gameObject);
            }
        }
    }


    public void Open()
    {
        Open(true);
        Reflash();
        Game.info.ReadAllMood();
    }
}
