using System.Windows.Forms;
using System.Drawing;

namespace PelneLia {
    public class RichTextEditHelper {
        private RichTextBox textbox;
        private uint addedLines;
        private Color color;

        public RichTextEditHelper(RichTextBox textbox) {
            this.textbox = textbox;
            // Remembers the box's selection colour at creation as the default for the plain Append
            // methods.
            this.color = textbox.SelectionColor;
        }

        /// <summary>
        /// Append the text with the current color
        /// </summary>
        /// <param name="text"></param>
        public void AppendText(string text) {
            // A null box or empty text writes nothing and does not count a line.
            if (textbox != null && !string.IsNullOrEmpty(text)) {
                // SelectionColor at the end of the text sets the colour of what AppendText adds
                // next.
                if (textbox.SelectionColor != color){
                    textbox.SelectionColor = color;
                }
                textbox.AppendText(text);
            }
        }

        /// <summary>
        /// Add a line to the text using the current set color
        /// </summary>
        /// <param name="text"></param>
        public void AppendLine(string text){
            if (textbox != null && !string.IsNullOrEmpty(text)){
                if (textbox.SelectionColor != color){
                    textbox.SelectionColor = color;
                }
                // Lines end in "\r\n"; addedLines counts only lines added here, not lines typed or
                // wrapped in the box.
                textbox.AppendText(string.Format("{0}\r\n", text));
                addedLines++;
            }
        }

        /// <summary>
        /// Add a line of text with the given color.
        /// </summary>
        /// <param name="text">The text to add.</param>
        /// <param name="textColour">The color to use for the text.</param>
        public void AppendLineColour(string text, Color textColour){
            if (textbox != null && !string.IsNullOrEmpty(text)){
                if (textbox.SelectionColor != textColour){
                    textbox.SelectionColor = textColour;
                }
                textbox.AppendText(string.Format("{0}\r\n", text));
                addedLines++;
            }
        }

        /// <summary>
        /// Sets red without restoring it; the next plain Append switches back to the default
        /// colour.
        /// </summary>
        public void AppendLineRed(string text) {
            if (textbox != null && !string.IsNullOrEmpty(text)) {
                textbox.SelectionColor = System.Drawing.Color.Red;
                textbox.AppendText(string.Format("{0}\r\n", text));
                addedLines++;
            }
        }

        public void AppendLineGreen(string text) {
            if (textbox != null && !string.IsNullOrEmpty(text)) {
                textbox.SelectionColor = System.Drawing.Color.Green;
                textbox.AppendText(string.Format("{0}\r\n", text));
                addedLines++;
            }
        }

        /// <summary>
        /// Add bold text to the text box.
        /// </summary>
        /// <param name="text"></param>
        public void AppendTextBold(string text) {
            if (textbox != null && !string.IsNullOrEmpty(text)) {
                if (textbox.SelectionColor != color) {
                    textbox.SelectionColor = color;
                }
                var currentFont = textbox.Font;

                // Bold is based on the box's base Font, not the current selection font, and the
                // base font is put back afterwards.
                textbox.SelectionFont = new System.Drawing.Font(currentFont, FontStyle.Bold);
                textbox.AppendText(text);
                textbox.SelectionFont = currentFont;
            }
        }

        /// <summary>
        /// Add a line break
        /// </summary>
        public void AppendLineBreak(){
            if(textbox != null){
                textbox.AppendText("\r\n");
                addedLines++;
            }
        }

        /// <summary>
        /// Clear the textbox and reset the line count
        /// </summary>
        public void Clear(){
            // Unlike the other methods, this does not check for a null box.
            textbox.Clear();
            addedLines = 0;
        }

        /// <summary>
        /// Returns the number of lines added to the text box text.
        /// </summary>
        public uint Lines{
            get { return addedLines; }
        }

        public RichTextBox TextBox {
            get { return textbox; }
        }
    }
}
