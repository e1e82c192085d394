/*
 * Shows one chat message as a table cell: UpdateConfiguration applies a config to the background,
 * message text and optional time label, and SetData keeps the action and prints its Unix timestamp
 * as a 12-hour time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace FizzUI.Components
{
    public class UIChatCellView : UITableViewCell
    {
        [SerializeField]
        protected Image backgroundImage;

        [SerializeField]
        protected TextWithEmoji messageLabel;

        [SerializeField]
        protected Text timeLabel;

        protected PELRERO.Actions.FIZZAction _model;

        public RectTransform messageRect
        {
            get
            {
                return messageLabel.GetComponent<RectTransform>();
            }
        }

        public void UpdateConfiguration(Config.UIChatCellViewConfig config)
        {
            backgroundImage.UpdateConfiguration(config.backgroundImageConfig);
            messageLabel.UpdateConfiguration(config.messageLabelConfig);

            // The time label is optional, and both methods skip it when it is unassigned.
            if (timeLabel != null)
                timeLabel.UpdateConfiguration(config.timeLabelConfig);
        }

        public virtual void SetData(PELRERO.Actions.FIZZAction model)
        {
            _model = model;

            if (timeLabel != null)
            {
                DateTime dateTime = Utils.GetDateTimeFromUnixTime(_model.UnixTimeStamp);
                // A time of 14:05 prints as "02:05 PM" under the current culture.
                timeLabel.text = string.Format("{0:hh:mm tt}", dateTime);
            }
        }
    }
}
