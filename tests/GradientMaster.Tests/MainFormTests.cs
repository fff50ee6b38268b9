/*
 * Tests MainForm end to end by showing it, acting on its named controls the way input would, and
 * reading back control text, panel pixels and the clipboard. ShowForm pumps messages once so the
 * form is live. Raise calls a control's protected handler by reflection. ChooseInDialog uses a
 * timer to reach the color dialog that a label click opens.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GradientMaster.Tests
{
	/// <summary>
	/// Drives a shown MainForm through each job the program offers.
	/// </summary>
	public class MainFormTests
	{
		private const string DefaultCode = "new LinearGradientBrush(rectangle, Color.FromArgb(128, 128, 128), Color.FromArgb(211, 211, 211), LinearGradientMode.BackwardDiagonal);";

		private static MainForm ShowForm()
		{
			MainForm form = new MainForm();
			form.Show();
			// Handles pending window messages so the shown form is created and laid out before
			// tests read it.
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Raises a control's event as its input would, through its protected On... method.
		/// </summary>
		private static void Raise(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Clicks the label, then types red into Mono's ColorDialog and presses the named button.
		/// </summary>
		private static void ChooseInDialog(MainForm form, string label, string red, string button)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			// Polls every 100 ms until a form other than the main form is open, then stops so that
			// the dialog is handled only once.
			timer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
				if(dialog == null)
				{
					return;
				}
				timer.Stop();
				// the dialog takes typed text only: its red box is the fourth TextBox
				TextBox redBox = dialog.Controls.OfType<TextBox>().ElementAt(3);
				Raise(redBox, "OnKeyPress", new KeyPressEventArgs(red[0]));
				redBox.Text = red;
				dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			};
			timer.Start();
			// The timer is started first so its ticks can run while this click is still in
			// progress with the dialog open.
			Raise(form.Controls[label], "OnClick", EventArgs.Empty);
			timer.Dispose();
		}

		[Fact]
		public void StartShowsBackwardDiagonalGrayGradientAndItsCode()
		{
			using(MainForm form = ShowForm())
			{
				Assert.Equal("LinearGradientMode.BackwardDiagonal", form.Controls["_linearGradientMode"].Text);
				Assert.Equal(DefaultCode, form.Controls["_code"].Text);
			}
		}

		[Fact]
		public void PickingAModeRepaintsTheGradientInThatMode()
		{
			using(MainForm form = ShowForm())
			{
				((ComboBox)form.Controls["_linearGradientMode"]).SelectedIndex = 3;
				Control panel = form.Controls["_gradientPanel"];
				using(Bitmap bitmap = new Bitmap(panel.Width, panel.Height))
				{
					// Pixels are sampled two pixels inside each edge, so a panel 100 pixels wide
					// is read at x 2 and x 97.
					panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
					// vertical: even across the top, lighter towards the bottom
					Color topLeft = bitmap.GetPixel(2, 2);
					Assert.Equal(topLeft, bitmap.GetPixel(panel.Width - 3, 2));
					Assert.True(topLeft.R < bitmap.GetPixel(2, panel.Height - 3).R);
				}
				Assert.EndsWith(", LinearGradientMode.Vertical);", form.Controls["_code"].Text);
			}
		}

		[Fact]
		public void ChoosingAColorInTheDialogSetsTheLabelAndTheCodeAndCancelKeepsThem()
		{
			using(MainForm form = ShowForm())
			{
				ChooseInDialog(form, "_color2", "0", "Cancel");
				Assert.Equal(Color.LightGray, form.Controls["_color2"].BackColor);
				Assert.Equal(DefaultCode, form.Controls["_code"].Text);

				ChooseInDialog(form, "_color1", "200", "OK");
				// Compares ARGB values because Color equality also weighs whether a color is
				// named.
				Assert.Equal(Color.FromArgb(200, 128, 128).ToArgb(), form.Controls["_color1"].BackColor.ToArgb());
				Assert.StartsWith("new LinearGradientBrush(rectangle, Color.FromArgb(200, 128, 128), ", form.Controls["_code"].Text);
			}
		}

		[Fact]
		public void CopyCodePutsTheCodeOnTheClipboard()
		{
			using(MainForm form = ShowForm())
			{
				// Clearing first stops leftover clipboard text from passing the test.
				Clipboard.Clear();
				((Button)form.Controls["_copyCode"]).PerformClick();
				Assert.Equal(DefaultCode, Clipboard.GetText());
			}
		}
	}
}
