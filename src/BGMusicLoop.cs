using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Replays the audio clip every 2.75 seconds.
/// </summary>
public class BGMusicLoop : MonoBehaviour {

	private AudioSource AS;
	private AudioClip AC;

	// Use this for initialization
	void Start () {
		AS = GetComponent<AudioSource>();
		AC = AS.clip;
		StartCoroutine(WaitToLoop());

	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Each run starts the next one after its wait, so the chain goes on while the object is
	/// active; Play restarts a clip still sounding.
	/// </summary>
	IEnumerator WaitToLoop() {
		yield return new WaitForSeconds(2.75f);
		AS.Play();
		StartCoroutine(WaitToLoop());
	}

}
