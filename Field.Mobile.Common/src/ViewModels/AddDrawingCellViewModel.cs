/*
 * Wraps one drawing as a bindable list-cell item. It raises PropertyChanged when its drawing or
 * display name changes, and its remove command passes the item back to a callback supplied by its
 * owner.
 */
using Field.Models.Drawings;
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class AddDrawingCellViewModel : INotifyPropertyChanged
    {
        private Action<AddDrawingCellViewModel> _removeDrawingAction;

        public event PropertyChangedEventHandler PropertyChanged;

        private DrawingItem _drawing;
        public DrawingItem Drawing
        {
            get { return _drawing; }
            set
            {
                if (Equals(_drawing, value)) return;
                _drawing = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Drawing)));
            }
        }

        private string _drawingFullName = string.Empty;
        public string DrawingFullName
        {
            get { return _drawingFullName; }
            set
            {
                // Ordinal comparison, so a name that differs only in letter case still counts as a
                // change and notifies.
                if (string.Equals(_drawingFullName, value, StringComparison.Ordinal)) return;
                _drawingFullName = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DrawingFullName)));
            }
        }


        private Command _removeDrawingCommand;
        public Command RemoveDrawingCommand
        {
            get
            {
                // Created on first access and then reused, so every binding gets the same command
                // instance.
                if (_removeDrawingCommand == null)
                {
                    _removeDrawingCommand = new Command(OnRemoveDrawing);
                }

                return _removeDrawingCommand;
            }
        }

        public AddDrawingCellViewModel(DrawingItem drawing, Action<AddDrawingCellViewModel> removeDrawing)
        {
            Drawing = drawing;
            // The drawing must not be null, because its RelatedRecordDisplay is read here.
            DrawingFullName = drawing.RelatedRecordDisplay;
            _removeDrawingAction = removeDrawing;
        }

        private void OnRemoveDrawing()
        {
            // If no callback was passed, the command does nothing.
            _removeDrawingAction?.Invoke(this);
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
