/*
 * A Xamarin.Forms list cell for drawing group headers that carries a bindable GroupKey and builds
 * its layout from compiled XAML.
 */
using System;
using Field.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Field.Mobile.DrawingModule.Views.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawingGroupHeaderCell : ViewCell
    {
        /// <summary>
        /// The key defaults to null and binds one way, from source to cell.
        /// </summary>
        public static readonly BindableProperty KeyProperty = BindableProperty.Create("", typeof(GroupKey), typeof(DrawingGroupHeaderCell), null, BindingMode.OneWay);

        public GroupKey Key
        {
            get => (GroupKey)GetValue(KeyProperty);
            set
            {
                // An equal key returns early, so no change notification is raised.
                if (object.Equals(Key, value))
                {
                    return;
                }
                SetValue(KeyProperty, value);
                OnPropertyChanged();
            }
        }

        public DrawingGroupHeaderCell()
        {
            // Builds the XAML-declared child views.
            InitializeComponent();
        }
    }
}
