/*
 * Plays a start sound when the left button is pressed, then a loop once the start clip ends;
 * releasing stops the start and fades the loop out.
 */
using UnityEngine;
using System.Collections;

public class SprinklerAudio : MonoBehaviour {

	public float fadeSpeed;

	public AudioSource audioStart;
	public AudioSource audioLoop;
		
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			audioStart.Play();

			// Halts any fade still running from the last release so it cannot lower the restored
			// volume.
			StopCoroutine("FadeOut");
			audioLoop.volume = 1;
			audioLoop.PlayDelayed(audioStart.clip.length);
		}
		if(Input.GetMouseButtonUp(0))
		{
			audioStart.Stop();
			StartCoroutine("FadeOut");
		}
	}
	
	IEnumerator FadeOut()
	{
		while(audioLoop.volume > 0)
		{
			audioLoop.volume -= fadeSpeed * Time.deltaTime;
			yield return null;
		}
	}

}
