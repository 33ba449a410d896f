/*
 * Persists game state as a BinaryFormatter blob in a fixed file. SaveGame copies Game.info and the
 * event manager's pointers into content and writes it, and Update triggers this whenever the event
 * manager's timestamp has moved more than 30 past lastSaveTime. LoadGame reads the file back into
 * content, then either restarts the game or pushes the loaded state into Game and refreshes the
 * list panel.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using System;

//存档管理器
public class SaveMgr : MonoBehaviour
{

    public long lastSaveTime;
    public saveContent content = new saveContent();

  
    // Use this for initialization
    void Start ()
    {
    
    }
	
	// Update is called once per frame
	void Update ()
    {
        //作自动保存
        if(Game.eventMgr.GetTimeStamp() - lastSaveTime > 30)
        {
            // lastSaveTime only advances in SaveContent after serialization succeeds, so a
            // serialization failure makes this fire again on the next frame.
            SaveGame();
        }
    }

     

    //存档
    public void SaveGame()
    {
        content.info = Game.info;
        content.pointerList = Game.eventMgr.pointers;
       

        SaveContent();
    }


    //添加待执行列表
    public void AddWaitList(int index)
    {
        // Duplicate indices are ignored, and the stored value is always 1.
        if(content.waitList.ContainsKey(index) == false)
        {
            content.waitList.Add(index, 1);
        }
    }


    //读档
    public void LoadGame()
    {
        // If the file is missing or fails to deserialize, content keeps its current value, so the
        // checks below see that value instead.
        LoadContent();


        //是否要重开游戏
        if (Game.eventMgr.isRestart)
        {
            //重新开局
            Game.eventMgr.ReStartSeting();
        }
        else
        {
            //读档
            if (content.pointerList.Count <= 0)
                return;
            Game.info = content.info;
            Game.eventMgr.pointers = content.pointerList;
            Game.panelMgr.listPanel.Reflash();
        }
    }

    private string GetFileName()
    {
        string folder = "/mnt/sdcard/TorroDex";

        if (!Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        return folder + "/TextGameSave1.dat";
    }


    private void SaveContent()
	{
        //文件的生成和序列化背后的代码
		IFormatter formatter = new BinaryFormatter();
		MemoryStream stream = new MemoryStream();
		try
		{
			formatter.Serialize(stream, content);
		}
		catch (Exception e)
		{
			Debug.Log("SaveMgr.Save 序列化失败 " + e.Message);
			return;
		}
		byte[] bytes = stream.ToArray();
		stream.Close();
		try
		{
            
			// A write failure is only logged, and the success log and lastSaveTime update below
			// still run.
			File.WriteAllBytes(GetFileName(), bytes);
		}
		catch (Exception e)
		{
            Debug.Log( "SaveMgr.SaveContent WriteAllBytes " + e.Message + " " + GetFileName());
		}

        Debug.Log("SaveMgr.SaveContent 保存 " + GetFileName());

        lastSaveTime = Game.eventMgr.GetTimeStamp();
    }

	private  void LoadContent()
	{
        //判断文件在不在
		if (!File.Exists(GetFileName()))
		{
            Debug.Log("SaveMgr.LoadContent 存档文件不存在 " + GetFileName());
            return;
        }
        //读取文件的信息内容
		byte[] bytes = File.ReadAllBytes(GetFileName());
		Stream stream = new MemoryStream(bytes);
		try
		{
			IFormatter formatter = new BinaryFormatter();
			content= (saveContent)formatter.Deserialize(stream);
			Debug.Log("SaveMgr.LoadContent 读取 ");
		}
		catch (SerializationException e)
		{
            Debug.Log("SaveMgr.LoadContent 反序列化失败 " + e.Message);
		}
        
        
	}
    
}
