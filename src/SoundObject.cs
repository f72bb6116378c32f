/*
 * Wraps one clip in its own new game object carrying an AudioSource, so the clip can be played at
 * any world position.
 */
using UnityEngine;

public class SoundObject {

	public AudioSource source;
	public GameObject sourceGO;
	public Transform sourceTR;
	public AudioClip clip;
	public string name;

	public SoundObject(AudioClip aClip, string aName, float aVolume){
		sourceGO = new GameObject("AudioSource_" + aName);
		sourceTR = sourceGO.transform;
		source = sourceGO.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.clip = aClip;
		source.volume = aVolume;
		clip = aClip;
		name = aName;
	}

	public void PlaySound(Vector3 atPosition){
		sourceTR.position = atPosition;
		// PlayOneShot lets a new play overlap one still sounding.
		source.PlayOneShot(clip);
	}
}
