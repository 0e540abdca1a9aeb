/*
 * Asks for a message dialog by publishing a request object on the Caliburn.Micro event aggregator.
 * The answer is read back from that same object, which a subscriber is expected to fill in.
 */
using Caliburn.Micro;
using Tobii.EyeX.Interaction.UI.Common.Localization;

namespace Tobii.EyeX.Interaction.Settings.UI.ViewModels.Dialogs
{
    /// <summary>
    /// Serves as both the dialog request and the reply slot. A handler of this message writes
    /// DialogResult, and the publisher reads it from the same instance.
    /// </summary>
    public class ShowMessageDialogMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public MessageDialogButtons MessageDialogButtons { get; set; }
        public bool? DialogResult { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
    }

    public class MessageDialogManager : IMessageDialogManager
    {
        private readonly IEventAggregator _eventAggregator;

        public MessageDialogManager(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public bool? ShowMessage(string title, string message, MessageDialogButtons messageDialogButtons = MessageDialogButtons.Ok, string okText = null, string cancelText = null)
        {
            // A null okText or cancelText falls back to the localized OK or Close text, so the
            // dialog always gets some button caption.
            var messageToPublish = new ShowMessageDialogMessage()
            {
                Title = title,
                Message = message,
                MessageDialogButtons = messageDialogButtons,
                OkText = okText ?? LanguageResources.General_Button_Ok,
                CancelText = cancelText ?? LanguageResources.General_Button_Close,
            };

            _eventAggregator.PublishOnUIThread(messageToPublish);
            // The result is read only after PublishOnUIThread returns. It stays null unless a
            // subscriber set DialogResult on this instance while handling the message.
            return messageToPublish.DialogResult;
        }
    }
}
