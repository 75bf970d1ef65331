using Field.Mobile.ChangeMgmtModule.ViewModels;
using System.CodeDom.Compiler;
using Field.Mobile.Common;
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Field.Mobile.ChangeMgmtModule.Views {
    public partial class PCOAddUpdateAddOn : Xamarin.Forms.ContentPage {
        
        private void __InitComponentRuntime() {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(PCOAddUpdateAddOn));
            // FindByName only finds the element after LoadFromXaml has built the tree, so the load
            // must come first or NavigationBar stays null.
            NavigationBar = ((Field.Mobile.Common.Views.Controls.TeamNavigationBar)(this.FindByName("NavigationBar")));
        }
    }
}
