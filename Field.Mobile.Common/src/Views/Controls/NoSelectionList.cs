/*
 * A ListView subclass whose constructor only calls the base constructor.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class NoSelectionList : ListView
    {
        public NoSelectionList() : base()
        {
        }
    }
}
