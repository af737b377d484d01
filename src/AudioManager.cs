/*
 * Static helpers that play one-shot clips or start and pause audio sources. Playback happens only
 * when the sound-effects setting is on and the clip or source is not null.
 */
using UnityEngine;

public class AudioManager 
{
	static public void PlayClip( AudioClip clip )
	{
		// Overloads without a location play at the world origin, and those without a volume use 1.
		PlayClip( clip, Vector3.zero, 1 );
	}
	
	static public void PlayClip( AudioClip clip, Vector3 location )
	{
		PlayClip( clip, location, 1 );
	}

	static public void PlayClip( AudioClip clip, float volume )
	{
		if (GameSettings.SfxOn && clip != null) 
		{
			AudioSource.PlayClipAtPoint( clip, Vector3.zero, volume);
		}
	}

	static public void PlayClip( AudioClip clip, Vector3 location, float volume )
	{
		if (GameSettings.SfxOn && clip != null) 
		{
			AudioSource.PlayClipAtPoint( clip, location, volume);
		}
	}

	
	static public void PlaySource( AudioSource source )
	{
		// A source that is already playing is left alone, so repeated calls do not restart it.
		if ( GameSettings.SfxOn && source != null && source.isPlaying == false ) 
		{
			source.Play();
		}
	}
	
	static public void PauseSource( AudioSource source )
	{
		source.Pause();
	}	
}
