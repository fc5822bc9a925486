using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Agilent.Ccl.Application.Gui.ViewModels
{
    /// <summary>
    /// A view model that adapts a command with a display name and an optional tool tip.
    /// </summary>
    public class CommandViewModel : ViewModelBase
    {
        #region "Constructor" region
        /// <summary>
        /// Passing a null tool tip leaves ToolTipText null.
        /// </summary>
        public CommandViewModel(string displayName, ICommand command) : this(displayName, null /* toolTip */, command)
        {
            ValidateConstructorArguments(displayName, command);
        }

        public CommandViewModel(string displayName, string toolTip, ICommand command)
        {
            ValidateConstructorArguments(displayName, command);

            base.DisplayName = displayName;
            // Empty is stored as null here, as in the setter, so a bound ToolTip gets no value
            // rather than an empty string.
            ToolTipText = string.IsNullOrEmpty(toolTip) ? null : toolTip;
            Command = command;
        }
        private static void ValidateConstructorArguments(string displayName, ICommand command)
        {
            if (displayName == null) throw new ArgumentNullException("displayName");
            if (command == null) throw new ArgumentNullException("command");
        }
        #endregion

        #region "Model" region
        /// <summary>
        /// The adapted command.
        /// </summary>
        public ICommand Command
        {
            get;
            private set;
        }
        #endregion

        #region "ToolTipText and Icon source" region
        private string _toolTipText;

        /// <summary>
        /// <para>
        /// The tool tip text for the command.
        /// </para>
        /// </summary>
        /// <remarks>
        /// If the user does not want to have a toolTipText (e.g. the user is <u>not</u> using this view model to bind
        /// to a <see cref="System.Windows.Controls.ContentControl"/>), then this value is allowed to be <see langword="null"/>.
        /// </remarks>
        public string ToolTipText
        {
            get
            {
                return this._toolTipText;
            }

            set
            {
                // The raw value is compared before the empty-to-null mapping is applied.
                if (value != this._toolTipText)
                {
                    // Don't ever set an empty value, but just leave it null.
                    //
                    this._toolTipText = string.IsNullOrEmpty(value) ? null : value;
                    OnPropertyChanged("ToolTipText");
                }
            }
        }
        #endregion
    }
}
