/*
 * On each Update that finds playNextTrack raised, clears it and plays the next track, wrapping
 * from the last to the first.
 */
using UnityEngine;

public class musicPlayer : MonoBehaviour {

	public static bool playNextTrack = false;
	public AudioClip[] tracksArray;
	private int curTrack = 0;
	private AudioSource thisAudioSource;

	void Awake () {
		thisAudioSource = GetComponent<AudioSource>();
	}

	void Update () {
		if(playNextTrack){
			playNextTrack = false;
			thisAudioSource.clip = tracksArray[curTrack];
			thisAudioSource.Play();
			curTrack = (curTrack+1) % tracksArray.Length;
		}
	}
}
