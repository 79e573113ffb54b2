// Stand-in for HSUCF.WPF.Core of the host's control library: the bindable base class and the relay commands.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace HSUCF.WPF.Core
{
    /// <summary>
    /// Keeps one value per property, keyed by the property named in the lambda, and raises PropertyChanged.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T GetValue<T>(Expression<Func<T>> property)
        {
            return _values.TryGetValue(NameOf(property), out var value) ? (T)value : default;
        }

        protected void SetValue<T>(Expression<Func<T>> property, T value)
        {
            var name = NameOf(property);
            if (_values.TryGetValue(name, out var old) && Equals(old, value))
                return;
            _values[name] = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private static string NameOf<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }

    /// <summary>
    /// A command that runs its action.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;

        public RelayCommand(Action execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute();
    }

    /// <summary>
    /// A command that runs its action with the command parameter.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _execute((T)parameter);
    }
}
