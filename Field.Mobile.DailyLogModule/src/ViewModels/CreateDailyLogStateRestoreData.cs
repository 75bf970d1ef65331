/*
 * Holds the create-form values that OnAppSuspending saves and Initialize reads back, so an
 * interrupted daily log draft can be refilled.
 */
using System;
using System.Collections.Generic;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class CreateDailyLogStateRestoreData
    {
        public Assignment SelectedToAssignment { get; set; }

        public string Title { get; set; }

        public DailyLogConfigurationType DailyLogConfigurationType { get; set; }

        public DateTimeOffset AssignedDate { get; set; }

        public List<Assignment> AdditionalContributorsAssignmentList { get; set; }
    }
}
