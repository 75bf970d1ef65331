/*
 * Base view model for questions with a set of choices. It holds the choice list and a command
 * property, and both raise change notifications only on a real change. Its ValueDto maps a
 * List<LookupItem> answer through FormsMapper.
 */
using Field.DTOs.Forms;
using Field.DTOs.Forms.Values;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DralaRix.Forms.Helpers;
using DralaRix.Forms.ViewModels.Interfaces;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class MultiOptionFormQuestion : FormQuestion, IMultiOptionFormQuestion
    {
        private List<LookupItem> _valueOptions;
        public List<LookupItem> ValueOptions
        {
            get { return _valueOptions; }
            set
            {
                // List<T> does not override Equals, so this is a reference check. Reassigning the
                // same instance is skipped, while a new list with equal contents still notifies.
                if (object.Equals(_valueOptions, value))
                    return;

                _valueOptions = value;
                OnPropertyChanged();
            }
        }

        private ICommand _titleAndHelpTextTappedCommand;
        public ICommand TitleAndHelpTextTappedCommand
        {
            get { return _titleAndHelpTextTappedCommand; }
            set
            {
                if (object.Equals(_titleAndHelpTextTappedCommand, value))
                    return;

                _titleAndHelpTextTappedCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Select is lazy, so items are mapped when the DTO's list is enumerated, not when
        /// ValueDto is read.
        /// </summary>
        public override object ValueDto => new MultiSelectFormElementValueDto() { IsCheckedList = Value == null ? Enumerable.Empty<LookupListItemDto>() : ((List<LookupItem>)Value).Select(x => FormsMapper.Instance.Map<LookupListItemDto>(x)) };
    }
}
