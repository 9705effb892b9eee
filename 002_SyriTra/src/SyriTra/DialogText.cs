/*
 * Types a message into the Text on the same object one character at a time, then holds it on
 * screen for a set time. Speak arms the state, and Update moves it from Speaking to Duration to
 * Finished. FinishSpeak ends typing at once, shows the whole line and fires the speak handler. The
 * finish handler fires when the hold time runs out. Stop only freezes the state, while Hide also
 * drops both handlers, empties the text and deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace SyriTra {
	public class DialogText : UnityEngine.MonoBehaviour {
		Text _txt;
		string _msg;

		int _msgIndex;
		float _speed;
		float _duration;
		Action _speakHandler;
		Action _finishHandler;

		float _time;
		int _state = State.None;
		void Awake() {
			_txt = GetComponent<Text>();
			_state = State.None;
		}
		public bool Finished { get { return _state == State.Finished; } }
		public void Stop() {
			_state = State.None;
		}
		public void Hide() {
			_state = State.None;
			_finishHandler = null;
			_speakHandler = null;
			if (gameObject.activeSelf) {
				gameObject.SetActive(false);
			}
			if (_txt) {
				_txt.text = string.Empty;
			}
		}
		/// <summary>
		/// Nothing changes, the old handlers included, when there is no Text or the message is
		/// empty.
		/// </summary>
		public void Speak(string msg, float speed, float duration, Action speakHandler, Action finishHandler) {
			if (_txt == null || string.IsNullOrEmpty(msg)) {
				return;
			}
			if (!gameObject.activeSelf) {
				gameObject.SetActive(true);
			}
			_speed = speed;
			_duration = duration;
			_speakHandler = speakHandler;
			_finishHandler = finishHandler;
			_msg = msg;
			_msgIndex = 0;
			// The line types out from empty, also when an earlier one is still shown.
			_txt.text = string.Empty;
			// Starting at one full interval delays the first character by _speed seconds.
			_time = _speed;
			_state = State.Speaking;
		}
		public void FinishSpeak() {
			if (string.IsNullOrEmpty(_msg)) {
				_txt.text = string.Empty;
			}
			else {
				_txt.text = _msg;
			}
			_state = State.Duration;
			_time = _duration;
			_msg = null;
			if (_speakHandler != null) {
				// The handler is cleared before it runs, so a handler that calls Speak again keeps
				// its new handler.
				Action tmp = _speakHandler;
				_speakHandler = null;
				tmp();
			}
		}
		void Update() {
			switch (_state) {
				case State.Speaking:
					_time -= Time.deltaTime;
					// Several characters can appear in one frame. With _speed 0.05 and a 0.12 s
					// frame, _time goes 0.05, -0.07, -0.02, 0.03, adding two characters.
					while (_time < 0f) {
						_time += _speed;
						_txt.text += _msg[_msgIndex];
						_msgIndex += 1;
						if (_msgIndex >= _msg.Length) {
							FinishSpeak();
						}
					}
					break;
				case State.Duration:
					_time -= Time.deltaTime;
					if (_time <= 0f) {
						_state = State.Finished;
						if (_finishHandler != null) {
							Action tmp = _finishHandler;
							_finishHandler = null;
							tmp();
						}
					}
					break;
			}
		}

		/// <summary>
		/// The typing states.
		/// </summary>
		static class State {
			public const int None = 0;
			public const int Speaking = 1;
			public const int Duration = 2;
			public const int Finished = 3;
		}
	}
}
