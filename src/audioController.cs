/*
 * Each sound effect gets its own named method, so a game's controller, giocoParate among them,
 * asks for a sound by name instead of holding clips. The clips are assigned on the component, and
 * every call relies on an AudioSource sitting on the same object.
 */
using UnityEngine;

/// <summary>
/// Sits on zGameControl beside each game's controller; each method plays its clip once on this
/// object's AudioSource.
/// </summary>
public class audioController : MonoBehaviour {
	
	public AudioClip hadoken, winSound, loseSound, rightGuitar, wrongGuitar, kickSound, startSound, savedSound, paloSound, glassCrack, cutSound, explosionSound, lightningBall;
	
	/// <summary>
	/// PlayOneShot layers the clip over whatever the source is already playing without replacing
	/// its clip, so two of these calls made in the same frame both sound.
	/// </summary>
	public void Hadoken() { audio.PlayOneShot(hadoken); }
	public void WinSound() { audio.PlayOneShot(winSound); }
	public void LoseSound() { audio.PlayOneShot(loseSound); }
	public void RightGuitar() { audio.PlayOneShot(rightGuitar); }
	public void WrongGuitar() { audio.PlayOneShot(wrongGuitar); }
	public void KickSound() { audio.PlayOneShot(kickSound); }
	public void StartSound() { audio.PlayOneShot(startSound); }
	public void SavedSound() { audio.PlayOneShot(savedSound); }
	public void PaloSound() { audio.PlayOneShot(paloSound); }
	public void GlassCrack() { audio.PlayOneShot(glassCrack); }
	public void CutSound() { audio.PlayOneShot(cutSound); }
	public void ExplosionSound() { audio.PlayOneShot(explosionSound); }
	public void LightningBall() { audio.PlayOneShot(lightningBall); }
}
