/*
 * Holds the seven panels, all fetched in Awake as components on the object named "Game", replacing
 * any inspector values. Start hides every panel and then opens the list. The fields use the panel
 * subclasses, so CloseAll runs the hiding Close methods of MsgPanel, TeachPanel, TextPanel and
 * TipPanel with their side effects.
 */
using UnityEngine;

public class PanelMgr : MonoBehaviour
{
    public ListPanel listPanel;
    public MsgPanel msgPanel;
    public MoodPanel moodPanel;

    public TipPanel tipPanel;
    public TitlePanel titlePanel;
    public TextPanel textPanel;
    public TeachPanel teachPanel;
    void Awake()
    {
        listPanel = GameObject.Find("Game").GetComponent<ListPanel>();
        moodPanel = GameObject.Find("Game").GetComponent<MoodPanel>();
        msgPanel = GameObject.Find("Game").GetComponent<MsgPanel>();
        tipPanel = GameObject.Find("Game").GetComponent<TipPanel>();
        titlePanel = GameObject.Find("Game").GetComponent<TitlePanel>();
        textPanel = GameObject.Find("Game").GetComponent<TextPanel>();
        teachPanel = GameObject.Find("Game").GetComponent<TeachPanel>();
    }

    void Start()
    {
        CloseAll();
        listPanel.Open();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CloseAll()
    {
        listPanel.Close();
        msgPanel.Close();
        moodPanel.Close();
        tipPanel.Close();
        titlePanel.Close();
        textPanel.Close();
        teachPanel.Close();
    }

}
