/*
 * Implements the code-behind of an about dialog whose layout comes from XAML. The constructor
 * hides the optional sections, and once the native window exists a message hook and style changes
 * make it behave like a fixed dialog with no minimize, maximize or help buttons and no icons. The
 * options list is sized in two phases: when its item containers are first generated, a handler
 * records one item's height and the border padding, and every later measure pass turns those
 * numbers and OptionsMaxLines into height caps. Pressing Space on a hyperlink runs its command,
 * and in DEBUG builds a Ctrl+right-click on the application image toggles labelled grid lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Input;
using Agilent.Ccl.Application.Internal;
using Agilent.Ccl.Wsl.UI.Extensions;

namespace Agilent.Ccl.Application.Gui.Dialogs
{
    /// <summary>
    /// Displays useful version information about the current application.
    /// </summary>
    /// <remarks>
    /// The colors used for the gradient brushes may be customized by assigning new values to the exposed <see cref="BackgroundInnerGradientColor"/>
    /// and <see cref="BackgroundOuterGradientColor"/> dependency properties.
    /// </remarks>
    internal partial class AboutBoxWindow : System.Windows.Window
    {
        #region "Native constants" region

        /// <summary>
        /// Win32 message, command, key, window-style and icon constants used by the hook and by
        /// UpdateWindowStyle; their values follow the Windows SDK headers.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_KEYMENU = 0xF100;
        private const int WM_KEYDOWN = 0x0100;
        private const int VK_F1 = 0x70;
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;
        private const int WS_MAXIMIZEBOX = 0x00010000;
        private const int WS_MINIMIZEBOX = 0x00020000;
        private const int WS_EX_DLGMODALFRAME = 0x00000001;
        private const int WS_EX_CONTEXTHELP = 0x00000400;
        private const uint WM_SETICON = 0x0080;

        #endregion

        #region "Constructors and finalizers" region


        public AboutBoxWindow()
        {
            // Must run first, because the named elements used below are created by the XAML loader
            // and are null before this call.
            InitializeComponent();

            // Initially collapse all the items that can be optionally enabled.
            _subtitleTextBlock.Visibility = Visibility.Collapsed;
            _licenseTextBlock.Visibility = Visibility.Collapsed;
            _optionsStackPanel.Visibility = Visibility.Collapsed;
            _additionalInfoTextBlock.Visibility = Visibility.Collapsed;

            // Item heights are known only once containers exist, so the handler waits for
            // generation to finish and removes itself after the first completed pass.
            this._optionsListBox.ItemContainerGenerator.StatusChanged += this.ItemContainerGenerator_StatusChanged;
        }


        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
#pragma warning disable 1591
        static AboutBoxWindow()
#pragma warning restore 1591
        {
            // Both colors are dependency properties so styles and bindings can set them, and
            // AffectsRender makes any change trigger a new render of the window.
            BackgroundInnerGradientProperty = DependencyProperty.Register(
                "BackgroundInnerGradientColor",
                typeof(Color),
                typeof(AboutBoxWindow),
                new FrameworkPropertyMetadata(Color.FromArgb(0xFF, 0xF2, 0xF9, 0xFD), FrameworkPropertyMetadataOptions.AffectsRender)
                );

            BackgroundOuterGradientProperty = DependencyProperty.Register(
                "BackgroundOuterGradientColor",
                typeof(Color),
                typeof(AboutBoxWindow),
                new FrameworkPropertyMetadata(Color.FromArgb(0xFF, 0x80, 0xC2, 0xEA), FrameworkPropertyMetadataOptions.AffectsRender)
                );

            // Points the default style key at this type, so a theme style keyed by AboutBoxWindow
            // replaces the inherited Window style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AboutBoxWindow), new FrameworkPropertyMetadata(typeof(AboutBoxWindow)));
        }

        #endregion


        #region "Overrides Of Window" region

        #region "Methods" region

        /// <summary>
        /// Raises the System.Windows.Window.SourceInitialized event.
        /// </summary>
        /// <param name="e">
        /// A System.Windows.EventArgs that contains the event data.
        /// </param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "AcclWindowBase", Justification = "This is just debug text.")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "hwndSource")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "OnSourceInitialized")]
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The HwndSource exists only from this point on, which is why the hook and the native
            // style changes are applied here rather than in the constructor.
            HwndSource = (HwndSource)PresentationSource.FromVisual(this);

            // A null source is reported through Trace.Fail, and the window then keeps its default
            // native style and gets no hook.
            if (HwndSource == null)
                Trace.Fail("AcclWindowBase.OnSourceInitialized - _hwndSource is null");
            else
            {
                //// Add a hook to the WndProc (Windows message loop). 
                HwndSource.AddHook(new HwndSourceHook(WndProcHook));

                // Runs before the base call so that handlers of the SourceInitialized event
                // already see the changed style.
                UpdateWindowStyle(HwndSource.Handle);
            }

            base.OnSourceInitialized(e);
        }

        #endregion

        #endregion

        #region "Methods" region
        
        /// <summary>
        /// Setting handled to true stops WPF from passing the message on, so Alt or Alt+Space no
        /// longer opens the system menu and F1 gets no default handling. Every other message passes
        /// through untouched, and zero is the result returned for the swallowed ones.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "4#")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        protected virtual IntPtr WndProcHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // disable keyboard access to the system menu (ie. ALT, ALT + SPACE)
            if (msg == WM_SYSCOMMAND && (int)wParam == SC_KEYMENU)
                handled = true;

            // disable the F1 key
            if (msg == WM_KEYDOWN && (int)wParam == VK_F1)
                handled = true;

            return IntPtr.Zero;
        }

        /// <summary>
        /// Each flag change is a read-modify-write of the current style word, so all other bits are
        /// kept; for example, clearing WS_MAXIMIZEBOX turns off only bit 0x00010000.
        /// </summary>
        private void UpdateWindowStyle(IntPtr hwnd)
        {
            // disable minimize and maximize boxes
            int exstyle = NativeMethods.GetWindowLong(hwnd, GWL_STYLE);
            int result;
            exstyle &= ~WS_MAXIMIZEBOX;
            exstyle &= ~WS_MINIMIZEBOX;
            result = NativeMethods.SetWindowLong(hwnd, GWL_STYLE, exstyle);
            // SetWindowLong returns the previous value, so a zero result is only written to the
            // trace and the method carries on.
            if (result == 0)
                Trace.WriteLine("DialogWindowBase.UpdateWindowStyle SetWindowLong returned " + result);

            // use a dialog frame without the context help button
            exstyle = NativeMethods.GetWindowLong(hwnd, GWL_EXSTYLE);
            // Adding the modal frame and clearing the help flag gives a dialog border without the
            // question-mark button in the caption.
            exstyle |= WS_EX_DLGMODALFRAME;
            exstyle &= ~WS_EX_CONTEXTHELP;
            result = NativeMethods.SetWindowLong(hwnd, GWL_EXSTYLE, exstyle);
            if (result == 0)
                Trace.WriteLine("DialogWindowBase.UpdateWindowStyle SetWindowLong returned " + result);

            // remove the big and small window icons
            NativeMethods.SendMessage(hwnd, WM_SETICON, new System.IntPtr(1), System.IntPtr.Zero);
            // A WM_SETICON with wParam 1 clears the big icon and one with wParam 0 clears the
            // small icon, each by passing a zero icon handle.
            NativeMethods.SendMessage(hwnd, WM_SETICON, new System.IntPtr(0), System.IntPtr.Zero);
        }
        #endregion

        #region "Inherited Attached Properties" region

#pragma warning disable 1591
        /// <summary>
        /// Null until OnSourceInitialized has run, and it stays null if the window has no
        /// HwndSource.
        /// </summary>
        protected HwndSource HwndSource { get; private set; }
#pragma warning restore 1591

        #endregion

        #region Dependency Properties

#pragma warning disable 1591
        /// <summary>
        /// Assigned once in the static constructor, together with the outer color property.
        /// </summary>
        public static readonly DependencyProperty BackgroundInnerGradientProperty;
#pragma warning restore 1591

        /// <summary>
        /// Color Property for the windows main background color (inner color).
        /// </summary>
        public Color BackgroundInnerGradientColor
        {
            get
            {
                return (Color)GetValue(BackgroundInnerGradientProperty);
            }
            set
            {
                SetValue(BackgroundInnerGradientProperty, value);
            }

        }

#pragma warning disable 1591
        public static readonly DependencyProperty BackgroundOuterGradientProperty;
#pragma warning restore 1591

        /// <summary>
        /// Color Property for the windows main background color (outer color).
        /// </summary>
        public Color BackgroundOuterGradientColor
        {
            get
            {
                return (Color)GetValue(BackgroundOuterGradientProperty);
            }
            set
            {
                SetValue(BackgroundOuterGradientProperty, value);
            }
        }
        #endregion
        
        #region "Options List Box" region

        /// <summary>
        /// Height of one list item, recorded once when the containers are first generated; it is
        /// zero until then, which leaves the list uncapped.
        /// </summary>
        internal double OptionsListBoxItemHeight { get; private set; }
        /// <summary>
        /// Sum of the top and bottom border thickness of the list and of its template's outer
        /// border, which is added on top of the item area.
        /// </summary>
        internal double OptionsListBoxPadHeight { get; private set; }
        /// <summary>
        /// Number of rows shown before the list scrolls; zero or a negative value means no cap.
        /// </summary>
        internal int OptionsMaxLines { get; set; }

        /// <summary>
        /// Re-applies the caps on every measure of the window, so values recorded by the generator
        /// handler take effect on the next layout pass.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            this.SetOptionsListBoxMaxHeight();
            return base.MeasureOverride(availableSize);
        }


        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            // Other statuses, such as generation still in progress, are ignored, so the
            // measurements are taken only once containers exist.
            if (_optionsListBox.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                //
                // Calculate the amount that should be padded for the listbox.
                //
                OptionsListBoxPadHeight = _optionsListBox.BorderThickness.Top + _optionsListBox.BorderThickness.Bottom;
                // The list's first visual child is checked for a Border, whose thickness also
                // counts as padding; a child of any other type adds nothing.
                if (VisualTreeHelper.GetChild(_optionsListBox, 0) is Border listBoxFrame)
                {
                    OptionsListBoxPadHeight += listBoxFrame.BorderThickness.Top + listBoxFrame.BorderThickness.Bottom;
                }

                //
                // Calculate the item height.
                //
                foreach (var item in _optionsListBox.Items)
                {
                    // Items with no realized container are passed over, and the first realized
                    // item supplies the height used for every row.
                    if (!(_optionsListBox.ItemContainerGenerator.ContainerFromItem(item) is ListBoxItem listBoxItem))
                        continue;

                    OptionsListBoxItemHeight = listBoxItem.DesiredSize.Height;
                    break;
                }


                //
                // Remove the event handler.
                //
                _optionsListBox.ItemContainerGenerator.StatusChanged -= this.ItemContainerGenerator_StatusChanged;
            }
        }

        private void SetOptionsListBoxMaxHeight()
        {

            // Worked example: with OptionsMaxLines 5, item height 20 and padding 2, the list's
            // MaxHeight is 102 and its inner panel's is 100. A zero line count or item height
            // gives an infinite cap, that is, no limit, whatever the padding.
            double childMaxHeight = this.OptionsMaxLines * OptionsListBoxItemHeight;
            double maxHeight = childMaxHeight + OptionsListBoxPadHeight;
            // The list itself gets the item area plus padding, while the inner panel and grid
            // below get only the item area.
            _optionsListBox.MaxHeight = childMaxHeight > 0 ? maxHeight : double.PositiveInfinity;
            // The inner panel and grid are capped too when they are found, so they cannot grow
            // past the item area inside the capped list.
            if (_optionsListBox.FindDescendant<VirtualizingStackPanel>() is VirtualizingStackPanel vsp)
                vsp.MaxHeight = childMaxHeight > 0 ? childMaxHeight : double.PositiveInfinity;

            if (_optionsListBox.FindDescendant<Grid>() is Grid listBoxInnerGrid)
                listBoxInnerGrid.MaxHeight = childMaxHeight > 0 ? childMaxHeight : double.PositiveInfinity;
        }
        #endregion

        #region "_closeButton" region

        private void _closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Runs the hyperlink's command on a plain Space key release, giving keyboard users the
        /// same action as a click; Shift+Space or Ctrl+Space are left alone.
        /// </summary>
        private void Hyperlink_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Space)
                return;

            if (e.KeyboardDevice.Modifiers != ModifierKeys.None)
                return;

            // A source of any other type is only traced, and the key event stays unhandled.
            if (!(e.Source is Hyperlink hyperlink))
            {
                Trace.WriteLine("Expected type HyperLink, got " + e.Source.GetType().FullName);
                return;
            }

            // The event is marked handled before the command runs, so the key release goes no
            // further; the command receives a null parameter.
            e.Handled = true;
            hyperlink.Command.Execute(null);
        }



        #endregion
        #region "Debug" region

        /// <summary>
        /// This call is removed in builds without DEBUG, because the target method is marked
        /// Conditional.
        /// </summary>
        private void _applicationImage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            DisplayDebugGridLines(e);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [Conditional(conditionString: "DEBUG")]
        private void DisplayDebugGridLines(MouseButtonEventArgs e)
        {
            // Needs a right-button release while the left Ctrl key is held, and the same gesture
            // toggles the lines on and off.
            if ((e.ChangedButton == MouseButton.Right) && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                _mainGrid.ShowGridLines = !_mainGrid.ShowGridLines;
                for (int rowNumber = 0; rowNumber < _mainGrid.RowDefinitions.Count; rowNumber++)
                {
                    if (_mainGrid.ShowGridLines)
                    {
                        // Only the first element in column 0 of the row is checked, and a label is
                        // added only when that element is not collapsed, so hidden optional rows
                        // get no label.
                        IList<UIElement> rowVisibleElements = _mainGrid.GetElements<UIElement>(rowNumber, 0);

                        if (rowVisibleElements.Count > 0 && rowVisibleElements[0].Visibility != Visibility.Collapsed)
                        {
                            TextBlock textBlockForDebugRow = new TextBlock
                            {
                                Text = "Row:" + rowNumber,
                                FontSize = 8,
                                HorizontalAlignment = HorizontalAlignment.Stretch,
                                VerticalAlignment = VerticalAlignment.Stretch,
                                TextAlignment = TextAlignment.Right
                            };
                            _mainGrid.Children.Add(textBlockForDebugRow);
                            Grid.SetRow(textBlockForDebugRow, rowNumber);
                            // The label spans three columns and sits at z-index 99, so it stays
                            // above the row content.
                            Grid.SetColumnSpan(textBlockForDebugRow, 3);
                            Panel.SetZIndex(textBlockForDebugRow, 99);
                            _debugGridInfoTextBlocks.Add(textBlockForDebugRow);
                        }
                    }
                    else
                    {
                        // When hiding, every stored label is removed on the first row pass and the
                        // list is cleared, so the remaining passes find nothing to remove.
                        _debugGridInfoTextBlocks.ForEach(
                            item =>
                                _mainGrid.Children.Remove(item)
                        );
                        _debugGridInfoTextBlocks.Clear();
                    }
                }
                // Keeps the image above the labels so it can still receive the clicks that toggle
                // the lines off again.
                Panel.SetZIndex(_applicationImage, int.MaxValue);
            }
        }
        #endregion

        /// <summary>
        /// Holds the debug labels added to the grid, so they can be found and removed when the
        /// lines are hidden.
        /// </summary>
        private List<UIElement> _debugGridInfoTextBlocks = new List<UIElement>();
    }
}
