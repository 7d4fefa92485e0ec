/*
 * Tests TimerForm by showing a fresh instance per test and driving it through its own controls.
 * Private fields are reached by reflection, and Application.DoEvents pumps messages between steps.
 * Assertions read the Hours, Minutes and Seconds fields and control state rather than the drawn
 * face. The modal About dialog is handled by a Windows Forms timer that runs inside the dialog's
 * message loop.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace WinTimer.Tests {
	/// <summary>
	/// Drives TimerForm as Main creates it, through its own buttons and menu items, under Xvfb.
	/// </summary>
	[TestFixture]
	public class TimerFormTests {

		/// <summary>
		/// Form under test; Open replaces it before each test and Close disposes it after.
		/// </summary>
		TimerForm f;

		[SetUp]
		public void Open() {
			f = new TimerForm();
			f.Show();
			// Lets the messages raised by Show be handled before a test reads any state.
			Pump(100);
		}

		[TearDown]
		public void Close() {
			// Both timers are switched off before Dispose so neither keeps ticking against a
			// disposed form.
			Get<System.Timers.Timer>(f, "CountdownTimer").Enabled = false;
			Get<System.Timers.Timer>(f, "FlashTimer").Enabled = false;
			f.Dispose();
		}

		static T Get<T>(object o, string name) {
			// Looks only for instance non-public fields on the object's runtime type; a wrong name
			// makes GetField return null and the test fails on GetValue.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Pumps messages until done() holds or ms pass; the timers' ticks arrive as messages.
		/// </summary>
		static void Pump(int ms, Func<bool> done = null) {
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			// done is checked before each pass, so a condition already true returns at once; with
			// no done the full ms is spent.
			while (DateTime.Now < end && (done == null || !done())) {
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		void Click(string name) {
			object o = Get<object>(f, name);
			// Every name passed in must be a MenuItem or a Button, otherwise the cast throws.
			if (o is MenuItem) {
				((MenuItem)o).PerformClick();
			}
			else {
				((Button)o).PerformClick();
			}
			Pump(20);
		}

		string Shown() {
			// Not zero-padded: one hour and two seconds read "1:0:2".
			return Get<int>(f, "Hours") + ":" + Get<int>(f, "Minutes") + ":" + Get<int>(f, "Seconds");
		}

		/// <summary>
		/// Clicks About; while the modal dialog is up, a timer hands it to act, then presses OK.
		/// </summary>
		void WhileAboutIsUp(Action<Form> act) {
			// A Windows Forms timer ticks on the UI thread, so it still fires while Click is
			// blocked inside the modal dialog.
			System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer();
			poll.Interval = 100;
			poll.Tick += delegate {
				foreach (Form o in Application.OpenForms) {
					if (o is AboutForm && o.Visible) {
						// Stopped before act runs so a slow act is not re-entered by the next
						// tick.
						poll.Stop();
						act(o);
						Get<Button>(o, "btnOK").PerformClick();
						return;
					}
				}
			};
			poll.Start();
			// Returns only after OK closes the dialog, so callers can assert on what act saw.
			Click("btnAbout");
		}

		static void Drag(Form form) {
			// Left button, one click, at client point (5, 5), no wheel delta.
			MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
			MethodInfo down = form.GetType().GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
			MethodInfo move = form.GetType().GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
			// Down then move at the same point is a grab with zero pointer travel, so the form
			// should not move.
			down.Invoke(form, new object[] { left });
			move.Invoke(form, new object[] { left });
		}

		[Test]
		public void StartsAtZeroWithStartDisabled() {
			Assert.AreEqual("0:0:0", Shown());
			Assert.IsFalse(Get<RoundButton>(f, "btnStart").Enabled);
			Assert.AreEqual(Color.LightGray, Get<RoundButton>(f, "btnStart").BackColor);
		}

		[Test]
		public void SetTimeAddsOneAndWrapsWithoutCarrying() {
			Click("btnHour");
			Click("btnMinute");
			Click("btnSecond");
			Assert.AreEqual("1:1:1", Shown());
			Assert.IsTrue(Get<RoundButton>(f, "btnStart").Enabled);

			// From 1, another 99 clicks reach 100 and wrap to 0; Minutes stays 1, so nothing
			// carries.
			for (int i = 0; i < 99; i++) Click("btnHour");
			Assert.AreEqual("0:1:1", Shown());
			// 1 plus 59 reaches 60 and wraps to 0 while Hours is untouched.
			for (int i = 0; i < 59; i++) Click("btnMinute");
			Assert.AreEqual("0:0:1", Shown());
			for (int i = 0; i < 59; i++) Click("btnSecond");
			Assert.AreEqual("0:0:0", Shown());
		}

		[Test]
		public void ClearZeroesAndDisablesStart() {
			Click("btnHour");
			Click("btnSecond");
			Click("btnClr");
			Assert.AreEqual("0:0:0", Shown());
			Assert.IsFalse(Get<RoundButton>(f, "btnStart").Enabled);
		}

		[Test]
		public void HideAndShowSwapWindowAndTrayIcon() {
			// Same checks for the button and the menu item; the name labels any failure.
			foreach (string hide in new string[] { "btnHide", "MenuHide" }) {
				Click(hide);
				Assert.IsFalse(f.Visible, hide);
				Assert.IsTrue(Get<NotifyIcon>(f, "sysTray").Visible, hide);
				Assert.IsTrue(Get<MenuItem>(f, "MenuShow").Visible, hide);
				Assert.IsFalse(Get<MenuItem>(f, "MenuHide").Visible, hide);

				Click("MenuShow");
				Assert.IsTrue(f.Visible, hide);
				Assert.IsFalse(Get<NotifyIcon>(f, "sysTray").Visible, hide);
				Assert.IsFalse(Get<MenuItem>(f, "MenuShow").Visible, hide);
				Assert.IsTrue(Get<MenuItem>(f, "MenuHide").Visible, hide);
			}
		}

		[Test]
		public void AboutOpensAtTimerAndTimerFollowsIt() {
			f.Location = new Point(30, 40);
			Point opened = Point.Empty;
			bool timerVisible = true;
			WhileAboutIsUp(delegate(Form about) {
				opened = about.Location;
				timerVisible = f.Visible;
				about.Location = new Point(200, 150);
			});
			Assert.AreEqual(new Point(30, 40), opened);
			// The timer window was hidden while the dialog was up.
			Assert.IsFalse(timerVisible);
			Assert.IsTrue(f.Visible);
			// After OK the timer reappears where the dialog was left.
			Assert.AreEqual(new Point(200, 150), f.Location);
		}

		[Test]
		public void ExitHidesTrayIconAndClosesWindow() {
			Click("btnHide");
			Click("MenuExit");
			Assert.IsFalse(Get<NotifyIcon>(f, "sysTray").Visible);
			Assert.IsTrue(f.IsDisposed);
		}

		[Test]
		public void CountsDownToTheAlarm() {
			Click("btnSecond");
			Click("btnSecond");
			Click("btnStart");
			Assert.AreEqual("Stop", Get<RoundButton>(f, "btnStart").Text);

			// Two seconds to count; the 6 s limit leaves slack, and the wait ends once TimerDone
			// is set.
			Pump(6000, () => Get<bool>(f, "TimerDone"));
			Assert.AreEqual("0:0:0", Shown());
			Assert.IsFalse(Get<RoundButton>(f, "btnStart").Enabled);
			Assert.AreEqual("Start", Get<RoundButton>(f, "btnStart").Text);
			Assert.IsFalse(Get<Button>(f, "btnHide").Enabled);
			Assert.IsFalse(Get<Button>(f, "btnAbout").Enabled);
			Assert.IsTrue(Get<System.Timers.Timer>(f, "FlashTimer").Enabled);
		}

		[Test]
		public void StopPausesAndStartResumes() {
			for (int i = 0; i < 4; i++) Click("btnSecond");
			Click("btnStart");
			// Waits for the first tick before stopping, so the paused value differs from 0:0:4.
			Pump(5000, () => Shown() != "0:0:4");
			Click("btnStart");
			string left = Shown();
			int seconds = Get<int>(f, "Seconds");
			Assert.AreEqual("Start", Get<RoundButton>(f, "btnStart").Text);
			Assert.AreNotEqual("0:0:4", left);

			// 1.5 s with no change shows the countdown is paused.
			Pump(1500);
			Assert.AreEqual(left, Shown());

			Click("btnStart");
			Pump(5000, () => Shown() != left);
			Assert.Less(Get<int>(f, "Seconds"), seconds);
		}

		[Test]
		public void NextStartEndsTheAlarm() {
			Click("btnSecond");
			Click("btnStart");
			Pump(5000, () => Get<bool>(f, "TimerDone"));
			// A second must be set again because Start is disabled at 0:0:0.
			Click("btnSecond");
			Click("btnStart");
			Assert.IsFalse(Get<System.Timers.Timer>(f, "FlashTimer").Enabled);
			Assert.IsTrue(Get<Button>(f, "btnHide").Enabled);
			Assert.IsTrue(Get<Button>(f, "btnAbout").Enabled);
			Assert.IsFalse(Get<bool>(f, "TimerDone"));
		}

		[Test]
		public void DragKeepsTheGrabbedPointUnderThePointer() {
			f.Location = new Point(30, 40);
			Drag(f);
			Assert.AreEqual(new Point(30, 40), f.Location);

			Point before = Point.Empty, after = Point.Empty;
			WhileAboutIsUp(delegate(Form about) {
				before = about.Location;
				Drag(about);
				after = about.Location;
			});
			Assert.AreEqual(before, after);
		}

	}

}
