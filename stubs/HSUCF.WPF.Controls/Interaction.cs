// Stand-in for Blend's System.Windows.Interactivity, declared for the xmlns the views use: an EventTrigger
// invokes its InvokeCommandActions, with their bound command and parameter, when the named event fires.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("EventTriggers", typeof(TriggerCollection), typeof(Interaction));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                // Held as a property value, so the triggers and their actions bind to the element's DataContext.
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    public class TriggerCollection : FreezableCollection<EventTrigger>
    {
        private readonly DependencyObject _host;

        internal TriggerCollection(DependencyObject host)
        {
            _host = host;
            ((INotifyCollectionChanged)this).CollectionChanged += (s, e) =>
            {
                // In this stub triggers are only attached when added, and one removed from the
                // collection keeps its event handler, whereas the library detaches removed
                // triggers.
                foreach (EventTrigger trigger in e.NewItems ?? Array.Empty<EventTrigger>())
                    trigger.Attach(_host);
            };
        }

        protected override Freezable CreateInstanceCore() => new TriggerCollection(_host);
    }

    [ContentProperty(nameof(Actions))]
    public class EventTrigger : Freezable
    {
        /// <summary>
        /// This stub accepts only InvokeCommandAction here, while the library's Actions take any
        /// TriggerAction.
        /// </summary>
        private static readonly DependencyProperty ActionsProperty =
            DependencyProperty.Register(nameof(Actions), typeof(FreezableCollection<InvokeCommandAction>), typeof(EventTrigger));

        public EventTrigger()
        {
            SetValue(ActionsProperty, new FreezableCollection<InvokeCommandAction>());
        }

        /// <summary>
        /// In this stub this is a plain property with no default, so the event must be named, while
        /// the library's EventName is a dependency property that defaults to Loaded.
        /// </summary>
        public string EventName { get; set; }

        public FreezableCollection<InvokeCommandAction> Actions => (FreezableCollection<InvokeCommandAction>)GetValue(ActionsProperty);

        internal void Attach(DependencyObject host)
        {
            var eventInfo = host.GetType().GetEvent(EventName);
            var handler = GetType().GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            eventInfo.AddEventHandler(host, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (var action in Actions)
                action.Invoke();
        }

        protected override Freezable CreateInstanceCore() => new EventTrigger();
    }

    public class InvokeCommandAction : Freezable
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        internal void Invoke()
        {
            if (Command != null && Command.CanExecute(CommandParameter))
                Command.Execute(CommandParameter);
        }

        protected override Freezable CreateInstanceCore() => new InvokeCommandAction();
    }
}
