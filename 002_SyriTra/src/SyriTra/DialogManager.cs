using System.Collections.Generic;
using GF.Core.Event;
using UnityEngine;

namespace SyriTra
{
	/// <summary>
	/// Shows the dialog lines that ShowDialog asks for (WordDialogue rows) in popups under the UI root, each
	/// typing its line out, and hides the popup of a tag on HideDialog.
	/// </summary>
	public class DialogManager
	{
		const float CharInterval = 0.05f;
		const float HoldTime = 2f;

		RectTransform _root;
		GameObject _popupPrefab;
		readonly Dictionary<int, GameObject> _popups = new Dictionary<int, GameObject>();

		public void Setup(Camera gameCamera, Canvas uiCanvas, RectTransform uiRoot, GameObject popupPrefab)
		{
			_root = uiRoot;
			_popupPrefab = popupPrefab;
			GameEntry.Event.AddListenner(GameConstant.EventID.ShowDialog, OnShowDialog);
			GameEntry.Event.AddListenner(GameConstant.EventID.HideDialog, OnHideDialog);
		}

		void OnShowDialog(int eventID, bool isImmediately, IUserData userData)
		{
			var e = (ShowDialogEvent)userData;
			HidePopup(e.TagId);
			var dialogue = GameEntry.DataTable.WordDialogueDB.GetEntity(e.Ids[0]);
			if (dialogue == null)
			{
				return;
			}
			var popup = Object.Instantiate(_popupPrefab, _root);
			_popups[e.TagId] = popup;
			popup.GetComponentInChildren<DialogText>(true).Speak(dialogue.Content, CharInterval, HoldTime, null, null);
		}

		void OnHideDialog(int eventID, bool isImmediately, IUserData userData)
		{
			HidePopup(((CommonEvent)userData).IntValue);
		}

		void HidePopup(int tag)
		{
			if (_popups.TryGetValue(tag, out var popup))
			{
				_popups.Remove(tag);
				Object.Destroy(popup);
			}
		}
	}
}
