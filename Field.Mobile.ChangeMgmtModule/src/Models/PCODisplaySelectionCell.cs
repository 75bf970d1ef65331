/*
 * Pairs a PCOCellView value with its localized label and tracks whether the cell is selected. The
 * label is picked once, in the constructor, by switching over the view type. The PropertyChanged
 * attribute weaves change notifications into the properties, so bound views refresh when
 * IsSelected is toggled.
 */
using System;
using Field.Mobile.ChangeMgmtModule.ViewModels;
using Field.Strings;
using PropertyChanged;

namespace Field.Mobile.ChangeMgmtModule.Models {
    [AddINotifyPropertyChangedInterface]
    public class PCODisplaySelectionCell {
        public PCOCellView Type { get; set; }
        public string DisplayText { get; set; }
        public bool IsSelected { get; set; }
		
        /// <summary>
        /// DisplayText is computed only here, so assigning Type later does not change the label.
        /// </summary>
        public PCODisplaySelectionCell (PCOCellView type) {
            Type = type;
            DisplayText = TypeToDisplayString (type);
        }

        /// <summary>
        /// Flips the flag and returns its new value: false becomes true, and true is returned.
        /// </summary>
        public bool ChangeSelection () {
            return IsSelected = !IsSelected;
        }

        string TypeToDisplayString (PCOCellView type) {
            // Any PCOCellView value not matched below leaves the label as an empty string.
            var value = string.Empty;
            switch (type) {
                case PCOCellView.ContractChange:
                    value = ChangeMgmtLocalization.ContractChange;
                    break;
                case PCOCellView.Description:
                    value = ChangeMgmtLocalization.Description;
                    break;
                case PCOCellView.Number:
                    value = ChangeMgmtLocalization.Number;
                    break;
                case PCOCellView.OriginationDate:
                    value = ChangeMgmtLocalization.OriginationDate;
                    break;
                 case PCOCellView.ROM:
                    value = ChangeMgmtLocalization.ROM;
                    break;
                case PCOCellView.Status:
                    value = ChangeMgmtLocalization.Status;
                    break;
                case PCOCellView.Subject:
                    value = ChangeMgmtLocalization.Subject;
                    break;
                case PCOCellView.Type:
                    value = ChangeMgmtLocalization.Type;
                    break;
            }
            return value;
        }
    }
}
