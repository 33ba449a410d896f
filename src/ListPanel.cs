/*
 * Builds and shows the friend list. Opening the panel closes every other panel through
 * PanelBase.Open, destroys the rows cloned earlier and instantiates one row per entry in
 * Game.info.list from the inactive template. Each row is filled by Reflash(GameObject,
 * FriendInfo). Rows are placed at fixed offsets, and each refresh also sets the mood button's
 * badge from Game.info.hasUnreadMood.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ListPanel : PanelBase
{
    public Button listBtn;
    public Button moodBtn;
    public GameObject Content;
    public GameObject friendPrefab;
    public Text timeText;

    public GameObject moodMsg;

    void Awake()
    {
        // The template stays inactive so it never appears as a row; AddItem activates each clone.
        friendPrefab.SetActive(false);
        moodMsg.GetComponent<NewMsgAnimatoon>().Init();
        listBtn.onClick.AddListener(() =>
        {
            Open();
        });
        moodBtn.onClick.AddListener(() =>
        {
            Game.panelMgr.moodPanel.Open();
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
    /// <summary>
    /// Finds the row's parts by the child names avatar, name, str, newMsg and touchBtn. Listeners
    /// are cleared before adding one, so a clicked row opens only this friend's chat. faceID
    /// indexes ResMgr.faceImages.
    /// </summary>
    public void Reflash(GameObject o, FriendInfo info)
    {
        Image avatar = o.transform.Find("avatar").GetComponent<Image>();
        Text name = o.transform.Find("name").GetComponent<Text>();
        Text str = o.transform.Find("str").GetComponent<Text>();
        GameObject newMsg = o.transform.Find("newMsg").gameObject;
        Button touchBtn = o.transform.Find("touchBtn").GetComponent<Button>();
        touchBtn.onClick.RemoveAllListeners();
        touchBtn.onClick.AddListener(() =>
        {
            Game.panelMgr.msgPanel.Open(info);
        });
        name.text = info.name;

        // Shows the newest message's text, or blank text for a friend with no messages.
        int length = info.msgList.Count;
        if (length > 0)
        {
            str.text = info.msgList[length - 1].str;
        }
        else
        {
            str.text = "";
        }


        avatar.sprite = Game.resMgr.faceImages[info.faceID];

        newMsg.GetComponent<NewMsgAnimatoon>().Init();
        if (info.hasUnRead)
        {
            newMsg.GetComponent<NewMsgAnimatoon>().Show();
        }
        else
        {
            newMsg.GetComponent<NewMsgAnimatoon>().Hide();
        }



    }

    public void Reflash()
    {
        List<FriendInfo> list = Game.info.list;
        Clear();
        for (int i = 0; i < list.Count; i++)
        {
            // Rows step down 165 units (140+5+20) from -10: row 0 at -10, row 1 at -175, row 2 at
            // -340.
            AddItem(list[i], -10 - i * (140 + 5 + 20));

        }

        if (Game.info.hasUnreadMood())
        {
            moodMsg.GetComponent<NewMsgAnimatoon>().Show();
        }
        else
        {
            moodMsg.GetComponent<NewMsgAnimatoon>().Hide();
        }

    }

    private void AddItem(FriendInfo info, float y)
    {
        GameObject temp = Instantiate(friendPrefab);
        temp.transform.SetParent(Content.transform);
        temp.transform.localPosition = new Vector3(0, y, 0);
        RectTransform rectTransform = temp.GetComponent<RectTransform>();
        temp.transform.localScale = new Vector3(1, 1, 1);

        rectTransform.sizeDelta = new Vector2(0, 151);

        temp.SetActive(true);

        Reflash(temp, info);
    }

    private void Clear()
    {
        // Only clones are destroyed, because Instantiate puts "Clone" in their names; the template
        // child is kept. Destroy takes effect at the end of the frame, so childCount and the
        // indices stay stable during this loop.
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            if (Content.transform.GetChild(i).name.Contains("Clone"))
            {
                Destroy(Content.transform.GetChild(i).gameObject);
            }
        }
    }


    /// <summary>
    /// Open(true) hides all panels first; rebuilding the rows afterwards makes the list match
    /// current data each time.
    /// </summary>
    public void Open()
    {
        Open(true);
        Reflash();
    }
}
