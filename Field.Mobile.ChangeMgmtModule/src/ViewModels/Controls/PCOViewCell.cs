/*
 * Turns one PCOView into up to four display strings for a list row: ItemOne combines type and
 * number, and each of up to three PCOCellView choices picks the field shown in ItemTwo to
 * ItemFour, in the order given. The supplied service decides whether the row is managed by the
 * team, which selects the swipe image background color.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Style;
using Field.Models;
using System;
using System.ComponentModel;
using System.Globalization;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    public class PCOViewCell : INotifyPropertyChanged
    {
        [Dependency]
        public IPCOService PCOService { get; set; }
        public PCOView Item { get; set; }

        public string ItemOne { get; set; }
        public string ItemTwo { get; set; }
        public string ItemThree { get; set; }
        public string ItemFour { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsManagedByTeam { get; set; }
        public Xamarin.Forms.Color SwipeImageBackgroundColor => IsManagedByTeam ? Colors.BritetecRed700 : Colors.BritetecGrayInactive;

        public PCOViewCell(PCOView pcoView, IPCOService pcoService, params PCOCellView[] viewCells)
        {
            // More than three choices would have no slot to fill, so they are rejected before any
            // state is set.
            if (viewCells != null && viewCells.Length > 3)
                throw new ArgumentException("Too many PCOCellViews provided");

            Item = pcoView;

            // With a null view or null choices every text stays null and IsManagedByTeam stays
            // false; calling with no choices yields an empty array, so only ItemOne is filled.
            if (pcoView != null && viewCells != null)
            {
                var cnt =  viewCells.Length;
                // For example, type "PCO" and number "  12" give "PCO - 12".
                ItemOne = $"{pcoView?.Type} - {pcoView?.Number?.RemoveLeadingWhiteSpace()}";
                if (cnt > 0)
                    ItemTwo = PCOViewCellViewToString(pcoView, viewCells[0]);

                if (cnt > 1)
                    ItemThree = PCOViewCellViewToString(pcoView, viewCells[1]);

                if (cnt > 2)
                    ItemFour = PCOViewCellViewToString(pcoView, viewCells[2]);

                IsManagedByTeam = pcoService.IsManagedByTeam(pcoView.Source);
            };
        }

        private string PCOViewCellViewToString(PCOView pcoView, PCOCellView viewCells)
        {
            switch (viewCells)
            {
                case PCOCellView.Type:
                    return pcoView?.Type;
                    
                case PCOCellView.Subject:
                    return pcoView?.Subject;
                    
                case PCOCellView.Status:
                    return pcoView?.Status;
                    
                case PCOCellView.ROM:
                    // A missing amount gives an empty string rather than null; N uses the current
                    // culture, so 1234.5 shows as "$1,234.50" under en-US.
                    return pcoView?.Rom.HasValue != true ? string.Empty : $"${pcoView.Rom:N}";
                    
                case PCOCellView.OriginationDate:
                    // Invariant culture keeps the month-first layout whatever the device locale; a
                    // missing date gives null.
                    return pcoView?.OriginationDate?.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    
                case PCOCellView.Number:
                    return pcoView?.Number?.RemoveLeadingWhiteSpace();
                    
                case PCOCellView.Description:
                    return pcoView?.Description;
                    
                case PCOCellView.ContractChange:
                    return pcoView?.ContractChangeAmount.HasValue != true ? string.Empty : $"${pcoView.ContractChangeAmount:N}";
                    
                case PCOCellView.None:
                default:
                    return string.Empty;
            }
        }
    }
}
