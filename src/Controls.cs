using UnityEngine;

/// <summary>
/// On the player's plane: holds the jet's sound source, whose volume the pause menu sets.
/// </summary>
public class Controls : MonoBehaviour
{
	public AudioSource jetSoundSource;

	void Start ()
	{
		jetSoundSource = gameObject.AddComponent<AudioSource>();
		jetSoundSource.loop = true;
		jetSoundSource.volume = 1.0f;
	}
}
