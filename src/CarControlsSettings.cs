/*
 * Each of the three control-scheme handlers only plays the shared click sound. No choice is
 * stored, and this code never changes the images or highlight sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarControlsSettings : MonoBehaviour {

	public Image steerImg;
	public Image tiltImg;
	public Image buttonsImg;

	public Sprite steerHighlightedSprite;
	public Sprite tiltHighlightedSprite;
	public Sprite buttonsHighlightedSprite;

	public AudioSource buttonAudioSource;

	void OnEnable () {
		
	}

	

	public void SteeringControls()
	{
		buttonAudioSource.Play();

	}

	public void TiltControl()
	{
		buttonAudioSource.Play();
	}

	public void ButtonsControls()
	{
		buttonAudioSource.Play();
	}
}
