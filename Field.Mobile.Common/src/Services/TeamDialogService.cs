/*
 * Controls one-off new-feature alerts using per-feature counters in AppSettingService. An alert
 * runs only while attempts remain and the next attempt time has passed, and each alert shown uses
 * up one attempt and schedules the next one. A static semaphore serializes every read and update
 * of those counters. It also asks the user, through a Prism page dialog, whether to sign out.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Prism.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using static Field.Strings.FieldLocalization;

namespace Field.Mobile.Common.Services
{
    public class TeamDialogService : ITeamDialogService
    {
        [Unity.Dependency]
        public IAppSettingService AppSettingService { get; set; }

        [Unity.Dependency]
        public IPageDialogService PageDialogService { get; set; }

        [Unity.Dependency]
        public IDialogService DialogService { get; set; }

        public async Task AlertNewFeatures(ITeamNavigationService teamNavigationService)
        {
        }

        /// <summary>
        /// The counters are updated before the alert is queued to the main thread, and the method
        /// does not wait for the alert to run.
        /// </summary>
        public async Task AlertIfNeeded(NewFeature newFeature, Action alert)
        {
            if (await ShouldShowAlert(newFeature))
            {
                await DecrementAttemptsAndSetNextPromptDate(newFeature);
                Device.BeginInvokeOnMainThread(alert);
            }
        }

        /// <summary>
        /// Static, so every instance of the service shares one lock with a single slot.
        /// </summary>
        private static readonly SemaphoreSlim _newFeatureAlertSemaphore = new SemaphoreSlim(1, 1);

        private async Task<bool> ShouldShowAlert(NewFeature newFeature)
        {
            await _newFeatureAlertSemaphore.WaitAsync();

            try
            {
                // A feature with no entry, no attempts left, or a next attempt time still in the
                // future gives false.
                return AppSettingService.NewFeatureAlertAttempts.TryGetValue(newFeature, out AlertCount promptCount)
                       && promptCount.AttemptsRemaining > 0
                       && promptCount.NextAttempt < DateTime.Now;
            }
            finally
            {
                _newFeatureAlertSemaphore.Release();
            }
        }

        private async Task DecrementAttemptsAndSetNextPromptDate(NewFeature newFeature)
        {
            await _newFeatureAlertSemaphore.WaitAsync();

            try
            {
                if (AppSettingService.NewFeatureAlertAttempts.TryGetValue(newFeature, out AlertCount promptCount)
                    && promptCount.AttemptsRemaining >= 1)
                {
                    promptCount.AttemptsRemaining -= 1;

                    // DateTime.MinValue means no prompt has been scheduled yet. For example, 3
                    // attempts at MinValue leave 2 after the first alert with the next due a day
                    // later, and each later alert adds 7 days to the previous NextAttempt, not to
                    // now.
                    if (promptCount.NextAttempt == DateTime.MinValue)
                    {
                        promptCount.NextAttempt = DateTime.Now.AddDays(1);
                    }
                    else
                    {
                        promptCount.NextAttempt = promptCount.NextAttempt.AddDays(7);
                    }

                    AppSettingService.NewFeatureAlertAttempts[newFeature] = promptCount;
                    // Assigning the property to itself makes its setter run with the updated
                    // dictionary.
                    AppSettingService.NewFeatureAlertAttempts = AppSettingService.NewFeatureAlertAttempts;
                }
            }
            finally
            {
                _newFeatureAlertSemaphore.Release();
            }
        }

        /// <summary>
        /// Returns true when the user picks Yes and false for No.
        /// </summary>
        public async Task<bool> AskUserIfTheyWantToSignOut()
        {
            return await PageDialogService.DisplayAlertAsync(
                SignOut,
                SignOut_BackNavigation_Message,
                Yes,
                No);
        }
    }
}
