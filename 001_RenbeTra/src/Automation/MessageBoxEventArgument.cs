/*
 * Carries the six arguments of a MessageBox.Show call as public fields, so whatever handles the
 * application's message-box event can show the box and return its DialogResult.
 */
using System.Windows.Forms;

namespace RenbeTra.Automation
{
    /// <summary>
    /// What a message box shows: the arguments of MessageBox.Show.
    /// </summary>
    public class MessageBoxEventArgument
    {
        public string _Text;
        public string _Caption;
        public MessageBoxButtons _Buttons;
        public MessageBoxIcon _Icon;
        public MessageBoxDefaultButton _DefaultButton;
        /// <summary>
        /// _Application.ShowMessage always passes 0 here, which sets no MessageBoxOptions flag.
        /// </summary>
        public MessageBoxOptions _Options;

        public MessageBoxEventArgument(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            _Text = text;
            _Caption = caption;
            _Buttons = buttons;
            _Icon = icon;
            _DefaultButton = defaultButton;
            _Options = options;
        }
    }
}
