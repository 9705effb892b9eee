using System.Collections.Generic;
using UnityEngine;

namespace SyriTra
{
	/// <summary>
	/// Plays sounds by their Resources path, one audio source per path, and the map's background music. Sound
	/// and music volumes are 0 or 1 and kept in the settings.
	/// </summary>
	public class AudioManager
	{
		const string SoundVolumeKey = "SoundEffectVolume";
		const string BackgroundVolumeKey = "BackgroundVolume";
		const string BtnClickPath = "Sound/UI/btn_click";
		const string UIClosePath = "Sound/UI/ui_close";
		const string TaskPath = "Sound/UI/task";

		readonly Transform _root;
		readonly AudioSource _background;
		readonly Dictionary<string, AudioSource> _sounds = new Dictionary<string, AudioSource>();

		public float SoundEffectVolume { get; private set; }
		public float BackgroundVolume { get; private set; }

		public AudioManager(Transform parent)
		{
			_root = new GameObject("Audio").transform;
			_root.SetParent(parent);
			_background = _root.gameObject.AddComponent<AudioSource>();
			_background.loop = true;
			SoundEffectVolume = GameEntry.Setting.GetFloat(SoundVolumeKey, 1);
			BackgroundVolume = GameEntry.Setting.GetFloat(BackgroundVolumeKey, 1);
			_background.volume = BackgroundVolume;
		}

		public void SetSoundVolume(float volume)
		{
			SoundEffectVolume = volume;
			GameEntry.Setting.SetFloat(SoundVolumeKey, volume);
			foreach (var source in _sounds.Values)
			{
				source.volume = volume;
			}
		}

		public void SetBackGroundVolume(float volume)
		{
			BackgroundVolume = volume;
			GameEntry.Setting.SetFloat(BackgroundVolumeKey, volume);
			_background.volume = volume;
		}

		/// <summary>
		/// Plays the sound at the path, scaled by the sound volume; playing a path again restarts it.
		/// </summary>
		public void PlayMultipleSound(string path, bool loop, float volume = 1f)
		{
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			if (!_sounds.TryGetValue(path, out var source))
			{
				source = _root.gameObject.AddComponent<AudioSource>();
				source.clip = Resources.Load<AudioClip>(path);
				_sounds[path] = source;
			}
			source.loop = loop;
			source.volume = volume * SoundEffectVolume;
			source.Play();
		}

		public void StopMultipleSound(string path)
		{
			if (path != null && _sounds.TryGetValue(path, out var source))
			{
				source.Stop();
			}
		}

		public void BtnClickSound()
		{
			PlayMultipleSound(BtnClickPath, false);
		}

		public void GeneralUICloseSound()
		{
			PlayMultipleSound(UIClosePath, false);
		}

		public void TaskRecOrComSound()
		{
			PlayMultipleSound(TaskPath, false);
		}

		/// <summary>
		/// Loops the map's music (WordMap.MapSound, a WordSound id); a map without music stops it.
		/// </summary>
		public void PlayMapSound(int mapId)
		{
			var map = GameEntry.DataTable.WordMapDB.GetEntity(mapId);
			var sound = map != null ? GameEntry.DataTable.WordSoundDB.GetEntity(map.MapSound) : null;
			if (sound == null)
			{
				StopBackgroundMusic();
				return;
			}
			_background.clip = Resources.Load<AudioClip>(sound.Value);
			_background.Play();
		}

		public void StopBackgroundMusic()
		{
			_background.Stop();
		}

		public void Release()
		{
			_sounds.Clear();
			if (_root != null)
			{
				Object.Destroy(_root.gameObject);
			}
		}
	}
}
