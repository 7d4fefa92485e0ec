/*
 * A flat button clipped to an ellipse. It is black when enabled, light gray when disabled and dark
 * blue under the cursor, and the hover colours change only while it is enabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WinTimer  {
	public class RoundButton : Button {
		
		public RoundButton(){
		}
		protected override void OnEnabledChanged(EventArgs e) {

			base.OnEnabledChanged (e);

			if (Enabled) {
				
				this.BackColor = Color.Black; 
			}
			else {
				
				this.BackColor = Color.LightGray; 
			}

		}

		protected override void OnCreateControl() {

			base.OnCreateControl();	
		
			FlatStyle=FlatStyle.Flat; 
			GraphicsPath CirclePath = new GraphicsPath(); 
			// The clip is built once from the size at creation, so later resizing keeps the old
			// shape; for 38x38 the ellipse spans 2 to 37 on each axis.
			CirclePath.AddEllipse(2, 2, Width-3, Height-3); 
			this.Region= new Region(CirclePath); 
			CirclePath.Dispose();
		}

		protected override void OnMouseEnter(EventArgs e) {

			base.OnMouseEnter (e);

			if (Enabled) {
				this.BackColor = Color.DarkBlue; 
			}

		}

		protected override void OnMouseLeave(EventArgs e) {

			base.OnMouseLeave (e);

			if (Enabled) {
				this.BackColor = Color.Black; 
			}

		}

	}	
	
}
