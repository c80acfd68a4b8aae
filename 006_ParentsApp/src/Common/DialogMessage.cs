/*
 * Builds dialog text, either a message followed by a location-ID-code line on a new line, or a
 * message whose literal (CR) markers become newlines.
 */
using System;

namespace ParentsApp.Common
{
    /// <summary>
    /// ダイアログメッセージの定義
    /// </summary>
    public class DialogMessage
    {
        public DialogMessage(string location, string locationID, string code, string msg)
        {
            string newLine = Environment.NewLine;
            Message = string.Format($"{msg}{newLine}{location}-{locationID}-{code}");
        }

        public DialogMessage(string msg)
        {
            string newLine = Environment.NewLine;
            Message = msg.Replace("(CR)", newLine);
        }

        public string Message { get; set; }
    }
}
