using UnityEngine;

// Fades the music of the AudioSource beside it in and out.
public class AudioControllerClass : MonoBehaviour
{
	public float _fadeTime = 1;
	
	// 1 while fading in, -1 while fading out, else 0
	private float _fadeDirection = 0;
	
	public void FadeIn()
	{
		AudioSource source = GetComponent<AudioSource>();
		source.volume = 0;
		source.Play();
		_fadeDirection = 1;
	}
	
	public void FadeOut()
	{
		_fadeDirection = -1;
	}
	
	void Update()
	{
		if(_fadeDirection == 0)
		{
			return;
		}
		
		AudioSource source = GetComponent<AudioSource>();
		source.volume = Mathf.Clamp(source.volume + _fadeDirection * Time.deltaTime / _fadeTime, 0, 1);
		
		if(_fadeDirection > 0 && source.volume >= 1)
		{
			_fadeDirection = 0;
		}
		else if(_fadeDirection < 0 && source.volume <= 0)
		{
			_fadeDirection = 0;
			source.Stop();
		}
	}
}
