/*
 * Lets the user pick one of four screen sizes and a full-screen flag, stores them as numbers in a
 * Config key under the current user's registry hive, and shows what is stored. On load and after
 * each Apply, UpdatePanel reads the key back, sets the matching controls and fills the group box
 * label.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace MuResChanger
{
	public class MainForm : Form
	{
		private Button apply;
		private GroupBox groupBox1;
		private Label settings;
		private RadioButton res1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		private RadioButton res2;
		private RadioButton res3;
		private RadioButton res4;
		private CheckBox fullscreen;


		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.apply = new System.Windows.Forms.Button();
			this.res1 = new System.Windows.Forms.RadioButton();
			this.res2 = new System.Windows.Forms.RadioButton();
			this.res3 = new System.Windows.Forms.RadioButton();
			this.res4 = new System.Windows.Forms.RadioButton();
			this.fullscreen = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.settings = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// apply
			// 
			this.apply.Location = new System.Drawing.Point(168, 200);
			this.apply.Name = "apply";
			this.apply.Size = new System.Drawing.Size(96, 32);
			this.apply.TabIndex = 0;
			this.apply.Text = "Apply";
			this.apply.Click += new System.EventHandler(this.apply_Click);
			// 
			// res1
			// 
			this.res1.Checked = true;
			this.res1.Location = new System.Drawing.Point(48, 24);
			this.res1.Name = "res1";
			this.res1.TabIndex = 1;
			this.res1.TabStop = true;
			this.res1.Text = "640x480";
			// 
			// res2
			// 
			this.res2.Location = new System.Drawing.Point(48, 56);
			this.res2.Name = "res2";
			this.res2.TabIndex = 2;
			this.res2.Text = "800x600";
			// 
			// res3
			// 
			this.res3.Location = new System.Drawing.Point(48, 88);
			this.res3.Name = "res3";
			this.res3.TabIndex = 3;
			this.res3.Text = "1024x768";
			// 
			// res4
			// 
			this.res4.Location = new System.Drawing.Point(48, 120);
			this.res4.Name = "res4";
			this.res4.TabIndex = 4;
			this.res4.Text = "1200x1024";
			// 
			// fullscreen
			// 
			this.fullscreen.Location = new System.Drawing.Point(48, 168);
			this.fullscreen.Name = "fullscreen";
			this.fullscreen.TabIndex = 5;
			this.fullscreen.Text = "Full Screen";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.settings);
			this.groupBox1.Location = new System.Drawing.Point(208, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(216, 168);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Current Settings";
			// 
			// settings
			// 
			this.settings.Location = new System.Drawing.Point(3, 16);
			this.settings.Name = "settings";
			this.settings.Size = new System.Drawing.Size(208, 152);
			this.settings.TabIndex = 0;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 266);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.fullscreen);
			this.Controls.Add(this.res4);
			this.Controls.Add(this.res3);
			this.Controls.Add(this.res2);
			this.Controls.Add(this.res1);
			this.Controls.Add(this.apply);
			this.Name = "MainForm";
			this.Text = "MuResChanger By Kestrelwick";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.Run(new MainForm());
		}

		private void apply_Click(object sender, EventArgs e)
		{
			// Opened writable because both values are written below; UpdatePanel has already
			// created the key on load if it was missing.
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Webzen\Mu\Config", true );
			int resolution;
			int window;
			// Start at 0 so the variable is always assigned; res1 starts checked, so the index
			// normally comes from one of the branches below.
			resolution = 0;
			if(res1.Checked)
			{
				resolution = 0; // 640x480
			}
			else if(res2.Checked)
			{
				resolution = 1; // 800x600
			}
			else if(res3.Checked)
			{
				resolution = 2; // 1024x768
			}
			else if(res4.Checked)
			{
				resolution = 3; // 1200x1024
			}
			if(fullscreen.Checked)
			{
				window = 0;  // Fullscreen
			}
			else
			{
				window = 1;  // Windowed
			}
			rk.SetValue("Resolution", resolution);
			rk.SetValue("WindowMode", window);
			rk.Close();
			// Reading the key back refreshes the label and controls from what was just stored.
			UpdatePanel();

		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			UpdatePanel();
		}

		private void UpdatePanel()
		{
			// Opened read-only; if absent, CreateSubKey makes an empty key so the reads and Close
			// below have a key to use.
			RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Webzen\Mu\Config" );
			if(rk == null)
			{
				rk = Registry.CurrentUser.CreateSubKey(@"Software\Webzen\Mu\Config");
			}
			// With no Resolution value, as in a new key, the label stays blank and the controls
			// keep their defaults: 640x480, not full screen.
			if(rk.GetValue("Resolution") != null)
			{
				object res = rk.GetValue("Resolution");
				object win = rk.GetValue("WindowMode");
				string resolution = "640x480";
				string windowmode = "Fullscreen";
				// Compared as strings so any stored value type works; a value outside 0 to 3 shows
				// 640x480 in the label but leaves the radio buttons as they were.
				if(res.ToString() == "0")
				{
					resolution = "640x480";
					res1.Checked = true;
				}
				else if(res.ToString() == "1")
				{
					resolution = "800x600";
					res2.Checked = true;
				}
				else if(res.ToString() == "2")
				{
					resolution = "1024x768";
					res3.Checked = true;
				}
				else if(res.ToString() == "3")
				{
					resolution = "1200x1024";
					res4.Checked = true;
				}
				// Any value but 0, or none, counts as windowed.
				if(Convert.ToString(win) == "0")
				{
					windowmode = "Fullscreen";
					fullscreen.Checked = true;
				}
				else
				{
					windowmode = "Windowed";
					fullscreen.Checked = false;
				}

				settings.Text = "Resolution: " + resolution + "\n\rWindow Mode: " + windowmode;
			}
			rk.Close();
		}
	}
}
