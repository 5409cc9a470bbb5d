/*
 * Builds one row for each ConversionNoteType value, with the note's text and a tick read from
 * MessageSettings through the note's key; the list is filled once, when the view model is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AvaloniaMVVM.ViewModels
{
    /// <summary>
    /// One row per conversion note, ticked when the note is enabled.
    /// </summary>
    internal class MessageActivationViewModel
    {
        public List<SingleMessage> _messages { get; } = Enum.GetValues<ConversionNoteType>()
            .Select(id => new SingleMessage
            {
                _messageEnum = id,
                _messageText = MessageKeys.GetText(id),
                _selected = MessageSettings.IsMessageEnabled(MessageKeys.GetKey(id)),
            })
            .ToList();
    }

    internal class SingleMessage
    {
        /// <summary>
        /// Starts as MessageSettings.IsMessageEnabled for the note's key; setting it changes only
        /// this row.
        /// </summary>
        public bool _selected { get; set; }
        public string _messageText { get; set; }
        public ConversionNoteType _messageEnum { get; set; }
    }
}
