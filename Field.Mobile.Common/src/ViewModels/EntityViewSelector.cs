/*
 * Picks a detail template per item by finding the hosted module whose work item types include the
 * view model's entity type, then letting that module build the template.
 */
using System;
using System.Linq;
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels.Interfaces;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class EntityViewSelector : DataTemplateSelector
    {

        private IHostedModuleService _hostedModuleService;

        public EntityViewSelector(IHostedModuleService hostedModuleService)
        {
            _hostedModuleService = hostedModuleService;
}

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {

            var viewModel = item as ISwipeableViewModel;

            // SingleOrDefault throws if two modules list the same entity type.
            var module = _hostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains(viewModel._entityType));

            return module.DetailDataTemplate(item);
        }

    }


}
