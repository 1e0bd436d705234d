/*
 * Custom-paints a GroupBox: it fills the background, draws the caption at the left padding, and
 * draws a border whose top edge breaks around the caption.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OFV6_SP.Helpers
{
    public class UiHelper
    {
        public GroupBox DrawGroupBox(GroupBox box, Graphics g, Color textColor, Color borderColor, Color backgroundColor)
        {
            if (box != null)
            {
                Brush textBrush = new SolidBrush(textColor);
                Brush borderBrush = new SolidBrush(borderColor);
                Pen borderPen = new Pen(borderBrush);
                SizeF strSize = g.MeasureString(box.Text, box.Font);
                // The frame starts half a text height down so the top edge runs through the middle
                // of the caption. With a 16-pixel caption, rect starts 8 pixels down and is 9
                // pixels shorter; width and height lose 1 so the right and bottom lines stay
                // inside.
                var rect = new Rectangle(box.ClientRectangle.X, box.ClientRectangle.Y + (int)(strSize.Height / 2), box.ClientRectangle.Width - 1, box.ClientRectangle.Height - (int)(strSize.Height / 2) - 1);

                g.Clear(backgroundColor);
                var groupBoxBck = new SolidBrush(SystemColors.Control);
                g.FillRectangle(groupBoxBck, rect);
                g.DrawString(box.Text, box.Font, textBrush, box.Padding.Left, 0);

                g.DrawLine(borderPen, rect.Location, new Point(rect.X, rect.Y + rect.Height));
                g.DrawLine(borderPen, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                g.DrawLine(borderPen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                // The top edge is drawn in two pieces, up to Padding.Left and then from the
                // caption's right end, which leaves a gap as wide as the caption.
                g.DrawLine(borderPen, new Point(rect.X, rect.Y), new Point(rect.X + box.Padding.Left, rect.Y));

                g.DrawLine(borderPen, new Point(rect.X + box.Padding.Left + (int)strSize.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y));

                groupBoxBck.Dispose();
                borderPen.Dispose();
                borderBrush.Dispose();
                textBrush.Dispose();
            }

            // A null box draws nothing, and null is returned.
            return box;
        }
    }
}
