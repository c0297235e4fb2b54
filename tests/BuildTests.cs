/*
 * Checks that turning sound off stops the menu music's AudioSource and turning it back on restarts
 * it, with isSoundOn following each toggle.
 */
using UnityEngine;
using Xunit;

public class BuildTests : GameTest
{
	[Fact]
	public void SoundToggleStopsAndRestartsTheMenuMusic()
	{
		MenuMusicController music = Music();
		Host.Step();
		AudioSource audio = music.GetComponent<AudioSource>();
		Assert.True(audio.isPlaying);

		ControllerScript.toggleSoundOnOff(false);
		Assert.False(audio.isPlaying);
		Assert.False(ControllerScript.isSoundOn());

		ControllerScript.toggleSoundOnOff(true);
		Assert.True(audio.isPlaying);
		Assert.True(ControllerScript.isSoundOn());
	}
}
