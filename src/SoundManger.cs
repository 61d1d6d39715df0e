/*
 * Effects and music have separate sources, so a one-shot click plays over the music without
 * cutting it, and changing music only swaps musicSource's clip.
 */
using UnityEngine;

/// <summary>
/// Plays the one-shot effects on effectSource and switches the music on musicSource.
/// </summary>
public class SoundManger : MonoBehaviour
{
	public AudioSource effectSource;
	public AudioSource musicSource;
	public AudioClip clickClip, selectedClip, hitClip;
	public AudioClip menuMusic, gameMusic, clubMusic;

	public void BtnClickSound() { effectSource.PlayOneShot(clickClip); }
	public void SelectedClick() { effectSource.PlayOneShot(selectedClip); }
	public void PlayerHitedSound() { effectSource.PlayOneShot(hitClip); }
	public void MainMenuSound() { PlayMusic(menuMusic); }
	public void GamePlay() { PlayMusic(gameMusic); }
	public void ClubePlay() { PlayMusic(clubMusic); }

	/// <summary>
	/// Play restarts the source, so the old track stops and the new clip starts from its beginning.
	/// </summary>
	void PlayMusic(AudioClip music)
	{
		musicSource.clip = music;
		musicSource.Play();
	}
}
