/*
 * Shows a four-state indicator by swapping the image of an assigned PictureBox between bundled
 * light resources, and can attach tooltip text to that picture. Assign Picture before setting
 * State: a state set while no picture is assigned is dropped, not stored. Assigning a different
 * picture sets a flag, so the next State assignment redraws even when the state value is
 * unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PelneLia.CustomGuiControl
{
    class StatusLight
    {
        public enum Status
        {
            Off = 0,
            Green,
            Yellow,
            Red
        };

        /// <summary>
        /// Set when Picture changes to a different control. It forces the next State assignment to
        /// load an image even if the state is the same, and is cleared after that load.
        /// </summary>
        private bool newPicture;
        private string toolTipText = "";

        private Status status;
        private PictureBox picture;
        private ToolTip toolTip;

        public PictureBox Picture
        {
            get { return picture; }
            set
            {
                // Reassigning the same control leaves the flag false, so an unchanged state is not
                // reloaded.
                newPicture = (picture != value);
                picture = value;
                if (picture != null)
                {
                    picture.SizeMode = PictureBoxSizeMode.StretchImage;
                    // A tooltip is created per assigned picture, carrying the current text; the
                    // previous one is released.
                    if (toolTip != null)
                        toolTip.Dispose();
                    toolTip = new ToolTip();
                    toolTip.SetToolTip(picture, toolTipText);
                }
            }
        }

        public Status State
        {
            get { return status; }
            set
            {
                if (picture != null)
                {
                    if (newPicture || status != value)
                    {
                        status = value;
                        Image replacement = null;
                        switch (status)
                        {
                            case Status.Off:
                                replacement = Resources.grey_light;
                                break;
                            case Status.Green:
                                replacement = Resources.green_light;
                                break;
                            case Status.Yellow:
                                replacement = Resources.yellow_light;
                                break;
                            case Status.Red:
                                replacement = Resources.red_light;
                                break;

                        }
                        // Null only for a value outside the four enum members; the picture then
                        // keeps its old image, but status still takes the new value.
                        if (replacement != null)
                        {
                            picture.Image = replacement;
                            picture.Invalidate();
                        }
                        newPicture = false;
                    }
                }
            }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                // Null and empty both clear: the text becomes empty and every tooltip on the
                // ToolTip is removed, but the ToolTip itself is kept for a later non-empty value.
                if (string.IsNullOrEmpty(value))
                {
                    toolTipText = "";
                    if (toolTip != null)
                    {
                        toolTip.RemoveAll();
                    }
                }
                else
                {
                    toolTipText = value;
                    // Without a picture the text is only stored; the Picture setter applies it
                    // when a picture is assigned.
                    if (toolTip != null && picture != null)
                    {
                        toolTip.SetToolTip(picture, toolTipText);
                    }
                }
            }
        }
    }
}
