using Prism.Ioc;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.Application
{
    /// <summary>
    /// Gives the shared selection list page the settings of a list type: each module registers
    /// its ISelectionListSettings under the type's name (SelectionListType.ToString()).
    /// </summary>
    public class SelectionListSettingsFactory : ISelectionListSettingsFactory
    {
        private readonly IContainerProvider _container;

        public SelectionListSettingsFactory(IContainerProvider container)
        {
            _container = container;
        }

        public ISelectionListSettings Resolve(SelectionListType type)
        {
            return _container.Resolve<ISelectionListSettings>(type.ToString());
        }
    }
}
