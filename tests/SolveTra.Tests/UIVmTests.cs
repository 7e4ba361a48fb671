/*
 * Checks the UIVm view-model base and the UICommand types. NameVm routes its Name setter through
 * SetValue with a callback that logs the new and old values, and it exposes Save through
 * EnsureCommand. Tests log into the same list, so the order of changing, changed and callback
 * entries can be asserted.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Xunit;

namespace SolveTra.Tests
{
    public class UIVmTests
    {
        private class NameVm : UIVm
        {
            private string? _name;
            public readonly List<string> Log = new List<string>();

            public string? Name
            {
                get => _name;
                // The callback receives the new value first, then the old one, and the first test
                // expects it to run after PropertyChanged.
                set => SetValue(ref _name, value, (n, o) => Log.Add($"callback {n} {o}"));
            }

            /// <summary>
            /// Writes the same field as Name, but with an explicit property name and no callback;
            /// the boolean result says whether the value changed.
            /// </summary>
            public bool SetName(string value) => SetValue(ref _name, value, propertyName: nameof(Name));

            /// <summary>
            /// Runs on every get; the test expects the same instance each time, so EnsureCommand
            /// reuses one command per name.
            /// </summary>
            public ICommand? Save => EnsureCommand(() => { });
        }

        [Fact]
        public void SetValueRaisesChangingThenChangedAndCallsBackWithNewAndOld()
        {
            var vm = new NameVm { Name = "old" };
            vm.Log.Clear();
            // Each handler reads vm.Name at the moment it runs, so "changing" shows the old value
            // and "changed" shows the new one.
            vm.PropertyChanging += (s, e) => vm.Log.Add($"changing {e.PropertyName} {vm.Name}");
            vm.PropertyChanged += (s, e) => vm.Log.Add($"changed {e.PropertyName} {vm.Name}");

            vm.Name = "new";

            Assert.Equal(new[] { "changing Name old", "changed Name new", "callback new old" }, vm.Log);
        }

        [Fact]
        public void SetValueWithAnEqualValueReturnsFalseAndRaisesNothing()
        {
            var vm = new NameVm { Name = "same" };
            vm.Log.Clear();
            vm.PropertyChanging += (s, e) => vm.Log.Add("changing");
            vm.PropertyChanged += (s, e) => vm.Log.Add("changed");

            Assert.False(vm.SetName("same"));
            Assert.Empty(vm.Log);
        }

        [Fact]
        public void EnsureCommandGivesTheSameCommandForTheSameName()
        {
            var vm = new NameVm();

            Assert.NotNull(vm.Save);
            Assert.Same(vm.Save, vm.Save);
        }

        [Fact]
        public void OnCanExecuteCommandChangedRaisesCanExecuteChanged()
        {
            var vm = new NameVm();
            var command = vm.Save!;
            bool raised = false;
            command.CanExecuteChanged += (s, e) => raised = true;

            vm.OnCanExecuteCommandChanged(command);

            Assert.True(raised);
        }
    }

    public class UICommandTests
    {
        [Fact]
        public void CommandIsDisabledWithNoActionAndEnabledWithNoPredicate()
        {
            // A null action disables the command even without a predicate; with an action and no
            // predicate, it is enabled.
            Assert.False(new UICommand(null!).CanExecute(null));
            Assert.True(new UICommand(() => { }).CanExecute(null));
            Assert.False(new UICommand<int>(null!).CanExecute(1));
            Assert.True(new UICommand<int>(n => { }).CanExecute(1));
        }

        [Fact]
        public void ExecuteDoesNothingWhileDisabled()
        {
            int runs = 0;
            new UICommand(() => runs++, () => false).Execute(null);
            new UICommand<int>(n => runs++, n => false).Execute(1);

            Assert.Equal(0, runs);
        }

        [Fact]
        public void GenericCommandHandsItsParameterToActionAndPredicate()
        {
            var seen = new List<string>();
            // The predicate runs on every Execute, and the action runs only when the predicate
            // returns true, so No logs just its check.
            var command = new UICommand<CUIMessageBoxResult>(r => seen.Add("execute " + r), r =>
            {
                seen.Add("can " + r);
                return r == CUIMessageBoxResult.Yes;
            });

            command.Execute(CUIMessageBoxResult.No);
            command.Execute(CUIMessageBoxResult.Yes);

            Assert.Equal(new[] { "can No", "can Yes", "execute Yes" }, seen);
        }
    }
}
