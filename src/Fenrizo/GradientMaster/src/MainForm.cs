/*
 * Shows a two-color linear gradient in a panel and writes a matching line of C# that builds the
 * same brush. Clicking a color label opens a color dialog, and the chosen color is stored as that
 * label's BackColor. Changing the combo selection or a color refreshes the panel. Each repaint
 * reads both colors and the combo text, fills the panel and rewrites the code label, so the code
 * text always matches the last paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GradientMaster
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel _gradientPanel;
		/// <summary>
		/// This label's BackColor holds the first gradient color, not only its display.
		/// </summary>
		private System.Windows.Forms.Label _color1;
		private System.Windows.Forms.Label _color2;
		private System.Windows.Forms.Label _code;
		private System.Windows.Forms.Button _copyCode;
		private System.Windows.Forms.ComboBox _linearGradientMode;
		private System.ComponentModel.Container components = null;

		#region Constructor and Main

		public MainForm()
		{
			// InitializeComponent must run first. The selection set afterwards gives the combo box
			// a Text that the paint handler can parse.
			InitializeComponent();
			// initialize default Linear Gradient mode
			_linearGradientMode.SelectedIndex = 0;
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		#endregion


		#region Input Controls and Event Handlers

		/// <summary>
		/// Choose a Color for the input label.
		/// </summary>
		/// <param name="label"></param>
		private void ChooseColor(Label label)
		{
			ColorDialog colorDialog = new ColorDialog();

			colorDialog.AllowFullOpen = true;
			// The dialog opens on the label's current color, and only OK replaces it.
			colorDialog.Color = label.BackColor;
			colorDialog.FullOpen = true;
			colorDialog.SolidColorOnly = false;

			if(colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				label.BackColor = colorDialog.Color;
				// Refresh repaints the panel, and that repaint also regenerates the code text.
				_gradientPanel.Refresh();
			}
		}

		/// <summary>
		/// Choose Color 1 from the event source
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ChooseColor1(object sender, System.EventArgs e)
		{
			ChooseColor(_color1);
		}

		/// <summary>
		/// Choose Color 2 from the event source
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ChooseColor2(object sender, System.EventArgs e)
		{
			ChooseColor(_color2);
		}

		/// <summary>
		/// Copy the code to Clipboard.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CopyCode(object sender, System.EventArgs e)
		{
			// Passing true keeps the text on the clipboard after the application exits.
			Clipboard.SetDataObject(_code.Text, true);
		}

		/// <summary>
		/// Refresh the gradient when the gradient mode changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LinearGradientModeChanged(object sender, System.EventArgs e)
		{
			_gradientPanel.Refresh();
		}

		#endregion


		#region Paint Gradient

		/// <summary>
		/// Paint a LinearGradientBrush in the _gradientPanel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PaintGradient(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// determine the Rectangle 
			Rectangle rectangle = new Rectangle(0, 0, _gradientPanel.Size.Width, _gradientPanel.Size.Height);

			// determine the user's LinearGradientMode value
			object linearGradientModeObj = Enum.Parse(
				typeof(LinearGradientMode), 
				_linearGradientMode.Text.Substring(_linearGradientMode.Text.LastIndexOf('.') + 1)
				);

			// The mode comes from the combo text after its last dot, so
			// "LinearGradientMode.Vertical" parses to Vertical. The brush rectangle covers the
			// whole panel from 0,0.
			using(LinearGradientBrush brush = new LinearGradientBrush(
				rectangle,
				_color1.BackColor,
				_color2.BackColor,
				(LinearGradientMode)linearGradientModeObj)
				)
			{
				// The code label is then rebuilt with Color.FromArgb of the R, G and B bytes only.
				// For example, the default Gray label yields 128, 128, 128.
				e.Graphics.FillRectangle(brush, rectangle);
			}

			// output the code sample
			_code.Text
				= "new LinearGradientBrush(rectangle, Color.FromArgb("
				+ _color1.BackColor.R + ", "
				+ _color1.BackColor.G + ", "
				+ _color1.BackColor.B + "), Color.FromArgb("
				+ _color2.BackColor.R + ", "
				+ _color2.BackColor.G + ", "
				+ _color2.BackColor.B + "), "
				+ _linearGradientMode.Text + ");";
		}

		#endregion


		#region Form
		
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, before the base form
			// cleans up.
			if(disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// This method is required to support the Windows Form Designer. 
		/// Do not modify the contents of this method directly.
		private void InitializeComponent()
		{
			this._gradientPanel = new System.Windows.Forms.Panel();
			this._color1 = new System.Windows.Forms.Label();
			this._color2 = new System.Windows.Forms.Label();
			this._linearGradientMode = new System.Windows.Forms.ComboBox();
			this._code = new System.Windows.Forms.Label();
			this._copyCode = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this._gradientPanel.BackColor = System.Drawing.Color.Transparent;
			this._gradientPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._gradientPanel.Location = new System.Drawing.Point(96, 40);
			this._gradientPanel.Name = "_gradientPanel";
			this._gradientPanel.Size = new System.Drawing.Size(304, 272);
			this._gradientPanel.TabIndex = 0;
			this._gradientPanel.Paint += new System.Windows.Forms.PaintEventHandler(PaintGradient);

			this._color1.BackColor = System.Drawing.Color.Gray;
			this._color1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._color1.Location = new System.Drawing.Point(8, 8);
			this._color1.Name = "_color1";
			this._color1.Size = new System.Drawing.Size(80, 32);
			this._color1.TabIndex = 2;
			this._color1.Text = "Color 1";
			this._color1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this._color1.Click += new System.EventHandler(ChooseColor1);

			this._color2.BackColor = System.Drawing.Color.LightGray;
			this._color2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._color2.Location = new System.Drawing.Point(8, 48);
			this._color2.Name = "_color2";
			this._color2.Size = new System.Drawing.Size(80, 32);
			this._color2.TabIndex = 3;
			this._color2.Text = "Color 2";
			this._color2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this._color2.Click += new System.EventHandler(ChooseColor2);

			this._linearGradientMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._linearGradientMode.Items.AddRange(new object[] {
																	 "LinearGradientMode.BackwardDiagonal",
																	 "LinearGradientMode.ForwardDiagonal",
																	 "LinearGradientMode.Horizontal",
																	 "LinearGradientMode.Vertical"});
			this._linearGradientMode.Location = new System.Drawing.Point(96, 8);
			this._linearGradientMode.Name = "_linearGradientMode";
			this._linearGradientMode.Size = new System.Drawing.Size(304, 21);
			this._linearGradientMode.TabIndex = 0;
			this._linearGradientMode.SelectedIndexChanged += new System.EventHandler(LinearGradientModeChanged);

			this._code.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._code.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._code.Location = new System.Drawing.Point(8, 320);
			this._code.Name = "_code";
			this._code.Size = new System.Drawing.Size(392, 64);
			this._code.TabIndex = 5;

			this._copyCode.Location = new System.Drawing.Point(8, 280);
			this._copyCode.Name = "_copyCode";
			this._copyCode.Size = new System.Drawing.Size(80, 32);
			this._copyCode.TabIndex = 1;
			this._copyCode.Text = "Copy Code";
			this._copyCode.Click += new System.EventHandler(this.CopyCode);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(408, 389);
			this.Controls.Add(this._copyCode);
			this.Controls.Add(this._code);
			this.Controls.Add(this._linearGradientMode);
			this.Controls.Add(this._color2);
			this.Controls.Add(this._color1);
			this.Controls.Add(this._gradientPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GradientMaster v1.00 - www.gradient-tools.example";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
