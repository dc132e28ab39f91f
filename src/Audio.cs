using UnityEngine;

public enum Effect {
	PLAY_BTN,
	CLICK
}

public class Audio : MonoBehaviour {
	private static Audio instance;

	/// <summary>
	/// One clip an effect, in the order of Effect.
	/// </summary>
	public AudioClip[] clips;

	void Awake() {
		instance = this;
	}

	public static Audio Instance() {
		return instance;
	}

	public void PlayEffect(Effect effect) {
		if (SettingsPanel.SND_ENABLED) {
			GetComponent<AudioSource>().PlayOneShot(clips[(int)effect]);
		}
	}
}
