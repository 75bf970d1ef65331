/*
 * Gathers one journal entry, its action, and lists of its properties and change logs; the class is
 * marked Obsolete, so each use draws a compiler warning.
 */
using System;
using System.Collections.Generic;

namespace Field.DTOs
{
    [Obsolete]
    public class ExpandedJournalDto
    {
        public JournalDto JournalDto { get; set; }
        public JournalActionsDto JournalActionDto { get; set; }
        public List<JournalPropertiesDto> JournalPropertiesDto { get; set; }
        public List<JournalChangeLogsDto> JournalChangeLogsDto { get; set; }
    }
}
