using UnityEngine;

/// <summary>
/// Plays the game's sounds: one SoundObject for each clip set in the Inspector, played by index.
/// </summary>
public class BaseSoundController : MonoBehaviour {

	/// <summary>
	/// Nothing in the game turns sound off, so it starts on.
	/// </summary>
	public static bool soundOn = true;
	public static BaseSoundController Instance;

	public AudioClip[] GameSounds;

	SoundObject[] soundObjects;

	void Awake () {

		Instance = this;
		soundObjects = new SoundObject[GameSounds.Length];
		for(int i = 0; i < GameSounds.Length; i++){
			soundObjects[i] = new SoundObject(GameSounds[i], GameSounds[i].name, 1);
		}
	}

	public void PlaySoundByIndex (int anIndex, Vector3 aPosition){

		soundObjects[anIndex].PlaySound(aPosition);
	}
}
