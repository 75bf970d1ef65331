using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using PropertyChanged;

namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// The modules of the current project that the user may open from the menu.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class ProjectMenuItemAccess
    {
        public List<ModuleName> AccessibleModules { get; set; } = new List<ModuleName>();

        /// <summary>
        /// Asks every hosted module whether the project grants access to it.
        /// </summary>
        public async Task SetProperties(IHostedModuleService hostedModuleService, Project project)
        {
            var accessibleModules = new List<ModuleName>();
            foreach (var moduleItem in hostedModuleService.GetModuleItems())
            {
                if (await moduleItem.HasAccess(project).ConfigureAwait(false))
                {
                    accessibleModules.Add(moduleItem.ModuleName);
                }
            }
            AccessibleModules = accessibleModules;
        }
    }
}
