/*
 * Convert parses the bound value as a MiDropPopDialogType and passes the parameter to one of five
 * private helpers, one per dialog kind. Each helper checks the parameter against "Title", "Tip"
 * and "Right" and fetches a fixed key through ResourcesHelper.Resources. CancelAllTask and
 * CancelAllDevieAllTask share one helper and so show identical wording. Four dialogs label the
 * confirm button with OKButton, while MiracastSet uses ToSetting. An unparsable type, an unhandled
 * type or an unknown part gives an empty string.
 */
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Xaml.Data;
using System;

namespace ContinuityAppControlCenter.Converters.LanviRaConverter
{
    /// <summary>
    /// Supplies the wording for task dialogs by MiDropPopDialogType. The parameter picks the
    /// part: "Title", "Tip", or "Right" for the confirm button.
    /// </summary>
    internal class LanviRaTaskPopPageTextConverter : IValueConverter
    {
        /// <summary>
        /// The three ifs are independent rather than chained; since param can equal only one
        /// literal, at most one assignment runs. A null param matches none and returns "".
        /// </summary>
        private string CancelTaskConverter(string param)
        {
            string result = "";

            if (param == "Title")
            {
                result = ResourcesHelper.Resources("CancelSending/Text");
            }

            if (param == "Tip")
            {
                result = ResourcesHelper.Resources("TheOtherPartyWillNotReceiveTheFile/Text");
            }

            if (param == "Right")
            {
                result = ResourcesHelper.Resources("OKButton/Text");
            }

            return result;
        }

        /// <summary>
        /// Serves both the single-device and all-devices cancel-all dialogs, so changing this text
        /// changes both.
        /// </summary>
        private string CannelAllTaskConverter(string param)
        {
            string result = "";

            if (param == "Title")
            {
                result = ResourcesHelper.Resources("CancelAllTasks/Text");
            }

            if (param == "Tip")
            {
                result = ResourcesHelper.Resources("YouWillCancelAllTaskAboutTheDevice/Text");
            }

            if (param == "Right")
            {
                result = ResourcesHelper.Resources("OKButton/Text");
            }

            return result;
        }

        /// <summary>
        /// The only helper whose confirm label is not OKButton; its Right text leads to settings
        /// instead.
        /// </summary>
        private string MiracastSetConverter(string param)
        {
            string result = "";

            if (param == "Title")
            {
                result = ResourcesHelper.Resources("FileCanNotSend/Text");
            }

            if (param == "Tip")
            {
                result = ResourcesHelper.Resources("MiracastSetting/Text");
            }

            if (param == "Right")
            {
                result = ResourcesHelper.Resources("ToSetting/Text");
            }

            return result;
        }

        /// <summary>
        /// Wording for the disconnect confirmation; the Right part reuses the shared OKButton text.
        /// </summary>
        private string DisconnectAdvancedConverter(string param)
        {
            string result = "";

            if (param == "Title")
            {
                result = ResourcesHelper.Resources("DisconnectCrossScreenCollaboration/Text");
            }

            if (param == "Tip")
            {
                result = ResourcesHelper.Resources("WhetherToDisconnectDevice/Text");
            }

            if (param == "Right")
            {
                result = ResourcesHelper.Resources("OKButton/Text");
            }

            return result;
        }

        /// <summary>
        /// Wording for cancelling a receive, as opposed to CancelTaskConverter, which covers
        /// cancelling a send.
        /// </summary>
        private string CancleReciveTaskConverter(string param)
        {
            string result = "";

            if (param == "Title")
            {
                result = ResourcesHelper.Resources("CancelReceiving/Text");
            }

            if (param == "Tip")
            {
                result = ResourcesHelper.Resources("YouWillNotBeAbleToReceiveThisFile/Text");
            }

            if (param == "Right")
            {
                result = ResourcesHelper.Resources("OKButton/Text");
            }

            return result;
        }
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            string result = string.Empty;
            var paramEnum = parameter as string;

            // value must be non-null because ToString() is called on it.
            if (Enum.TryParse(value.ToString(), out EnumDefinition.MiDropPopDialogType type))
            {
                // A dialog type with no case here returns the initial empty string for every part.
                switch(type)
                {
                    case EnumDefinition.MiDropPopDialogType.CancelTask:
                        result = CancelTaskConverter(paramEnum);
                        break;
                    case EnumDefinition.MiDropPopDialogType.CancelAllTask:
                    case EnumDefinition.MiDropPopDialogType.CancelAllDevieAllTask:
                        result = CannelAllTaskConverter(paramEnum);
                        break;
                    case EnumDefinition.MiDropPopDialogType.MiracastSet:
                        result = MiracastSetConverter(paramEnum);
                        break;
                    case EnumDefinition.MiDropPopDialogType.DisconnectAdvanced:
                        result = DisconnectAdvancedConverter(paramEnum);
                        break;
                    case EnumDefinition.MiDropPopDialogType.CancelReceiveTask:
                        result = CancleReciveTaskConverter(paramEnum);
                        break;

                }
            }
            // Always a string, never null.
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
