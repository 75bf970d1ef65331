/*
 * Declares copy and paste pairs for text, for one object restored by a runtime Type, and for
 * sequences of T, and HasText is the only synchronous member.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IClipboardService<T>
    {
        Task CopyText(string text);
        Task<string> PasteText();
        bool HasText();
        Task CopyObject(object obj);
        Task<object> PasteObject(Type type);
        Task CopyObjects(IEnumerable<T> obj);
        Task<IEnumerable<T>> PasteObjects();
    }
}
