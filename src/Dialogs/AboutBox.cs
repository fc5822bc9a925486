using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Agilent.Ccl.Application.Gui.ViewModels;

namespace Agilent.Ccl.Application.Gui.Dialogs
{
    /// <summary>
    /// Opens the About box: set the values to show, then call <see cref="ShowDialog"/>. The optional
    /// rows (subtitle, licence, options and additional info) appear only when their values are given.
    /// </summary>
    public class AboutBox
    {
        public string ProductName { get; set; }

        public string Subtitle { get; set; }

        public string Copyright { get; set; }

        public string Version { get; set; }

        public string License { get; set; }

        public string OptionsLabel { get; set; }

        /// <summary>
        /// The items of the options list.
        /// </summary>
        public IEnumerable Options { get; set; }

        /// <summary>
        /// How many lines the options list shows at most; zero means no limit.
        /// </summary>
        public int OptionsMaxLines { get; set; }

        public string AdditionalInfo { get; set; }

        /// <summary>
        /// The command links, each shown by its display name and tool tip.
        /// </summary>
        public IEnumerable<CommandViewModel> Commands { get; set; }

        /// <summary>
        /// The application's icon, shown beside its name.
        /// </summary>
        public ImageSource Icon { get; set; }

        /// <summary>
        /// The inner colour of the background gradient; the window's own default when not set.
        /// </summary>
        public Color? BackgroundInnerGradientColor { get; set; }

        /// <summary>
        /// The outer colour of the background gradient; the window's own default when not set.
        /// </summary>
        public Color? BackgroundOuterGradientColor { get; set; }

        /// <summary>
        /// Shows the About box modally over the owner and returns when it is closed.
        /// </summary>
        public bool? ShowDialog(Window owner)
        {
            var window = new AboutBoxWindow { Owner = owner, Icon = Icon, OptionsMaxLines = OptionsMaxLines };
            if (BackgroundInnerGradientColor.HasValue)
                window.BackgroundInnerGradientColor = BackgroundInnerGradientColor.Value;
            if (BackgroundOuterGradientColor.HasValue)
                window.BackgroundOuterGradientColor = BackgroundOuterGradientColor.Value;

            window._nameTextBlock.Text = ProductName;
            window._copyrightTextBlock.Text = Copyright;
            window._versionTextBlock.Text = Version;
            ShowOptionalText(window._subtitleTextBlock, Subtitle);
            ShowOptionalText(window._licenseTextBlock, License);
            ShowOptionalText(window._additionalInfoTextBlock, AdditionalInfo);

            window._optionsLabel.Content = OptionsLabel;
            window._optionsListBox.ItemsSource = Options;
            if (Options != null)
                window._optionsStackPanel.Visibility = Visibility.Visible;

            window._commandsItemsControl.ItemsSource = Commands;
            return window.ShowDialog();
        }

        private static void ShowOptionalText(TextBlock textBlock, string text)
        {
            if (string.IsNullOrEmpty(text))
                return;

            textBlock.Text = text;
            textBlock.Visibility = Visibility.Visible;
        }
    }
}
