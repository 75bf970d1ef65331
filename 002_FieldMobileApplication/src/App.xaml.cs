using System.Net.Http;

using Prism;
using Prism.Ioc;
using Prism.Unity;

using Plugin.DownloadManager;
using Plugin.DownloadManager.Abstractions;

using Xamarin.Forms;
using Xamarin.Essentials;
using Syncfusion.Licensing;

using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Views.Controls;



namespace Field.Mobile.Application
{
    public partial class App : PrismApplication
    {
        private IRecentRecordRepository RecentRecordRepository => Container.Resolve<IRecentRecordRepository>();

        private void LoadDataTemplate() 
        {
            // ResourceDictionary.Add throws if this key is already present, so this method must
            // run only once per App instance.
            Resources.Add("MainTabbedPageDefaultTemplate", new DataTemplate(() =>
            {
                // The factory runs once for each page that uses the template, so every page gets
                // its own navigation bar.
                var navigationBar = new TeamNavigationBar();
                navigationBar.SetValue(Grid.RowProperty, 0);
                // TemplateBinding paths are resolved at runtime against the templated page's
                // BindingContext (its view model). A renamed view-model property breaks its
                // binding without any compile error.
                navigationBar.SetBinding(TeamNavigationBar.LeftButtonStyleProperty, new TemplateBinding("BindingContext.LeftButtonType"));
                navigationBar.SetBinding(TeamNavigationBar.BackCommandProperty, new TemplateBinding("BindingContext.BackCommand"));
                navigationBar.SetBinding(TeamNavigationBar.CloseCommandProperty, new TemplateBinding("BindingContext.CloseCommand"));
                navigationBar.SetBinding(TeamNavigationBar.IsSyncingProperty, new TemplateBinding("BindingContext.IsFetchingData"));
                navigationBar.SetBinding(TeamNavigationBar.IsRightButtonVisibleProperty, new TemplateBinding("BindingContext.IsRightButtonVisible"));
                navigationBar.SetBinding(TeamNavigationBar.IsRightButtonEnabledProperty, new TemplateBinding("BindingContext.IsRightButtonEnabled"));
                navigationBar.SetBinding(TeamNavigationBar.ModalTitleProperty, new TemplateBinding("BindingContext.PageTitle"));
                navigationBar.SetBinding(TeamNavigationBar.IsTitleVisibleProperty, new TemplateBinding("BindingContext.IsPageTitleVisible"));
                navigationBar.SetBinding(TeamNavigationBar.ModalSubtitleProperty, new TemplateBinding("BindingContext.PageSubtitle"));
                navigationBar.SetBinding(TeamNavigationBar.SecondaryRightButtonCommandProperty, new TemplateBinding("BindingContext.SecondaryRightButtonCommand"));
                navigationBar.SetBinding(TeamNavigationBar.IsSecondaryRightButtonVisibleProperty, new TemplateBinding("BindingContext.IsSecondaryRightButtonVisible"));
                navigationBar.SetBinding(TeamNavigationBar.SecondaryRightButtonTextProperty, new TemplateBinding("BindingContext.SecondaryRightButtonText"));
                navigationBar.SetBinding(TeamNavigationBar.RightButtonTextProperty, new TemplateBinding("BindingContext.RightButtonText"));
                navigationBar.SetBinding(TeamNavigationBar.RightButtonImageSourceProperty, new TemplateBinding("BindingContext.RightButtonImageSource"));
                navigationBar.SetBinding(TeamNavigationBar.RightButtonCommandProperty, new TemplateBinding("BindingContext.RightButtonCommand"));
                navigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, new TemplateBinding("BindingContext.IsImpersonating"));
                navigationBar.SetBinding(TeamNavigationBar.UserNameProperty, new TemplateBinding("BindingContext.UserName"));

                // ContentPresenter shows the page's own content in the second row, below the bar.
                var contentPresenter = new ContentPresenter();
                contentPresenter.SetValue(Grid.RowProperty, 1);

                // The colour lookup runs each time a page is built, and it throws if
                // "BritetecWhite" is missing from the application resources. The Auto row sizes to
                // the bar, and the Star row gives the rest to the content.
                var grid = new Grid
                {
                    BackgroundColor = (Color)Xamarin.Forms.Application.Current.Resources["BritetecWhite"],
                    RowSpacing = 0,
                    RowDefinitions = { 
                        new RowDefinition { Height = new GridLength(0,GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1,GridUnitType.Star) }
                    },
                    Children = {
                        navigationBar,
                        contentPresenter
                    }
                };

                return grid;
            }));

        }
    }
}
