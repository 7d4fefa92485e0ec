using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Drawing2D;

namespace WinTimer {
	public class AboutForm : System.Windows.Forms.Form{

		Label lblProductName;
		Label lblCopyright;
		Label lblAuthor;
		LinkLabel llWebPage;
		Button btnOK;

		Point Origin;
		Point Ret;
		Point ParentLoc;
		
		private System.ComponentModel.Container components = null;

		public AboutForm(System.Drawing.Point ParentLocation){

			InitializeComponent();

			ParentLoc = ParentLocation;

		}

		protected override void Dispose( bool disposing ){
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}		
		private void InitializeComponent(){

	
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.lblProductName = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.llWebPage = new System.Windows.Forms.LinkLabel();
			this.btnOK = new System.Windows.Forms.Button();

			SuspendLayout();
			this.lblProductName.AutoSize = true;
			this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProductName.Location = new System.Drawing.Point(119, 8);
			this.lblProductName.Name = "label1";
			this.lblProductName.Size = new System.Drawing.Size(156, 27);
			this.lblProductName.TabIndex = 0;
			this.lblProductName.Text = "WinTimer V1.0";
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.Location = new System.Drawing.Point(20, 64);
			this.lblCopyright.Name = "label2";
			this.lblCopyright.Size = new System.Drawing.Size(384, 22);
			this.lblCopyright.TabIndex = 1;
			this.lblCopyright.Text = "Copyright (C) 2004 ObroTor All Rights Reserved";
			this.lblAuthor.AutoSize = true;
			this.lblAuthor.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAuthor.Location = new System.Drawing.Point(132, 40);
			this.lblAuthor.Name = "label3";
			this.lblAuthor.Size = new System.Drawing.Size(161, 22);
			this.lblAuthor.TabIndex = 2;
			this.lblAuthor.Text = "Author: John Doe";
			this.llWebPage.AutoSize = true;
			this.llWebPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.llWebPage.Location = new System.Drawing.Point(74, 88);
			this.llWebPage.Name = "linkLabel1";
			this.llWebPage.Size = new System.Drawing.Size(277, 27);
			this.llWebPage.TabIndex = 3;
			this.llWebPage.TabStop = true;
			this.llWebPage.Text = "http://www.timer-vendor.example";
			this.llWebPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llWebPage_LinkClicked);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(175, 136);
			this.btnOK.Name = "button1";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(424, 176);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.llWebPage);
			this.Controls.Add(this.lblAuthor);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblProductName);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DlgAbout";
			this.ShowInTaskbar = false;
			this.Text = "About WinTimer";

			ResumeLayout(false);


		}

		protected override void OnLoad(EventArgs e) {

			base.OnLoad(e);

			Location = ParentLoc;
		}


		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {

			base.OnMouseDown (e);

			if (e.Button == MouseButtons.Left) {

				// Offset from the cursor to the window corner; OnMouseMove adds it back, so the
				// window keeps the point where it was grabbed.
				Origin = new Point(Location.X - Control.MousePosition.X, Location.Y - Control.MousePosition.Y);

			}

		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {

			base.OnMouseMove (e);

			if (e.Button == MouseButtons.Left) {

				Ret = Control.MousePosition;
				Ret.Offset(Origin.X, Origin.Y);
				this.Location = Ret;

			}

		}
		private void llWebPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

			Process.Start(llWebPage.Text);
		}		
	}
	
}
