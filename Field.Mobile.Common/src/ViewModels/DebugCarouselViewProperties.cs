/*
 * Turns three carousel numbers into labelled strings, fixed once at construction, for displaying
 * carousel debug state.
 */
using System.Collections.Generic;

namespace Field.Mobile.Common.ViewModels
{
    public class DebugCarouselViewProperties
    {
        /// <summary>
        /// Each value is interpolated as given, so a currentPosition of 3 yields "Current Position
        /// In Carousel - 3"; setters replace whole strings.
        /// </summary>
        public DebugCarouselViewProperties(int workItemsCurrentIndex, int currentPosition, int carouselViewModelsCount)
        {
            WorkItemsCurrentIndexString = $"Entity Position In List - {workItemsCurrentIndex}";
            CurrentPositionString = $"Current Position In Carousel - {currentPosition}";
            CarouselViewModelCountString = $"Number of Carousel ViewModels - {carouselViewModelsCount}";
        }
        public string WorkItemsCurrentIndexString { get; set; }
        public string CurrentPositionString { get; set; }
        public string CarouselViewModelCountString { get; set; }
    }
}
