using System.Collections.Generic;
using UnityEngine;

[SerializeField]
public class ResMgr : MonoBehaviour
{
    public Sprite a;

    public List<Sprite> faceImages = new List<Sprite>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
