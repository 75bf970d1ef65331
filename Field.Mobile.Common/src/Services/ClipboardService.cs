/*
 * Wraps the Xamarin.Essentials clipboard for plain text and for objects stored as Newtonsoft JSON
 * text. The copy methods serialize and then pass through CopyText. The paste methods read the text
 * and deserialize it; when there is no text or it does not parse, they log and return null. T
 * types only the collection methods, while PasteObject takes its target type at run time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services
{
    public class ClipboardService<T> : BaseService, IClipboardService<T>
    {
        public async Task CopyText(string text)
        {
            // Null or empty text is ignored, so the clipboard keeps its previous content.
            if (!string.IsNullOrEmpty(text)) 
            {
                await Xamarin.Essentials.Clipboard.SetTextAsync(text);
            }
        }

        public async Task<string> PasteText()
		{
            if (Xamarin.Essentials.Clipboard.HasText)
            {
                return await Xamarin.Essentials.Clipboard.GetTextAsync();
            }

            // No text gives an empty string, not null.
            return string.Empty;
		}

        public bool HasText()
        {
            if (Xamarin.Essentials.Clipboard.HasText)
            {
                return true;
            }
            
            return false;
        }

        public async Task CopyObject(object obj)
        {
            if (obj != null)
            {
                string serializedObject = JsonConvert.SerializeObject(obj);
                if (!string.IsNullOrEmpty(serializedObject))
                {
                    await CopyText(serializedObject);
                }
            }
        }

        public async Task<object> PasteObject(Type type)
        {
            
            try
            {
                // Both the no-text case and JSON that cannot become the requested type end in a
                // logged message and a null result.
                if (HasText())
                {
                    var text = await Xamarin.Essentials.Clipboard.GetTextAsync();
                    var objectToPaste = JsonConvert.DeserializeObject(text, type);
                    return objectToPaste;
                }
                Logger.Log($"[PASTE Failed] - Method: PasteObjects - No text to paste");
                return null;
            }
            catch (Exception ex)
            {
                Logger.Log($"[PASTE Failed] - Error trying to DeserializeObject - Method: {nameof(PasteObject)} - Exception : {ex}");
                return null;
            }
        }

        public async Task CopyObjects(IEnumerable<T> obj)
        {
            
            // Input that IsNullOrEmpty flags is skipped, which leaves the clipboard unchanged.
            if (!obj.IsNullOrEmpty())
            {
                string serializedObject = JsonConvert.SerializeObject(obj);
                if (!string.IsNullOrEmpty(serializedObject))
                {
                    await CopyText(serializedObject);
                }
            }
        }

        public async Task<IEnumerable<T>> PasteObjects()
        {
            try
            {
                if (HasText())
                {
                    var text = await Xamarin.Essentials.Clipboard.GetTextAsync();
                    // Text that is not a JSON array of T, such as a single object copied by
                    // CopyObject, throws here and is caught below.
                    var deserializedObjects = JsonConvert.DeserializeObject<IEnumerable<T>>(text);
                    return deserializedObjects;
                }
                Logger.Log($"[PASTE Failed] - Method: PasteObjects - No text to paste");
                return null;
            }
            catch (Exception ex)
            {
                Logger.Log($"[PASTE Failed] - Error trying to DeserializeObject - Method: {nameof(PasteObjects)} - Exception : {ex}");
                return null;
            }
        }
    }
}
