/*
 * Keeps one SoundController alive across scenes. Awake drops any later copy, restores the music
 * and sound switches from PlayerPrefs (both on by default) and starts the music, muted if music is
 * off. Sound effects play by index from two lists, each on its own source, and a new clip replaces
 * whatever that source was playing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Музыка и звуки игры, переходит из сцены в сцену
	/// </summary>
	public class SoundController : MonoBehaviour
	{
		/// <summary>
		/// The values are indices into mainSounds, not a sequence; Loser 19 and Win 20 are the same
		/// indices that GameSound and ESounds use.
		/// </summary>
		public enum MusicName
		{
			ErrorAnd = 9,
			Loser = 19,
			Win = 20,
			CellWin = 23,
		}

		public static SoundController Instance;

		public AudioSource m_musicAudioSource;
		public AudioSource m_mainAudioSource;
		public AudioSource m_otherMainAudioSource;
		public List<AudioClip> mainSounds = new List<AudioClip>();
		public List<AudioClip> otherSounds = new List<AudioClip>();

		public bool isMusicOn;
		public bool isSoundsOn;

		void Awake()
		{
			if (Instance != null && Instance != this)
			{
				Destroy(gameObject);
				return;
			}
			Instance = this;
			DontDestroyOnLoad(gameObject);
			isMusicOn = PlayerPrefs.GetInt("Music", 1) == 1;
			isSoundsOn = PlayerPrefs.GetInt("Sounds", 1) == 1;
			m_musicAudioSource.mute = !isMusicOn;
			m_musicAudioSource.Play();
		}

		public void PlayMainSound(int index)
		{
			Play(m_mainAudioSource, mainSounds, index);
		}

		public void PlayOtherSound(int index)
		{
			Play(m_otherMainAudioSource, otherSounds, index);
		}

		private void Play(AudioSource source, List<AudioClip> clips, int index)
		{
			// An index outside the list, or sounds switched off, is ignored silently; switching
			// sounds off does not stop a clip that is already playing.
			if (isSoundsOn && index >= 0 && index < clips.Count)
			{
				source.clip = clips[index];
				source.Play();
			}
		}

		public void ChangeMusicStatus()
		{
			isMusicOn = !isMusicOn;
			// The music is muted, not stopped, so it keeps playing silently and is heard again
			// from its current point.
			m_musicAudioSource.mute = !isMusicOn;
			PlayerPrefs.SetInt("Music", isMusicOn ? 1 : 0);
			PlayerPrefs.Save();
		}

		public void ChangeSoundsStatus()
		{
			isSoundsOn = !isSoundsOn;
			PlayerPrefs.SetInt("Sounds", isSoundsOn ? 1 : 0);
			PlayerPrefs.Save();
		}
	}
}
