// Stand-in for Xamarin.Forms: Command and Command<T>, the ICommand the view models bind.
using System;
using System.Reflection;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class Command : ICommand
    {
        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;

        public event EventHandler CanExecuteChanged;

        public Command(Action<object> execute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public Command(Action execute) : this(o => execute())
        {
            if (execute == null) throw new ArgumentNullException(nameof(execute));
        }

        public Command(Action<object> execute, Func<object, bool> canExecute) : this(execute)
        {
            this.canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
        }

        public Command(Action execute, Func<bool> canExecute) : this(o => execute(), o => canExecute())
        {
            if (execute == null) throw new ArgumentNullException(nameof(execute));
            if (canExecute == null) throw new ArgumentNullException(nameof(canExecute));
        }

        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);

        public void Execute(object parameter) => execute(parameter);

        public void ChangeCanExecute() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public sealed class Command<T> : Command
    {
        /// <summary>
        /// Unlike Xamarin.Forms, which throws ArgumentNullException for a null execute, this stub
        /// accepts it and fails only when Execute gets a valid parameter.
        /// </summary>
        public Command(Action<T> execute)
            : base(o => { if (IsValidParameter(o)) execute((T)o); })
        {
        }

        /// <summary>
        /// Null execute or canExecute is not rejected here, unlike Xamarin.Forms; it fails only
        /// when Execute or CanExecute gets a valid parameter.
        /// </summary>
        public Command(Action<T> execute, Func<T, bool> canExecute)
            : base(o => { if (IsValidParameter(o)) execute((T)o); }, o => IsValidParameter(o) && canExecute((T)o))
        {
        }

        static bool IsValidParameter(object o)
        {
            if (o != null) return o is T;
            var type = typeof(T);
            return !type.GetTypeInfo().IsValueType || Nullable.GetUnderlyingType(type) != null;
        }
    }
}
