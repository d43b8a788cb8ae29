using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace XControls
{
    /// <summary>
    /// A text box for numbers with a decimal point: typed and pasted text is taken only if it is
    /// made of digits, one period and a leading minus sign.
    /// </summary>
    public class NumberTextBoxWithPeriod : TextBox
    {
        public NumberTextBoxWithPeriod()
        {
            DataObject.AddPastingHandler(this, OnPaste);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (!IsAcceptable(ProposedText(e.Text)))
                e.Handled = true;
            base.OnPreviewTextInput(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // A space never reaches PreviewTextInput, so it is refused here.
            if (e.Key == Key.Space)
                e.Handled = true;
            base.OnPreviewKeyDown(e);
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetData(typeof(string)) as string;
            if (text == null || !IsAcceptable(ProposedText(text)))
                e.CancelCommand();
        }

        private string ProposedText(string input)
        {
            string text = Text ?? string.Empty;
            int start = SelectionStart;
            return text.Substring(0, start) + input + text.Substring(start + SelectionLength);
        }

        private static bool IsAcceptable(string text)
        {
            bool period = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsDigit(c))
                    continue;
                if (c == '.' && !period)
                {
                    period = true;
                    continue;
                }
                if (c == '-' && i == 0)
                    continue;
                return false;
            }
            return true;
        }
    }
}
