/*
 * Plays audio on two sources: PlayMusic swaps bg's clip to bgClip[id] and restarts it, and
 * PlayDiDi fires a one-shot alert on the other.
 */
using UnityEngine;

public class AudioMgr : MonoBehaviour {
public AudioSource bg;
public AudioSource one;
public AudioClip didiClip;
	
public AudioClip[] bgClip;

public void PlayDiDi()
{
one.PlayOneShot (didiClip);
}

public void PlayMusic(int id)
{
bg.clip = bgClip [id];
bg.Play ();
}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
