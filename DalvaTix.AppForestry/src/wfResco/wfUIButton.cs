/*
 * A button that can play a tap sound and disable itself while its click handler runs, then enable
 * itself again. Both behaviours are on by default and can be switched off per button.
 */
using System;

namespace DalvaTix.AppForestry.wfResco
{
    using DalvaTix.AppForestry.Systems;

    using Resco.UIElements;
    using DalvaTix.AppForestry.Helpers;

    class wfUIButton : UIButton
    {
        bool _wfDisableOnClick = true;
        bool _wfPlayTapOnClick = true;

        public bool wfDisableOnClick { get { return _wfDisableOnClick; } set { _wfDisableOnClick = value; } }
        public bool wfPlayTapOnClick { get { return _wfPlayTapOnClick; } set { _wfPlayTapOnClick = value; } }

        protected static Action<wfUIButton> ActionSetEnabledFalse = (ui => ui.Enabled = false);
        protected static Action<wfUIButton> ActionSetEnabledTrue = (ui => ui.Enabled = true);
        
        protected override void OnClick(UIMouseEventArgs e)
        {
            // Play tap
            if (wfPlayTapOnClick)
                wfDeviceManager.PlaySoundTap();
            // Disable
            if (wfDisableOnClick) this.UIInvokeIfRequired(ActionSetEnabledFalse);
            // Invoke
            base.OnClick(e);
            // Enable
            if (wfDisableOnClick) this.UIInvokeIfRequired(ActionSetEnabledTrue);
        }
    }
}
