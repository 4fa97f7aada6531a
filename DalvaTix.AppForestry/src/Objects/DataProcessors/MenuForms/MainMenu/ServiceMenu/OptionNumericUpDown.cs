/*
 * A service-menu option whose element is a horizontal numeric up-down control filling its whole
 * cell. Every change of the control's text is reported as an item change of this option, so
 * listeners see the option rather than the inner control as the source.
 */
using Resco.UIElements;
using System.Drawing;

namespace DalvaTix.AppForestry.Objects.DataProcessors.MenuForms.MainMenu.ServiceMenu
{
    public class OptionNumericUpDown: OptionLabel
    {
        /// <summary>
        /// Assigned only inside OnCreateElement, so it stays null until the element is created.
        /// </summary>
        UINumericUpDown _uiNumericUpDown;
        protected override UIElement OnCreateElement()
        {
            this._uiNumericUpDown = new UINumericUpDown();
            this._uiNumericUpDown.PlusButton.AdornmentType = AdornmentType.Default;
            this._uiNumericUpDown.PlusButton.AdornmentSize = 20;
            this._uiNumericUpDown.PlusButton.Size = new Size(20, 20);
            // The minus button gets a left-arrow adornment while the plus button keeps the default
            // one; only the plus button gets an explicit size.
            this._uiNumericUpDown.MinusButton.AdornmentType = AdornmentType.ArrowLeft;
            this._uiNumericUpDown.MinusButton.AdornmentSize = 20;
            this._uiNumericUpDown.UpDownAlign = UpDownAlignment.Right;
            this._uiNumericUpDown.UpDownStyle = UpDownStyle.Horizontal;
            this._uiNumericUpDown.TextAlignment = Resco.Drawing.Alignment.Center;
            // Fill in both directions with zero margin, so the control takes the full area the
            // option gives it.
            this._uiNumericUpDown.Layout = new ElementLayout(HAlignment.Fill, VAlignment.Fill, new Thickness(0,0,0,0), Size.Empty);
            
            // The control's own event arguments are ignored; each text change, including typed
            // edits, raises one item change for this option.
            this._uiNumericUpDown.TextChanged += (_, eventArgs) => this.OnItemChanged(new UIOptionActionEventArgs((OptionLabel)this));
            return this._uiNumericUpDown;
        }

    }
}
