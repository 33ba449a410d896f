using UnityEngine;

public class PanelBase : MonoBehaviour
{
    public GameObject obj;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Open(bool isCloseAll = true)
    {
        if (isCloseAll)
        {
            Game.panelMgr.CloseAll();
        }

        obj.SetActive(true);
    }

    public void Close()
    {
        obj.SetActive(false);
    }

    public bool IsOpen()
    {
        return obj.activeInHierarchy;
    }


}
