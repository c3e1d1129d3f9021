/*
 * Paints the group box itself. It fills the clipped background, draws a frame with cut corners in
 * half-transparent ForeColor whose top edge breaks around the caption, and then draws the caption
 * inside that break.
 */
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;

namespace GalleNia.SEControls
{
	internal class SESkinGroupBox : GroupBox
    {
		private Color borderColor;
		public SESkinGroupBox()
        {
			borderColor = Color.Black;
		}

        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                this.borderColor = value;
            }
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {	
			// Fill Background
			e.Graphics.FillRectangle(new SolidBrush(BackColor), e.ClipRectangle);
            Size Size = TextRenderer.MeasureText(this.Text, Font);
			
			// The polyline starts at x=10 on the caption's midline, runs left, down, across the
			// bottom, up the right side and back along the top to caption width + 20. rad cuts
			// each corner with a 4-pixel diagonal.
			Point[] dd = new Point[10];
			int rad= 4;
			
			dd[0].X = 10; 			         dd[0].Y = Size.Height / 2;
			dd[1].X = rad; 			         dd[1].Y = Size.Height / 2;
			dd[2].X = 0;   			         dd[2].Y = Size.Height / 2 + rad;
			dd[3].X = 0;   			         dd[3].Y = ClientRectangle.Height - 1 - rad;
			dd[4].X = rad; 			         dd[4].Y = ClientRectangle.Height - 1;
			dd[5].X = ClientRectangle.Width - rad - 1; dd[5].Y = ClientRectangle.Height - 1;
			dd[6].X = ClientRectangle.Width - 1; dd[6].Y = ClientRectangle.Height - 1 - rad;
			dd[7].X = ClientRectangle.Width - 1; dd[7].Y = Size.Height / 2 + rad;
			dd[8].X = ClientRectangle.Width - 1 - rad; dd[8].Y = Size.Height / 2;
			dd[9].X = 10 + Size.Width + 10; 	  dd[9].Y = Size.Height / 2;

			Color colorBorder = Color.FromArgb(128, ForeColor.R, ForeColor.G, ForeColor.B); 
			e.Graphics.DrawLines(new Pen(colorBorder), dd);
			
			// For a caption measuring 60x14, the gap spans x=10..90 and the text box spans
			// x=15..85, so the caption sits inside the gap.
			Rectangle r = new Rectangle(15, 0, Size.Width + 10, Size.Height);
            e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor),  r);
		}
    }
}
