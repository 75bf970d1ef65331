// Stands in for Prism (Prism.Forms): the key/value parameters that navigation hands to pages (read
// with conversion, so values from a URI query come back typed), and PageUtilities, which finds the
// page on screen and reaches a page together with its view model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Xamarin.Forms;

namespace Prism.Common
{
    public interface IParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        bool ContainsKey(string key);

        IEnumerable<string> Keys { get; }

        object this[string key] { get; }

        T GetValue<T>(string key);

        bool TryGetValue<T>(string key, out T value);
    }

    public abstract class ParametersBase : IParameters
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        protected ParametersBase()
        {
        }

        /// <summary>
        /// Reads a query such as "?a=1&amp;b=x"; the values are kept as (unescaped) strings.
        /// </summary>
        protected ParametersBase(string query)
        {
            if (string.IsNullOrWhiteSpace(query))
            {
                return;
            }
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = pair.IndexOf('=');
                var key = Uri.UnescapeDataString(separator < 0 ? pair : pair.Substring(0, separator));
                var value = separator < 0 ? null : Uri.UnescapeDataString(pair.Substring(separator + 1));
                Add(key, value);
            }
        }

        public object this[string key] => _entries.FirstOrDefault(e => e.Key == key).Value;

        public IEnumerable<string> Keys => _entries.Select(e => e.Key);

        /// <summary>
        /// Throws if the key is already present.
        /// </summary>
        public void Add(string key, object value)
        {
            if (ContainsKey(key))
            {
                throw new ArgumentException($"An item with the key '{key}' has already been added.", nameof(key));
            }
            _entries.Add(new KeyValuePair<string, object>(key, value));
        }

        public bool ContainsKey(string key) => _entries.Any(e => e.Key == key);

        /// <summary>
        /// default(T) when the key is missing; throws when the value can't be converted to T.
        /// </summary>
        public T GetValue<T>(string key)
        {
            return ContainsKey(key) ? (T)Convert(this[key], typeof(T)) : default(T);
        }

        public bool TryGetValue<T>(string key, out T value)
        {
            value = default(T);
            if (!ContainsKey(key))
            {
                return false;
            }
            try
            {
                value = this[key] == null ? default(T) : (T)Convert(this[key], typeof(T));
                return true;
            }
            catch (Exception e) when (e is InvalidCastException || e is FormatException || e is ArgumentException || e is OverflowException)
            {
                return false;
            }
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsEnum)
            {
                return value is string text ? Enum.Parse(target, text, true) : Enum.ToObject(target, value);
            }
            if (target == typeof(Guid))
            {
                return Guid.Parse(value.ToString());
            }
            return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The parameters as a query ("?a=1&amp;b=x"), or an empty string when there are none.
        /// </summary>
        public override string ToString()
        {
            var query = new StringBuilder();
            foreach (var entry in _entries)
            {
                query.Append(query.Length == 0 ? '?' : '&')
                     .Append(Uri.EscapeDataString(entry.Key))
                     .Append('=')
                     .Append(Uri.EscapeDataString(System.Convert.ToString(entry.Value, CultureInfo.InvariantCulture) ?? string.Empty));
            }
            return query.ToString();
        }
    }

    public static class PageUtilities
    {
        /// <summary>
        /// The page the user sees: the top modal page if any, then down through navigation,
        /// tabbed/carousel and flyout (master-detail) pages to the page shown.
        /// </summary>
        public static Page GetCurrentPage(Page mainPage)
        {
            if (mainPage == null)
            {
                return null;
            }
            var page = mainPage.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            while (true)
            {
                switch (page)
                {
                    case NavigationPage navigationPage when navigationPage.CurrentPage != null:
                        page = navigationPage.CurrentPage;
                        continue;
                    case TabbedPage tabbedPage when tabbedPage.CurrentPage != null:
                        page = tabbedPage.CurrentPage;
                        continue;
                    case CarouselPage carouselPage when carouselPage.CurrentPage != null:
                        page = carouselPage.CurrentPage;
                        continue;
                    case FlyoutPage flyoutPage when flyoutPage.Detail != null:
                        page = flyoutPage.Detail;
                        continue;
                    default:
                        return page;
                }
            }
        }

        /// <summary>
        /// Runs the action on the view and on its view model (its BindingContext), each where it is
        /// a T.
        /// </summary>
        public static void InvokeViewAndViewModelAction<T>(object view, Action<T> action) where T : class
        {
            if (view is T viewAsT)
            {
                action(viewAsT);
            }
            if (view is BindableObject bindable && bindable.BindingContext is T viewModel && !ReferenceEquals(viewModel, view))
            {
                action(viewModel);
            }
        }
    }
}
