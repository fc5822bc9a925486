/*
 * Checks CommandViewModel against a counting ICommand stub. It confirms that the view model's
 * Command reaches the wrapped command, that the name and tool tip are kept, and that a null name
 * or command is refused. It also confirms that an empty tool tip reads back as null, and that
 * PropertyChanged fires only when the tool tip really changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Agilent.Ccl.Application.Gui.ViewModels;
using Xunit;

namespace Agilent.Ccl.Application.Gui.Tests
{
    public class CommandViewModelTests
    {
        /// <summary>
        /// Stub whose CanExecute always allows and whose Execute only counts calls, so a test can
        /// tell whether the view model forwarded to it; CanExecuteChanged drops handlers since it
        /// never fires.
        /// </summary>
        private class CountingCommand : ICommand
        {
            public int Executed { get; private set; }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public void Execute(object parameter)
            {
                Executed++;
            }
        }

        [Fact]
        public void AdaptsACommandWithItsNameAndToolTip()
        {
            var command = new CountingCommand();
            var viewModel = new CommandViewModel("Visit the web site", "Opens the product page", command);

            // Running the adapter's command should reach the stub exactly once, which the Executed
            // count checks below.
            viewModel.Command.Execute(null);

            Assert.Equal("Visit the web site", viewModel.DisplayName);
            Assert.Equal("Opens the product page", viewModel.ToolTipText);
            Assert.Equal(1, command.Executed);
        }

        [Fact]
        public void RefusesANullDisplayNameOrCommand()
        {
            var command = new CountingCommand();

            Assert.Throws<ArgumentNullException>(() => new CommandViewModel(null, command));
            Assert.Throws<ArgumentNullException>(() => new CommandViewModel("Help", "tip", null));
        }

        [Fact]
        public void KeepsAnEmptyToolTipAsNull()
        {
            var viewModel = new CommandViewModel("Help", string.Empty, new CountingCommand());
            Assert.Null(viewModel.ToolTipText);

            viewModel.ToolTipText = "Shows help";
            // Going back to empty after a real value checks that the setter, not only the
            // constructor, turns empty into null.
            viewModel.ToolTipText = string.Empty;
            Assert.Null(viewModel.ToolTipText);
        }

        [Fact]
        public void RaisesToolTipTextOnlyWhenItChanges()
        {
            var viewModel = new CommandViewModel("Help", new CountingCommand());
            var raised = new List<string>();
            viewModel.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            viewModel.ToolTipText = "Shows help";
            // The second, identical assignment must raise nothing, so exactly one name is
            // recorded.
            viewModel.ToolTipText = "Shows help";

            Assert.Equal(new[] { "ToolTipText" }, raised);
        }
    }
}
