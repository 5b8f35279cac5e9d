/*
 * Wraps the settings pop-up. Show, Hide and PopUpAppeared pass straight to the base class, and
 * OnHideSettingPopUP closes it with animation.
 */
using UnityEngine;

namespace Games.WordGame
{
    public class PopUpSetting : UIPopUpMenu
    {
        public static PopUpSetting instance;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void PopUpAppeared()
        {
            base.PopUpAppeared();
        }

        public override void Hide(bool animated)
        {
            base.Hide(animated);
        }

        public override void Show(bool animated)
        {
            base.Show(animated);
        }

        public void OnHideSettingPopUP()
        {
            Hide(true);
        }
    }
}
