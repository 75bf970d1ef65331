/*
 * Code-behind for a comment list view. Each button handler casts the BindingContext to
 * ICommentListViewModel, runs the matching command, then calls ForceUpdateSize on CommentExpander
 * so the expanded area fits the changed content.
 */
using System;
using Xamarin.Forms.Xaml;

namespace DralaRix.Forms.View.CommonControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CommentList : Xamarin.Forms.ContentView
	{
		public CommentList()
		{
			InitializeComponent();
		}

        void Cancel_Button_Clicked(object sender, EventArgs e)
        {
            var vm = BindingContext as DralaRix.Forms.ViewModels.Interfaces.ICommentListViewModel;
            // If the BindingContext is not this view model, no command runs, but the expander is
            // still resized.
            vm?.RemoveCommand.Execute(null);
            CommentExpander.ForceUpdateSize();
        }

        void Comment_Button_Clicked(object sender, EventArgs e)
        {
            var vm = BindingContext as DralaRix.Forms.ViewModels.Interfaces.ICommentListViewModel;
            vm?.AddCommand.Execute(null);
            CommentExpander.ForceUpdateSize();
        }

        void DeleteButton_Clicked(object sender, EventArgs e)
        {
            var vm = BindingContext as DralaRix.Forms.ViewModels.Interfaces.ICommentListViewModel;
            if (sender is Xamarin.Forms.Element element)
            {
                // The tapped button's own BindingContext, the comment item, becomes the command
                // parameter.
                vm?.DeleteCommand.Execute(element.BindingContext);
                CommentExpander.ForceUpdateSize();
            }
        }
    }
}
