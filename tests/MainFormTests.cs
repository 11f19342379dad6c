/*
 * Tests MainForm against the real current-user registry: each test seeds or clears the config key,
 * shows the form so it loads settings, then finds controls by name and checks the label, radio
 * buttons, check box and stored values.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MuResChanger.Tests
{
	public class MainFormTests
	{
		private const string ConfigKey = @"Software\Webzen\Mu\Config";

		public MainFormTests()
		{
			// xUnit creates a new instance for each test, so this runs before every test; false
			// avoids an exception when the key is absent.
			Registry.CurrentUser.DeleteSubKeyTree(ConfigKey, false);
		}

		private static void Store(int resolution, int window)
		{
			using(RegistryKey rk = Registry.CurrentUser.CreateSubKey(ConfigKey))
			{
				rk.SetValue("Resolution", resolution);
				rk.SetValue("WindowMode", window);
			}
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			// Searches nested controls too, and throws if no control has that name or the type
			// differs.
			return (T)form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void LoadShowsStoredSettings()
		{
			Store(2, 0);
			using(MainForm form = new MainForm())
			{
				form.Show();
				// Stored Resolution 2 selects the third radio button, and WindowMode 0 shows as
				// fullscreen.
				Assert.Equal("Resolution: 1024x768\n\rWindow Mode: Fullscreen", Find<Label>(form, "settings").Text);
				Assert.True(Find<RadioButton>(form, "res3").Checked);
				Assert.False(Find<RadioButton>(form, "res1").Checked);
				Assert.True(Find<CheckBox>(form, "fullscreen").Checked);
			}
			using(RegistryKey rk = Registry.CurrentUser.OpenSubKey(ConfigKey, true))
			{
				// With the value gone, the form falls back to windowed.
				rk.DeleteValue("WindowMode");
			}
			using(MainForm form = new MainForm())
			{
				form.Show();
				Assert.Equal("Resolution: 1024x768\n\rWindow Mode: Windowed", Find<Label>(form, "settings").Text);
				Assert.False(Find<CheckBox>(form, "fullscreen").Checked);
			}
		}

		[Fact]
		public void ApplyStoresChoiceAsDWords()
		{
			Store(2, 0);
			using(MainForm form = new MainForm())
			{
				form.Show();
				Find<RadioButton>(form, "res2").Checked = true;
				Find<CheckBox>(form, "fullscreen").Checked = false;
				Find<Button>(form, "apply").PerformClick();
				using(RegistryKey rk = Registry.CurrentUser.OpenSubKey(ConfigKey))
				{
					Assert.Equal(RegistryValueKind.DWord, rk.GetValueKind("Resolution"));
					// Choosing res2 stores 1, the same offset as on load, where 2 selects res3.
					Assert.Equal(1, rk.GetValue("Resolution"));
					Assert.Equal(RegistryValueKind.DWord, rk.GetValueKind("WindowMode"));
					Assert.Equal(1, rk.GetValue("WindowMode"));
				}
				Assert.Equal("Resolution: 800x600\n\rWindow Mode: Windowed", Find<Label>(form, "settings").Text);
			}
		}

		[Fact]
		public void LoadCreatesMissingKeyAndLeavesDefaults()
		{
			using(MainForm form = new MainForm())
			{
				form.Show();
				Assert.NotNull(Registry.CurrentUser.OpenSubKey(ConfigKey));
				// With no stored values, the label stays empty and res1 stays checked.
				Assert.Equal("", Find<Label>(form, "settings").Text);
				Assert.True(Find<RadioButton>(form, "res1").Checked);
			}
		}
	}
}
