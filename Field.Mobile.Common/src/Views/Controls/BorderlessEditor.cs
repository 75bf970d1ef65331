/*
 * Editor subclass with no members of its own, distinguishable from Editor by type.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    public class BorderlessEditor : Editor
    {
    }
}
