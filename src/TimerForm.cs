/*
 * Runs a small always-on-top countdown timer. The H, M and S round buttons build a duration, Start
 * records it with the current time, and OnTimer recomputes the time left from the clock each
 * second until it reaches zero. At zero the window is shown, the top buttons are disabled, the
 * buzzer loops and FlashTimer starts; a later Start or Clr press silences the sound and calls
 * EndAlarm. Hours, Minutes and Seconds are the one display state that OnPaint reads. The window
 * can hide to a tray icon, and the Show and Hide menu items are kept opposite.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;

namespace WinTimer {
	public partial class TimerForm : System.Windows.Forms.Form	{

		/// <summary>
		/// The values shown on screen; the buttons edit them, and while the countdown runs OnTimer
		/// overwrites them with the time left.
		/// </summary>
		int Hours = 0;
		int Minutes = 0;
		int Seconds = 0;

		Point Origin;

		/// <summary>
		/// StartTime and Time are fixed when Start is pressed; OnTimer derives TimeLeft from them
		/// rather than counting ticks.
		/// </summary>
		DateTime StartTime;
		TimeSpan TimeLeft;
		TimeSpan Time;

		Font TimeFont = new Font("Times New Roman", 36, FontStyle.Bold);
		Font LabelFont = new Font("Courier New", 12, FontStyle.Bold);

		/// <summary>
		/// Whole WAV files read from embedded resources and passed to PlaySound with SND_MEMORY.
		/// </summary>
		byte[] byBeep, byKeypress;

		[DllImport("kernel32.dll")]
		static extern bool Beep(int dw, int dw2);

		/// <summary>
		/// Takes the sound as a byte array so SND_MEMORY can play a file held in memory; a null
		/// sound stops whatever is playing.
		/// </summary>
		[DllImport("Winmm.dll")]
		public static extern bool PlaySound(byte[] pszSound, uint hMod, uint fdwSound);

		enum PlaySoundFlags : uint {
		
			SND_SYNC = 0x0000,			/* play synchronously (default) */
            SND_ASYNC = 0x0001,			/* play asynchronously */
            SND_NODEFAULT = 0x0002,      /* silence not default, if sound not found */
            SND_MEMORY = 0x0004,  		/* pszSound points to a memory file */
            SND_LOOP = 0x0008,         	/* loop the sound until next sndPlaySound */
            SND_NOSTOP = 0x0010,       	/* don't stop any currently playing sound */
            SND_NOWAIT = 0x00002000,   	/* don't wait if the driver is busy */
            SND_ALIAS = 0x00010000,    	/* name is a registry alias */
            SND_ALIAS_ID = 0x00110000, 	/* alias is a predefined ID */
            SND_FILENAME = 0x00020000, 	/* name is file name */
            SND_RESOURCE = 0x00040004 	/* name is resource name or atom */

		};

		/// <summary>
		/// CountdownTimer ticks every 1000 ms. SynchronizingObject = this raises Elapsed on the UI
		/// thread, so handlers may touch controls.
		/// </summary>
		System.Timers.Timer CountdownTimer;
		System.Windows.Forms.Button btnHide;
		System.Windows.Forms.Button btnAbout;
		RoundButton btnStart;
		RoundButton btnClr;
		RoundButton btnHour;
		RoundButton btnMinute;
		RoundButton btnSecond;

		System.Windows.Forms.NotifyIcon sysTray;
		System.Windows.Forms.ContextMenu sysMenu;
		System.Windows.Forms.MenuItem MenuHide;
		System.Windows.Forms.MenuItem MenuShow;
		System.Windows.Forms.MenuItem MenuAbout;
		System.Windows.Forms.MenuItem MenuExit;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Created in OnLoad. Flash uses it to draw the flash outside OnPaint.
		/// </summary>
		Graphics g;
		Brush FlashBrush = new SolidBrush(Color.FromArgb(0, 254, 254));
		/// <summary>
		/// Flips every FlashTimer tick to pick the flash phase.
		/// </summary>
		bool Mask;
		System.Timers.Timer FlashTimer;
		/// <summary>
		/// True from the moment the countdown reaches zero until EndAlarm; Start and Clr check it
		/// to end the alarm.
		/// </summary>
		bool TimerDone = false;

		public TimerForm( ){

			InitializeComponent();

			SuspendLayout();

			btnStart = new RoundButton();
			btnStart.Size = new System.Drawing.Size(38, 38);
			// Start sits at the bottom edge: the borderless form is 127 pixels high, so it lands
			// at y 88 and its 38 pixels reach y 126.
			btnStart.Location = new Point(10, this.Height-39);
			btnStart.Text = "Start";
			btnStart.TextAlign = ContentAlignment.MiddleCenter;
			btnStart.Font = new Font("Times New Roman", 8);
			btnStart.BackColor = Color.Black;
			btnStart.ForeColor = Color.White;

			btnStart.Click += new System.EventHandler(this.btnStart_Click);
			this.Controls.Add(btnStart);

			btnClr = new RoundButton();
			btnClr.Size = new System.Drawing.Size(32, 32);
			// Each smaller button goes 5 pixels to the right and moves down by half the size
			// difference so centres line up: Clr at x 53, y+3; Hour at x 90; Minute at 121; Second
			// at 152.
			btnClr.Location = new Point(btnStart.Location.X+ 
			btnStart.Width + 5, btnStart.Location.Y + 3);
			btnClr.Text = "Clr";
			btnClr.Font = new Font("Arial Black", 8);
			btnClr.TextAlign = ContentAlignment.MiddleCenter;
			btnClr.BackColor = Color.Black;
			btnClr.ForeColor = Color.White;

			btnClr.Click += new System.EventHandler(this.btnClear_Click);
			this.Controls.Add(btnClr);

			btnHour = new RoundButton();
			btnHour.Size = new System.Drawing.Size(26, 26);
			btnHour.Location = new Point(btnClr.Location.X+ 
			btnClr.Width + 5, btnClr.Location.Y + 3);
			btnHour.Text = "H";
			btnHour.Font = new Font("Arial Black", 10);
			btnHour.TextAlign = ContentAlignment.MiddleCenter;
			btnHour.BackColor = Color.Black;
			btnHour.ForeColor = Color.White;

			btnHour.Click += new System.EventHandler(this.btnHour_Click);
			this.Controls.Add(btnHour);

			btnMinute = new RoundButton();
			btnMinute.Size = new System.Drawing.Size(26, 26);
			btnMinute.Location = new Point(btnHour.Location.X + 
			btnHour.Width + 5, btnHour.Location.Y);
			btnMinute.Text = "M";
			btnMinute.Font = new Font("Arial Black", 10);
			btnMinute.TextAlign = ContentAlignment.MiddleCenter;
			btnMinute.BackColor = Color.Black; 
			btnMinute.ForeColor = Color.White;

			btnMinute.Click += new System.EventHandler(this.btnMinute_Click);
			this.Controls.Add(btnMinute);

			btnSecond = new RoundButton();
			btnSecond.Size = new System.Drawing.Size(26, 26);
			btnSecond.Location = new Point(btnMinute.Location.X + 
			btnMinute.Width + 5, btnMinute.Location.Y);
			btnSecond.Text = "S";
			btnSecond.Font = new Font("Arial Black", 10);
			btnSecond.TextAlign = ContentAlignment.MiddleCenter;
			btnSecond.BackColor = Color.Black; 
			btnSecond.ForeColor = Color.White;

			btnSecond.Click += new System.EventHandler(this.btnSecond_Click);
			this.Controls.Add(btnSecond);

			// Double buffering keeps the once-a-second Invalidate from flickering the painted
			// time.
			SetStyle(ControlStyles.DoubleBuffer | 
					 ControlStyles.AllPaintingInWmPaint |
					 ControlStyles.UserPaint, true);

			ResumeLayout();

			Assembly assembly = this.GetType().Assembly;
			// This overload prefixes the name with the type's namespace; a missing resource
			// returns null and the constructor then throws at stream.Length.
			Stream stream = assembly.GetManifestResourceStream(this.GetType(), "buzzer.wav");
			
			byBeep = new byte[stream.Length];
			stream.Read(byBeep,0,(int)stream.Length);
			stream.Close();
			
			stream = assembly.GetManifestResourceStream(this.GetType(), "keypress.wav");
			byKeypress = new byte[stream.Length];
			stream.Read(byKeypress,0,(int)stream.Length);
			stream.Close();

			// SND_ASYNC reads the sound after PlaySound returns, so the GC must never move it.
			GCHandle.Alloc(byBeep, GCHandleType.Pinned);
			GCHandle.Alloc(byKeypress, GCHandleType.Pinned);

			ToolTip ToolTipX = new ToolTip();
			ToolTipX.SetToolTip(this.btnHide, "Hide");  
			ToolTipX.SetToolTip(this.btnAbout, "About");  
			ToolTipX.SetToolTip(this.btnStart, "Start/Stop");  
			ToolTipX.SetToolTip(this.btnClr, "Clear");  
			ToolTipX.SetToolTip(this.btnHour, "Increment Hour");  
			ToolTipX.SetToolTip(this.btnMinute, "Increment Minute");  
			ToolTipX.SetToolTip(this.btnSecond, "Increment Second");  

			// Start state: no timer running, Start disabled until a digit is set, and the tray
			// icon that InitializeComponent made visible is hidden again while the window shows.
			FlashTimer.Enabled = false;
			CountdownTimer.Enabled = false;
			btnStart.Enabled = false;

			sysTray.Visible = false;
			MenuShow.Visible =false;

		}
		protected override void OnLoad(EventArgs e) {

			base.OnLoad(e);
			// One Graphics object is kept for the form's lifetime; Flash draws through it
			// directly, outside the double-buffered OnPaint.
			g = CreateGraphics();
			btnClr.Focus();
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {

			base.OnMouseDown (e);

			// The offset from the cursor to the window's corner, kept while dragging.
			if (e.Button == MouseButtons.Left) {

				Origin = new Point(Location.X - Control.MousePosition.X, Location.Y - Control.MousePosition.Y);

			}

		}

		/// <summary>
		/// Moves the window to the cursor plus Origin: with the window at (100,50) and the press at
		/// (130,60), Origin is (-30,-10); a cursor at (140,70) then puts the window at (110,60).
		/// </summary>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {

			base.OnMouseMove (e);

			if (e.Button == MouseButtons.Left) {

				Point Ret = Control.MousePosition;
				Ret.Offset(Origin.X, Origin.Y);
				this.Location = Ret;

			}

		}


		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing ){
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the top buttons, both timers, the tray icon and its menu. The tray icon is
		/// registered in components, so Dispose also disposes it, and the same menu serves as both
		/// the tray's and the form's right-click menu.
		/// </summary>
		private void InitializeComponent(){

			components = new System.ComponentModel.Container();

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimerForm));
			this.btnHide = new System.Windows.Forms.Button();
			this.CountdownTimer = new System.Timers.Timer();
			this.btnAbout = new System.Windows.Forms.Button();
			this.sysTray = new System.Windows.Forms.NotifyIcon(this.components);
			this.sysMenu = new System.Windows.Forms.ContextMenu();

			this.MenuHide = new System.Windows.Forms.MenuItem();
			this.MenuShow = new System.Windows.Forms.MenuItem();
			this.MenuAbout = new System.Windows.Forms.MenuItem();
			this.MenuExit = new System.Windows.Forms.MenuItem();

			this.FlashTimer = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.CountdownTimer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashTimer)).BeginInit();
			this.SuspendLayout();
			this.btnHide.BackColor = System.Drawing.Color.LightSeaGreen;
			this.btnHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnHide.ForeColor = System.Drawing.Color.White;
			this.btnHide.Location = new System.Drawing.Point(198, 2);
			this.btnHide.Name = "btnClose";
			this.btnHide.Size = new System.Drawing.Size(20, 20);
			this.btnHide.TabIndex = 0;
			this.btnHide.TabStop = false;
			this.btnHide.Text = "H";
			this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
			this.CountdownTimer.Interval = 1000;
			this.CountdownTimer.SynchronizingObject = this;
			this.CountdownTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimer);
			this.btnAbout.BackColor = System.Drawing.Color.LightSeaGreen;
			this.btnAbout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAbout.ForeColor = System.Drawing.Color.White;
			this.btnAbout.Location = new System.Drawing.Point(179, 2);
			this.btnAbout.Name = "btnAbout";
			this.btnAbout.Size = new System.Drawing.Size(20, 20);
			this.btnAbout.TabIndex = 1;
			this.btnAbout.TabStop = false;
			this.btnAbout.Text = "A";
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);

			this.sysTray.ContextMenu = this.sysMenu;
			this.sysTray.Icon = ((System.Drawing.Icon)(resources.GetObject("sysTray.Icon")));
			this.sysTray.Text = "WinTimer";
			this.sysTray.Visible = true;
			this.sysTray.DoubleClick += new System.EventHandler(this.sysTray_DoubleClick);

			this.sysMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {

														this.MenuHide,
														this.MenuShow,
														this.MenuAbout,
														this.MenuExit});
			
			this.MenuHide.Index = 0;
			this.MenuHide.Text = "Hide";
			this.MenuHide.Click += new System.EventHandler(this.MenuHide_Click);
			
			this.MenuShow.Index = 1;
			this.MenuShow.Text = "Show";
			this.MenuShow.Visible = false;
			this.MenuShow.Click += new System.EventHandler(this.MenuShow_Click);

			this.MenuAbout.Index = 2;
			this.MenuAbout.Text = "About";
			this.MenuAbout.Click += new System.EventHandler(this.MenuAbout_Click);

			this.MenuExit.Index = 3;
			this.MenuExit.Text = "Exit";
			this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);

			this.FlashTimer.Interval = 500;
			this.FlashTimer.SynchronizingObject = this;
			this.FlashTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.Flash);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(221, 127);
			this.ContextMenu = this.sysMenu;
			this.Controls.Add(this.btnAbout);
			this.Controls.Add(this.btnHide);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "WinTimer";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.CountdownTimer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlashTimer)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) {

			TimerForm f = new TimerForm();

			// With "hidden", HideToTray() sends the app to the tray. Run() without a form keeps the
			// loop alive until Application.Exit.
			if ((args.Length > 0) && (args[0] == "hidden")) {

				f.HideToTray();
				Application.Run();

			}
			else {

				Application.Run(f);

			}

		}
		/// <summary>
		/// Draws the column titles and the time as two-digit fields, so 1, 5 and 7 show as
		/// 01:05:07; Hours stays below 100 because the H button wraps at 99.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {

			base.OnPaint(e);

			string myTime;
			
			myTime = Hours.ToString("D2") + ":" + Minutes.ToString("D2") + ":" +
					 Seconds.ToString("D2");

			string Title;
				
			Title = "Hour  Minute Second";

			e.Graphics.DrawString(Title, LabelFont,
								  Brushes.Black,
								  new Point(15,28));

			e.Graphics.DrawString(myTime, TimeFont,
								  Brushes.Black,
								  new Point(5,35));

		}

		private void btnHide_Click(object sender, System.EventArgs e) {
		
			HideToTray();
		}
		private void btnStart_Click(object sender, System.EventArgs e) {

			// Silences whatever is playing, including the looping buzzer, before the key click
			// starts asynchronously.
			PlaySound( null, 0, 0 ); 
			PlaySound(byKeypress, 0, (uint)(PlaySoundFlags.SND_MEMORY | PlaySoundFlags.SND_ASYNC));

			// Starting again after the alarm ends it.
			if (TimerDone) {

				EndAlarm();
			}

			// Stop keeps the remaining time in Hours, Minutes and Seconds, so Start resumes.
			if (CountdownTimer.Enabled) {

				CountdownTimer.Enabled = false;
				btnStart.Text = "Start";
			}
			else {

				// Example: set 00:01:30, press Start, press Stop after 20 s and 00:01:10 is shown;
				// pressing Start again makes Time 70 s.
				Time = new TimeSpan(Hours, Minutes, Seconds);
				StartTime = System.DateTime.Now;
				CountdownTimer.Enabled = true;
				btnStart.Text = "Stop";
			}

		}
		private void btnClear_Click(object sender, System.EventArgs e) {
		
			PlaySound( null, 0, 0 ); 
			PlaySound(byKeypress, 0, (uint)(PlaySoundFlags.SND_MEMORY | PlaySoundFlags.SND_ASYNC));	
			
			// Clearing after the alarm also ends it.
			if (TimerDone) {

				EndAlarm();
			}

			Hours = 0;
			Minutes = 0;
			Seconds = 0;
			CountdownTimer.Enabled = false;
			// With all three fields at zero, Start stays disabled until a digit button is pressed.
			btnStart.Enabled = false;
			Invalidate();
			
		}
		private void btnHour_Click(object sender, System.EventArgs e) {
		

			PlaySound( null, 0, 0 ); 
			PlaySound(byKeypress, 0, (uint)(PlaySoundFlags.SND_MEMORY | PlaySoundFlags.SND_ASYNC));			
			
			Hours += 1;
			
			// Wraps 99 to 0; Minutes and Seconds below wrap 59 to 0. Start is enabled even when
			// the wrap leaves every field at zero, and starting then rings on the first tick.
			if (Hours > 99) {
				Hours = 0;
			}
				
			btnStart.Enabled = true;
			Invalidate();
			
		}
		private void btnMinute_Click(object sender, System.EventArgs e) {
	
			PlaySound( null, 0, 0 ); 
			PlaySound(byKeypress, 0, (uint)(PlaySoundFlags.SND_MEMORY | PlaySoundFlags.SND_ASYNC));			
	
			Minutes += 1;
			
			if (Minutes > 59) {
				Minutes = 0;
			}
				
			btnStart.Enabled = true;
			Invalidate();
			
		}
		private void btnSecond_Click(object sender, System.EventArgs e) {
		
			PlaySound( null, 0, 0 ); 
			PlaySound(byKeypress, 0, (uint)(PlaySoundFlags.SND_MEMORY | PlaySoundFlags.SND_ASYNC));			
			
			Seconds += 1;
			
			if (Seconds > 59) {
				Seconds = 0;
			}
				
			btnStart.Enabled = true;
			Invalidate();
			
		}
		private void OnTimer(object sender, System.Timers.ElapsedEventArgs e) {

			// Elapsed time comes from the clock, so late ticks never add up: Time 90 s with 20.4 s
			// gone leaves 69.6 s, which gives Minutes 1 and Seconds 9.
			TimeLeft = Time - (System.DateTime.Now - StartTime);
	
			// TotalHours is used because Hours restarts at 0 after 23; with 30 hours left this
			// shows 30, not 6.
			Hours = (int)TimeLeft.TotalHours;
			Minutes = TimeLeft.Minutes;
			Seconds = TimeLeft.Seconds;
	
			// Ticks may already be below zero because the event can arrive late; either case ends
			// the countdown.
			if (TimeLeft.Ticks <= 0) {
			
				CountdownTimer.Enabled = false;	

				Hours = 0;
				Minutes = 0;
				Seconds = 0;

				btnStart.Text = "Start";
				btnStart.Enabled = false;
				btnStart.BackColor = Color.LightGray;

				btnHide.Enabled = false;
				btnAbout.Enabled = false;

				// Brings the window back from the tray so the alarm can be seen.
				ShowFromTray();
			
				TimerDone = true;

				// SND_LOOP repeats the buzzer until the next PlaySound call, such as the null call
				// at the start of each digit, Start and Clr handler.
				PlaySound(byBeep, 0, (uint)(PlaySoundFlags.SND_MEMORY | PlaySoundFlags.SND_ASYNC | PlaySoundFlags.SND_LOOP));			
				
				FlashTimer.Enabled = true;

			}

			Invalidate();

		}
		private void btnAbout_Click(object sender, System.EventArgs e) {
			ShowAbout();
		}
		private void MenuAbout_Click(object sender, System.EventArgs e) {
			ShowAbout();
		}
		private void MenuExit_Click(object sender, System.EventArgs e) {

			// The tray icon is hidden before exit, and Application.Exit also ends the loop that
			// hidden mode starts without a form.
			sysTray.Visible = false;
			this.Close();
			Application.Exit();
			
		}

		private void sysTray_DoubleClick(object sender, System.EventArgs e) {
		
			ShowFromTray();
		}
		
		
		/// <summary>
		/// Shows the window and the Hide item. HideToTray() does the reverse, so Show and Hide are
		/// never visible together.
		/// </summary>
		private void ShowFromTray() {

			sysTray.Visible = false;
			MenuShow.Visible =false;

			Visible = true;	

			MenuHide.Visible = true;

		}

		/// <summary>
		/// The tray icon is visible only while the window is hidden, so double-click and the Show
		/// item are the way back.
		/// </summary>
		private void HideToTray() {

			sysTray.Visible = true;
			MenuShow.Visible = true;

			Visible = false;	

			MenuHide.Visible = false;
			
		}

		
		/// <summary>
		/// Ends the alarm: stops the flash, repaints and frees the top buttons.
		/// </summary>
		private void EndAlarm() {

			FlashTimer.Enabled = false;
			// The repaint covers any flash rectangle that Flash drew straight onto the window.
			Invalidate();

			btnHide.Enabled = true;
			btnAbout.Enabled = true;

			TimerDone = false;
		}

		private void MenuHide_Click(object sender, System.EventArgs e) {
			
			HideToTray();
		}
		private void MenuShow_Click(object sender, System.EventArgs e) {
		
			ShowFromTray();
		}

		/// <summary>
		/// Opens About at the timer's position and hides the timer during the modal dialog.
		/// Afterwards the timer moves to wherever the dialog was dragged and is shown, even if it
		/// was in the tray before.
		/// </summary>
		private void ShowAbout(){

			AboutForm dlgAbout = new AboutForm(Location);
					
			HideToTray();
			
			dlgAbout.ShowDialog();				
			
			Location = dlgAbout.Location;
			dlgAbout.Dispose();

			ShowFromTray();

		}

		private void Flash(object sender, System.Timers.ElapsedEventArgs e) {
				
			// When Mask is true the normal view is repainted, wiping the fill left by the previous
			// tick.
			if (Mask == true) {
				Invalidate();
			}
			else {
				// Fills the band from y 28 to 82 that covers the titles and the time; with the 500
				// ms interval, each phase lasts half a second.
				g.FillRectangle(FlashBrush, 2,28 , Width-4,54 );
			}
			
			Mask = !Mask; 
			
		}

	}

}
