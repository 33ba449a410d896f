/*
 * Shows one tutorial overlay over the current panels: the child of obj whose name equals id. Ids 1
 * and 3 need the list panel open and id 2 needs the message panel open; otherwise the overlay
 * closes at once. Closing clears isShowingTeach and, by the stored id, opens a friend's chat (1)
 * or the list (2).
 */
using UnityEngine;
using UnityEngine.UI;

public class TeachPanel : PanelBase
{
    Button closeBtn;
    //是否弹窗存在
    public bool isShowingTeach;

    string id;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Open(string id)
    {
        // Open(false) keeps the underlying panel visible, which the checks below rely on.
        Open(false);

        if (id == "1")
        {
            if (!Game.panelMgr.listPanel.IsOpen())
            {
                Close();
                return;
            }
        }
        else if (id == "2")
        {
            if (!Game.panelMgr.msgPanel.IsOpen())
            {
                Close();
                return;
            }
        }
        else if (id == "3")
        {
            if (!Game.panelMgr.listPanel.IsOpen())
            {
                Close();
                return;
            }
        }


        this.id = id;

        if (closeBtn != null)
        {
            closeBtn.onClick.RemoveAllListeners();
        }

        // Activates only the matching child, rewires its close button and starts its arr
        // animation; all other children are hidden.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform o = obj.transform.GetChild(i);
            if (o.name == id)
            {
                o.gameObject.SetActive(true);
                closeBtn = o.Find("closeBtn").GetComponent<Button>();
                closeBtn.onClick.AddListener(() =>
                {
                    Close();
                });

                NewMsgAnimatoon arr = o.Find("arr").GetComponent<NewMsgAnimatoon>();
                arr.Init();
                isShowingTeach = true;
            }
            else
            {
                o.gameObject.SetActive(false);
            }
        }
    }

    public new void Close()
    {

        isShowingTeach = false;
        base.Close();
        if (id == "1")
        {
            // id becomes "0" before opening the chat, because msgPanel.Open calls CloseAll, which
            // calls this Close again; the reset stops that nested call from opening anything.
            id = "0";
            FriendInfo t = Game.info.GetFriendInfo("简熙");
            Game.panelMgr.msgPanel.Open(t);
        }
        else if (id == "2")
        {
            id = "0";
            Game.panelMgr.listPanel.Open();
        }else if(id == "3"){
            id = "0";
        }
    }
}
