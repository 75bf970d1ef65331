// Stands in for Prism (Prism.Forms): BindableBase, and ViewModelLocator.AutowireViewModel, which
// gives a view the view model registered for it (RegisterForNavigation<TView, TViewModel>) or, by
// name, X.Views.Y -> X.ViewModels.YViewModel, built by the container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null,
                propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable) => (bool?)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool? value) => bindable.SetValue(AutowireViewModelProperty, value);

        private static readonly Dictionary<Type, Type> ViewModelTypes = new Dictionary<Type, Type>();

        internal static void Register(Type viewType, Type viewModelType)
        {
            lock (ViewModelTypes)
            {
                ViewModelTypes[viewType] = viewModelType;
            }
        }

        private static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool?)newValue == true && bindable.BindingContext == null)
            {
                Bind(bindable);
            }
        }

        private static void Bind(BindableObject view)
        {
            var container = ContainerLocator.Current;
            var viewModelType = FindViewModelType(view.GetType());
            if (container == null || viewModelType == null)
            {
                return;
            }
            // The view model gets a navigation service that navigates from its own page.
            var navigationService = new PageNavigationService(container, view as Page);
            view.BindingContext = container.Resolve(viewModelType, (typeof(INavigationService), navigationService));
        }

        private static Type FindViewModelType(Type viewType)
        {
            lock (ViewModelTypes)
            {
                if (ViewModelTypes.TryGetValue(viewType, out var registered))
                {
                    return registered;
                }
            }
            // Prism's default naming rule adds only "Model" when the view name already ends in
            // "View" (MainView gives MainViewModel). This stub always adds "ViewModel" (MainView
            // gives MainViewViewModel).
            var viewModelName = viewType.FullName.Replace(".Views.", ".ViewModels.") + "ViewModel";
            return viewType.Assembly.GetType(viewModelName);
        }
    }
}
