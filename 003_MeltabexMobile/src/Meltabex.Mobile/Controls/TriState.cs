/*
 * Provides two segmented button selectors whose current choice is exposed as a bindable int:
 * TriState offers Pass, Caution and Fail, and TwoState offers NFC and BARCODE. Each button carries
 * its state number as CommandParameter, and tapping it writes that number to SelectedState. The
 * change callback then recolours the buttons and raises SelectedStateChanged. ApplyState finds
 * buttons by that parameter rather than by position, so the buttons' order in the layout does not
 * have to match their numbers.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace Meltabex.Mobile.Controls
{
    public class TriState : ContentView
    {
        /// <summary>
        /// The binding is two-way, so a tap on a button flows back to the bound source. The default
        /// of 0 matches no button and is replaced by the constructor.
        /// </summary>
        public static readonly BindableProperty SelectedStateProperty =
            BindableProperty.Create(nameof(SelectedState), typeof(int),
                                    typeof(TriState), 0, BindingMode.TwoWay, propertyChanged: OnSelectedStateChanged);

        /// <summary>
        /// Background of an unselected button, captured from the first created button, which is
        /// Transparent.
        /// </summary>
        private Color defaultColor;

        /// <summary>
        /// Gray text for unselected buttons, also used as the border colour when requested.
        /// </summary>
        private readonly Color tintColor = Color.Gray;

        public TriState()
        {
            this.InitializeComponents();

            // A freshly created control still holds the default 0, so the else branch normally
            // runs. Setting 1 is a real change (0 to 1), so the change callback paints Pass as
            // selected and raises the event, before any handler can be attached.
            if (SelectedState >= 1 && SelectedState <= 3)
            {
                this.ApplyState(this.SelectedState);
            }
            else
            {
                SelectedState = 1;
            }
        }

        public event EventHandler<int> SelectedStateChanged;

        private void InitializeComponents()
        {
            // Caution sits between Pass and Fail on screen but carries 3, while Fail carries 2;
            // the numbers, not the layout order, are the stored states.
            var passButton = this.CreateButton("Pass", 1);
            var cautionButton = this.CreateButton("Caution", 3);
            var failButton = this.CreateButton("Fail", 2);

            this.defaultColor = passButton.BackgroundColor;

            var buttonsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(1),
                Spacing = 1
            };

            buttonsLayout.Children.Add(passButton);
            buttonsLayout.Children.Add(cautionButton);
            buttonsLayout.Children.Add(failButton);

            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.VerticalOptions = LayoutOptions.Start;
            this.Padding = new Thickness(0,0);
            this.Content = buttonsLayout;
        }

        public int SelectedState
        {
            get { return (int)this.GetValue(SelectedStateProperty); }
            set { this.SetValue(SelectedStateProperty, value); }
        }

        private Button CreateButton(string text, int value)
        {
            var button = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0,
                BorderWidth = 0,
                Text = text,
                TextColor = this.tintColor,
                BackgroundColor = Color.Transparent,
                Command = new Command(ExecuteButtonCommand),
                CommandParameter = value
            };
            return button;
        }

        private static void OnSelectedStateChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var triStateView = (TriState)bindable;

            // The callback receives boxed ints; the new value is unboxed to pick the highlighted
            // button and is passed on to subscribers.
            if (oldvalue != newvalue)
            {
                triStateView.ApplyState((int)newvalue);
                triStateView.SelectedStateChanged?.Invoke(triStateView, (int)newvalue);
            }
        }

        private void ExecuteButtonCommand(object o)
        {
            // The CommandParameter set in CreateButton is a boxed int, so the cast recovers the
            // state number of the tapped button.
            this.SelectedState = (int)o;
        }

        private void ApplyState(int state)
        {
            // Exactly one button is highlighted and the other two are reset. A state outside 1 to
            // 3 matches no case and leaves the colours unchanged.
            switch (state)
            {
                case 1:
                    ApplyState(1, true, false);
                    ApplyState(2, false, false);
                    ApplyState(3, false, false);
                    break;
                case 2:
                    ApplyState(1, false, false);
                    ApplyState(2, true, false);
                    ApplyState(3, false, false);
                    break;
                case 3:
                    ApplyState(1, false, false);
                    ApplyState(2, false, false);
                    ApplyState(3, true, false);
                    break;
            }
        }

        private void ApplyState(int state, bool isSelected, bool setBorderColor = false)
        {
            // Looks up the button whose CommandParameter equals the state. First throws if none
            // matches, which cannot happen for the numbers 1 to 3 passed by the switch above.
            var button = ((StackLayout)this.Content).Children.Cast<Button>().First(b => (int)b.CommandParameter == state);

            if (isSelected)
            {
                // Pass (1) turns green, Fail (2) red and Caution (3) amber, and every selected
                // button gets white text.
                if (state==1)
                {
                    button.BackgroundColor = Color.Green;
                }
                else if (state == 2)
                {
                    button.BackgroundColor = Color.Red;
                }
                else if (state == 3)
                {
                    button.BackgroundColor = Color.FromHex("ffbf00");
                }
                
                button.TextColor = Color.White;
            }
            else
            {
                // Deselection restores the transparent background and gray text set at creation.
                button.BackgroundColor = this.defaultColor;
                button.TextColor = this.tintColor;
            }

            if (setBorderColor)
            {
                button.BorderColor = this.tintColor;
            }
        }
    }

    /// <summary>
    /// Two-option variant of the same design, with a single green highlight colour for whichever
    /// button is chosen.
    /// </summary>
    public class TwoState : ContentView
    {
        public static readonly BindableProperty SelectedStateProperty =
            BindableProperty.Create(nameof(SelectedState), typeof(int),
                                    typeof(TwoState), 0, BindingMode.TwoWay, propertyChanged: OnSelectedStateChanged);

        private Color defaultColor;

        private readonly Color tintColor = Color.Gray;

        public TwoState()
        {
            this.InitializeComponents();

            // As in TriState, the default 0 fails this check, so SelectedState is set to 1 and NFC
            // starts selected through the change callback.
            if (SelectedState >= 1 && SelectedState <= 3)
            {
                this.ApplyState(this.SelectedState);
            }
            else
            {
                SelectedState = 1;
            }
        }

        public event EventHandler<int> SelectedStateChanged;

        private void InitializeComponents()
        {
            // NFC carries state 1 and BARCODE carries state 2. These numbers are what
            // SelectedState holds and what bound sources receive.
            var nfcButton = this.CreateButton("NFC", 1);
            var barcodeButton = this.CreateButton("BARCODE", 2);

            this.defaultColor = nfcButton.BackgroundColor;

            var buttonsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(1),
                Spacing = 1
            };

            buttonsLayout.Children.Add(nfcButton);
            buttonsLayout.Children.Add(barcodeButton);

            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.VerticalOptions = LayoutOptions.Start;
            this.Padding = new Thickness(0, 0);
            this.Content = buttonsLayout;
        }

        public int SelectedState
        {
            get { return (int)this.GetValue(SelectedStateProperty); }
            set { this.SetValue(SelectedStateProperty, value); }
        }

        private Button CreateButton(string text, int value)
        {
            var button = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 0,
                BorderWidth = 0,
                Text = text,
                TextColor = this.tintColor,
                BackgroundColor = Color.Transparent,
                Command = new Command(ExecuteButtonCommand),
                CommandParameter = value
            };
            return button;
        }

        private static void OnSelectedStateChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var twoStateView = (TwoState)bindable;

            if (oldvalue != newvalue)
            {
                twoStateView.ApplyState((int)newvalue);
                twoStateView.SelectedStateChanged?.Invoke(twoStateView, (int)newvalue);
            }
        }

        private void ExecuteButtonCommand(object o)
        {
            this.SelectedState = (int) o;
        }

        private void ApplyState(int state)
        {
            // Only 1 and 2 have cases, so any other value leaves both buttons as they were.
            switch (state)
            {
                case 1:
                    ApplyState(1, true, false);
                    ApplyState(2, false, false);
                    break;
                case 2:
                    ApplyState(1, false, false);
                    ApplyState(2, true, false);
                    break;
            }
        }

        private void ApplyState(int state, bool isSelected, bool setBorderColor = false)
        {
            // Same lookup by CommandParameter as in TriState.
            var button = ((StackLayout)this.Content).Children.Cast<Button>().First(b => (int)b.CommandParameter == state);

            if (isSelected)
            {
                button.BackgroundColor = Color.Green;
                button.TextColor = Color.White;
            }
            else
            {
                button.BackgroundColor = this.defaultColor;
                button.TextColor = this.tintColor;
            }

            if (setBorderColor)
            {
                button.BorderColor = this.tintColor;
            }
        }
    }
}
