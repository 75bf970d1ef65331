/*
 * Renders the shared floating action button as a Material floating action button inside a
 * FrameLayout. The constructor builds and colors the button once. On its first call,
 * OnElementChanged installs the frame as the native control. Each call then wires the click
 * handler and loads the image named by the element. A tap runs the element's command with a null
 * parameter.
 */
using System;
using System.IO;
using System.Windows.Input;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.Droid.Renderers
{
    public class FloatingActionButtonRenderer : ViewRenderer<FloatingActionButton, FrameLayout>
    {
        private readonly Context _context;
        private readonly Google.Android.Material.FloatingActionButton.FloatingActionButton _fab;
        private FrameLayout _frame;
        private ICommand _clickAction;

        public FloatingActionButtonRenderer(Context context) : base(context)
        {
            _context = context;
            // Tints the button background with a navy color from the shared style palette, and the
            // icon white through the color filter below.
            _fab = new Google.Android.Material.FloatingActionButton.FloatingActionButton(_context)
            {
                ImageTintMode = this.ForegroundTintMode,
                BackgroundTintList = ColorStateList.ValueOf(Colors.BritetecNavy500.ToAndroid())
            };
            
            _fab.SetColorFilter(Android.Graphics.Color.White);
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<FloatingActionButton> e)
        {
            if (Control == null)
            {
                // Turning off clipping on the parent lets the button draw past the parent's
                // bounds.
                ViewGroup.SetClipChildren(false);
                ViewGroup.SetClipToPadding(false);

                _frame = new FrameLayout(_context); 
             
                _frame.RemoveAllViews();
                _frame.AddView(_fab);
              
                SetNativeControl(_frame);
            }

            if (e.NewElement != null)
            {
                _fab.Click += OnClick;
            }
            if (e.OldElement != null)
            {
                _fab.Click -= OnClick;
            }         
            
            // Runs on every element change, so a new element's image replaces the old one, while a
            // null or empty source leaves the current image in place.
            SetFabImage(Element?.ImageSource);
            _clickAction = Element?.FabCommand;
        }

        private void SetFabImage(string elementImageSource)
        {
            if(string.IsNullOrEmpty(elementImageSource)) return;
            try
           {
               //Let's get the resource ID for the drawable
               var imgName = System.IO.Path.GetFileNameWithoutExtension(elementImageSource);
               // Only the bare file name is used, so "icons/add.png" becomes "add" and is looked
               // up as a drawable in the app's own package.
               var resourceId = _context.Resources.GetIdentifier(imgName, "drawable", _context.PackageName);
               
               _fab.SetImageBitmap(BitmapFactory.DecodeResource(_context.Resources, resourceId));
           }
           catch (Exception e)
           {
               // Any failure while looking up or decoding the drawable surfaces as
               // FileNotFoundException, with the original error kept as the inner exception.
               throw new FileNotFoundException("There was no Android Drawable by that name.", e);
           }
        }

        void OnClick(object sender, EventArgs e)
        {
            // Reads the command from the element at tap time, so a command replaced after binding
            // is the one that runs.
            Element?.FabCommand?.Execute(null);
        }
        
    }
}
