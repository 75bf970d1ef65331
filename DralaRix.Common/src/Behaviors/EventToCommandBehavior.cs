/*
 * Lets a view's event run a command. When the behavior is attached, it finds the event named by
 * EventName on the view by reflection and subscribes a handler. That handler passes the event's
 * arguments to Command, converted by Converter when one is set. Changing EventName while attached
 * swaps the subscription, and detaching removes it. The behavior copies the view's binding context
 * and follows its changes, so Command and Converter can be bound to the view's view model.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace DralaRix.Common.Behaviors
{
    /// <summary>
    /// Runs a command when an event of the view it is attached to is raised. The command gets the
    /// event's arguments, or what <see cref="Converter"/> makes of them. The behavior binds against
    /// the view's binding context.
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        /// <summary>
        /// Changing the name resubscribes only while attached; a name set earlier, as from XAML,
        /// takes effect in OnAttachedTo.
        /// </summary>
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null, propertyChanged: OnEventNameChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty ConverterProperty =
            BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(EventToCommandBehavior));

        /// <summary>
        /// The subscribed handler and the event it is on are kept so that the same delegate can be
        /// removed; both are null while nothing is subscribed.
        /// </summary>
        private Delegate _eventHandler;
        private EventInfo _eventInfo;

        private VisualElement AssociatedObject { get; set; }

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(ConverterProperty);
            set => SetValue(ConverterProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;
            // Without this copy and the handler that follows its changes, bindings on Command or
            // Converter would have no view model as their source.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnAssociatedObjectBindingContextChanged;
            AddEventHandler(EventName);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            // Runs before AssociatedObject is cleared, because removing the handler needs the view
            // it was added to.
            RemoveEventHandler();
            bindable.BindingContextChanged -= OnAssociatedObjectBindingContextChanged;
            BindingContext = null;
            AssociatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnAssociatedObjectBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = AssociatedObject?.BindingContext;
        }

        private static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventToCommandBehavior)bindable;
            if (behavior.AssociatedObject == null)
            {
                return;
            }
            behavior.RemoveEventHandler();
            behavior.AddEventHandler((string)newValue);
        }

        private void AddEventHandler(string eventName)
        {
            if (string.IsNullOrWhiteSpace(eventName))
            {
                return;
            }
            // GetRuntimeEvent finds public events, inherited ones too; a name the view's type
            // lacks, such as ItemSelected on a Button, throws here instead of being ignored.
            _eventInfo = AssociatedObject.GetType().GetRuntimeEvent(eventName)
                ?? throw new ArgumentException($"{nameof(EventToCommandBehavior)}: {AssociatedObject.GetType().Name} has no event {eventName}.");
            var onEvent = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // OnEvent takes two objects, so it can be bound to handler types whose arguments are
            // reference types, such as EventHandler<SelectedItemChangedEventArgs>.
            _eventHandler = onEvent.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(AssociatedObject, _eventHandler);
        }

        private void RemoveEventHandler()
        {
            if (_eventInfo != null && _eventHandler != null)
            {
                _eventInfo.RemoveEventHandler(AssociatedObject, _eventHandler);
            }
            // Clearing both fields makes a second call do nothing.
            _eventInfo = null;
            _eventHandler = null;
        }

        private void OnEvent(object sender, object eventArgs)
        {
            var command = Command;
            if (command == null)
            {
                return;
            }
            // The converter is given no particular target type and no parameter, only the event
            // arguments and the UI culture.
            var parameter = Converter != null
                ? Converter.Convert(eventArgs, typeof(object), null, CultureInfo.CurrentUICulture)
                : eventArgs;
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
