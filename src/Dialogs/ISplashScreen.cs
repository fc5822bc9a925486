namespace Agilent.Ccl.Application.Gui.Dialogs
{
    using System;
    using System.Windows.Media;
    using System.Windows;

    /// <summary>
    /// Interface to the splash screen.
    /// </summary>
    public interface ISplashScreen : IDisposable
    {
        /// <summary>
        /// Gets or sets the Agilent title font color.
        /// </summary>
        /// <value>
        /// The Agilent title font color.
        /// </value>
        Brush AgilentTitleFontColor { get; set; }

        /// <summary>
        /// Gets or sets the Agilent title visibility.
        /// </summary>
        /// <value>
        /// The Agilent title visibility.
        /// </value>
        Visibility AgilentTitleVisibility { get; set; }

        /// <summary>
        /// Gets or sets the name of the product product.
        /// </summary>
        /// <value>
        /// The name of the product product.
        /// </value>
        string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the product name font color.
        /// </summary>
        /// <value>
        /// The product name font color.
        /// </value>
        Brush ProductNameFontColor { get; set; }

        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>
        /// The product id.
        /// </value>
        string ProductId { get; set; }

        /// <summary>
        /// Gets or sets the product id font color.
        /// </summary>
        /// <value>
        /// The product id font color.
        /// </value>
        Brush ProductIdFontColor { get; set; }

        /// <summary>
        /// Gets or sets the additional product info.
        /// </summary>
        /// <value>
        /// The additional product info.
        /// </value>
        string AdditionalProductInfo { get; set; }

        /// <summary>
        /// Gets or sets the additional product info font color.
        /// </summary>
        /// <value>
        /// The additional product info font color.
        /// </value>
        Brush AdditionalProductInfoFontColor { get; set; }

        
        /// <summary>
        /// Gets or sets the product URL.
        /// </summary>
        /// <value>
        /// The product URL.
        /// </value>
        Uri ProductUrl { get; set; }

        /// <summary>
        /// Gets or sets the product URL font color.
        /// </summary>
        /// <value>
        /// The product URL font color.
        /// </value>
        Brush ProductUrlFontColor { get; set; }

        /// <summary>
        /// Gets or sets the product URL hover color.
        /// </summary>
        /// <value>
        /// The product URL hover color.
        /// </value>
        Brush ProductUrlHoverFontColor { get; set; }

        /// <summary>
        /// Closes the splash screen.
        /// </summary>
        /// <param name="fadeout">if set to <c>true</c> [fadeout].</param>
        void CloseSplashScreen(bool fadeout);

        /// <summary>
        /// Shows the splash screen.
        /// </summary>
        void ShowSplashScreen();

        /// <summary>
        /// Gets or sets the progress bar percentage.
        /// </summary>
        /// <value>
        /// The progress bar percentage.
        /// </value>
        double ProgressBarPercentage { get; set; }

        /// <summary>
        /// Occurs when cancel requested.
        /// </summary>
        event EventHandler CancelRequested;

        /// <summary>
        /// Sets the status message.
        /// </summary>
        /// <param name="message">The message.</param>
        void SetStatusMessage(string message);
        
        /// <summary>
        /// Appends the status message.
        /// </summary>
        /// <param name="message">The message.</param>
        void AppendStatusMessage(string message);
        
        string CopyrightDate { get; set; }

    }
}
