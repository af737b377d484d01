/*
 * Each frame, when the AudioSource has stopped, it picks a random clip from musicClips and plays
 * it.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
	public AudioClip[] musicClips;
	private AudioSource myAudio;
	
	void Start () {
		myAudio = audio;
	}
	
	// Update is called once per frame
	void Update () {
		if (!myAudio.isPlaying) {
			int index = Random.Range(0,musicClips.Length);
			myAudio.clip = musicClips[index];
			myAudio.Play();
		}
	}
}
