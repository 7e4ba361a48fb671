using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace SolveTra
{
    /// <summary>
    /// Parameterless command, so the command parameter is ignored. Its enabled state refreshes only
    /// when OnCanExecuteChanged is called.
    /// </summary>
    public class UICommand : ICommand
    {
        private readonly Func<bool> _canExecuteFunc;
        private readonly Action _executeFunc;

        public UICommand(Action executeFunc, Func<bool> canExecuteFunc = null)
        {
            _canExecuteFunc = canExecuteFunc;
            _executeFunc = executeFunc;
        }

        public event EventHandler? CanExecuteChanged;
        //在VM中触发这个函数
        public void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        public bool CanExecute(object? parameter)
        {
            // With no action the command is always disabled. With no predicate it is always
            // enabled.
            if (_executeFunc == null)
                return false;
            if (_canExecuteFunc == null)
                return true;
            return _canExecuteFunc();
        }
        public void Execute(object? parameter)
        {
            // Checked again so a direct Execute call on a disabled command does nothing.
            if (!this.CanExecute(parameter)) return;
            _executeFunc?.Invoke();
        }
    }
    /// <summary>
    /// Command whose parameter is handed on as T to the action and the predicate; a parameter
    /// that is not a T is handed on as default(T).
    /// </summary>
    public class UICommand<T> : ICommand
    {
        private readonly Func<T, bool>? _canExecuteFunc;
        private readonly Action<T> _executeFunc;

        public UICommand(Action<T> executeFunc, Func<T, bool>? canExecuteFunc = null)
        {
            _canExecuteFunc = canExecuteFunc;
            _executeFunc = executeFunc;
        }

        public event EventHandler? CanExecuteChanged;
        /// <summary>
        /// Raises CanExecuteChanged.
        /// </summary>
        public void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        public bool CanExecute(object? parameter)
        {
            // The same rules as UICommand: no action disables, no predicate enables.
            if (_executeFunc == null)
                return false;
            if (_canExecuteFunc == null)
                return true;
            return _canExecuteFunc(ToParameter(parameter));
        }
        public void Execute(object? parameter)
        {
            if (!this.CanExecute(parameter)) return;
            _executeFunc?.Invoke(ToParameter(parameter));
        }
        private static T ToParameter(object? parameter)
        {
            return parameter is T value ? value : default!;
        }
    }
    /// <summary>
    /// 用于构建ViewModel类的基类
    /// </summary>
    public abstract class UIVm : INotifyPropertyChanged, INotifyPropertyChanging
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        public event PropertyChangingEventHandler? PropertyChanging;
        /// <summary>
        /// 触发属性变更通知
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        public void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// 触发指定多项属性属性变更通知
        /// </summary>
        /// <param name="propertyNames">属性名称数组</param>
        public void OnPropertiesChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// 触发属性变更前通知
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        public void OnPropertyChanging([CallerMemberName] string? propertyName = null)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
        }
        /// <summary>
        /// 触发指定多项属性变更前通知
        /// </summary>
        /// <param name="propertyNames">属性名称数组</param>
        public void OnPropertiesChanging(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Encapsulates some of the common properties with parameters that are required for setting the field and notifying listeners that the property has changed.
        /// </summary>
        /// <typeparam name="T">Type for the property</typeparam>
        /// <param name="field">Reference to the property's underlying storage field</param>
        /// <param name="value">New property value</param>
        /// <param name="propertyChanged">Action to execute after value for the property has changed.</param>
        /// <param name="propertyName">Name of the property used to notify listeners.</param>
        /// <returns>True if value has changed, false otherwise</returns>
        public bool SetValue<T>(ref T field, T value, VmPropertyChangedCallback<T>? propertyChanged = null, [CallerMemberName] string? propertyName = null)
        {
            // Equal values raise no events and skip the callback. The return value tells the
            // caller whether anything changed.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            // Order: Changing is raised before the field is written and Changed after it. The
            // callback then gets the new value first and the old one second.
            OnPropertyChanging(propertyName);
            var oldValue = field;
            field = value;
            OnPropertyChanged(propertyName);
            propertyChanged?.Invoke(value, oldValue);
            return true;
        }

        /// <summary>
        /// Caches one command per caller member name, so a getter like Save =&gt;
        /// EnsureCommand(DoSave) returns the same instance every time. Action or predicate
        /// arguments passed on later calls are ignored.
        /// </summary>
        public ICommand? EnsureCommand(Action? action, Func<bool>? canExecute = null, [CallerMemberName] string? commandName = null)
        {
            // A null action or a null name returns null and caches nothing.
            if (action == null || commandName == null) return null;
            if (_commands.ContainsKey(commandName))
            {
                return _commands[commandName];
            }
            else
            {
                UICommand command = new UICommand(action, canExecute);
                _commands.Add(commandName, command);
                return command;
            }
        }
        public ICommand? EnsureCommand<T>(Action<T>? action, Func<T, bool>? canExecute = null, [CallerMemberName] string? commandName = null)
        {
            if (action == null || commandName == null) return null;
            // Both overloads share one dictionary, so a name already used by the other overload
            // returns that command.
            if (_commands.ContainsKey(commandName))
            {
                return _commands[commandName];
            }
            else
            {
                UICommand<T> command = new UICommand<T>(action, canExecute);
                _commands.Add(commandName, command);
                return command;
            }
        }
        public void OnCanExecuteCommandChanged(ICommand command)
        {
            // Only UICommand instances are notified. Any other ICommand is left unchanged.
            if (command is UICommand uiCommand)
            {
                uiCommand.OnCanExecuteChanged();
            }
        }

        public static bool IsInDesignMode => CUI.IsInDesignMode;

        private readonly Dictionary<string, ICommand> _commands = new Dictionary<string, ICommand>();
    }
}
