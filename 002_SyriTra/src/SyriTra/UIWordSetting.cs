/*
 * Settings panel with a pair of toggle buttons each for sound effects and music. Each pair shows
 * one button at a time; clicking it swaps to the other and sets the volume to 0 or 1. OnOpenForm
 * sets which button of each pair is visible from the audio manager's current volumes, so the panel
 * reflects changes made elsewhere.
 */
using Framework;
using GF;
using GF.Core;
using GF.UI;
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIWordSetting : UIFormBase
    {
        private  Button _closeUIButton;
        private  Button _closeSoundButton;
        private  Button _openSoundButton;
        private  Button _closeMusicButton;
        private  Button _openMusicButton;
        
        protected override void OnInitFormData(object userData)
        {
            var manifest = GetComponent<Manifest>();
            _closeSoundButton = manifest.GetItem<Button>("CloseSoundButton");
            _openSoundButton = manifest.GetItem<Button>("OpenSoundButton");
            _closeUIButton = manifest.GetItem<Button>("CloseUIButton");
            _closeMusicButton = manifest.GetItem<Button>("CloseMusicButton");
            _openMusicButton = manifest.GetItem<Button>("OpenMusicButton");
            _closeUIButton.onClick.AddListener(()=>
            {
                Close();
            });

            // The Close button is the one shown while sound is on; pressing it mutes sound and
            // shows the Open button instead.
            _closeSoundButton.onClick.AddListener(() =>
            {
                _closeSoundButton.gameObject.SetActive(false);
                _openSoundButton.gameObject.SetActive(true);
                GameEntry.AudioMgr.SetSoundVolume(0);
            });
            
            _openSoundButton.onClick.AddListener(() =>
            {
                _closeSoundButton.gameObject.SetActive(true);
                _openSoundButton.gameObject.SetActive(false);
                // Only the endpoints 0 and 1 are set, so an in-between volume set elsewhere
                // becomes 1 once sound is switched back on here.
                GameEntry.AudioMgr.SetSoundVolume(1);
            });
            
            _closeMusicButton.onClick.AddListener(() =>
            {
                _closeMusicButton.gameObject.SetActive(false);
                _openMusicButton.gameObject.SetActive(true);
                GameEntry.AudioMgr.SetBackGroundVolume(0);
            });
            
            _openMusicButton.onClick.AddListener(() =>
            {
                _closeMusicButton.gameObject.SetActive(true);
                _openMusicButton.gameObject.SetActive(false);
                GameEntry.AudioMgr.SetBackGroundVolume(1);
            });
        }
        

        protected override void OnOpenForm(object userData)
        {
            // A volume at or below 0 counts as off; any positive value, such as 0.3, shows the
            // close button just as 1 does.
            if (GameEntry.AudioMgr.BackgroundVolume<=0)
            {
                _closeMusicButton.gameObject.SetActive(false);
                _openMusicButton.gameObject.SetActive(true);
            }
            else
            {
                _closeMusicButton.gameObject.SetActive(true);
                _openMusicButton.gameObject.SetActive(false);
            }

            if (GameEntry.AudioMgr.SoundEffectVolume<=0)
            {
                _closeSoundButton.gameObject.SetActive(false);
                _openSoundButton.gameObject.SetActive(true);
            }
            else
            {
                _closeSoundButton.gameObject.SetActive(true);
                _openSoundButton.gameObject.SetActive(false);
            }
        }
        
        protected override void OnCloseForm()
        {
        }
    }
    
}
