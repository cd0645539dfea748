/*
 * Each test drives one job of the main window through the FormDriver helpers, queuing the answer
 * to every dialog before the click that opens it, then checking the generated map code, the area
 * list, control states or the registry. Answered dialogs add their text to seen in answer order,
 * so seen[0] is the unregistered notice whenever a test starts unlicensed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PolyMapper.Tests
{
	/// <summary>
	/// One test a job of the program, through its own forms.
	/// </summary>
	public class JobTests : FormDriver
	{
		/// <summary>
		/// Key under the current user where the Register test expects the licence key to be written
		/// as the License value.
		/// </summary>
		private const string KeyPath = "Software\\Valvito Solutions\\PrecisionHTMLImageMapper";

		[Fact]
		public void Start_ShowsUnregisteredSplashThenMainWindow()
		{
			bool blnSplashUnRegistered = false;
			bool[] state = null;
			// The timer runs these steps in queue order while Main is running: first find the
			// splash, then answer the unregistered notice, then record the main window's state.
			steps.Enqueue(delegate
			{
				frmSplashScreen splash = Application.OpenForms.OfType<frmSplashScreen>().FirstOrDefault(f => f.Visible);
				blnSplashUnRegistered = splash != null && splash.UnRegistered;
				return splash != null;
			});
			Answer("OK");
			steps.Enqueue(delegate
			{
				frmPolyMapper main = Application.OpenForms.OfType<frmPolyMapper>().FirstOrDefault(f => f.Visible);
				if (main == null)
				{
					return false;
				}
				// The state is read before the window is closed; until the window is found, the
				// step returns false and the timer retries.
				state = new[] { main.Licensed, Field<Label>(main, "lblUnregisteredMessage").Visible, Field<Button>(main, "cmdRegister").Visible, Field<LinkLabel>(main, "llEnlarge").Enabled };
				main.Close();
				return true;
			});

			// Main is private and static, so it is called by reflection with no arguments, and the
			// queued steps answer its windows while it runs.
			typeof(Utility).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

			Assert.Empty(steps);
			Assert.True(blnSplashUnRegistered);
			Assert.StartsWith("You are using an UN-REGISTERED version", seen[0]);
			Assert.Equal(new[] { false, true, true, false }, state);
		}

		[Fact]
		public void ChooseImage_FolderButtonLoadsItAndSizesThePictureBox()
		{
			Start(true);
			string path = MakeImage(40, 30);
			// Queued before the click, so the timer types the path into the file dialog's focused
			// box and presses Open.
			Answer("Open", path);
			Click("cmdSelectImage");

			Assert.Equal(path, Get<TextBox>("txtImageFile").Text);
			Assert.Equal(new System.Drawing.Size(40, 30), Get<PictureBox>("imageToMap").Size);
			Assert.Equal(40, Get<PictureBox>("imageToMap").Image.Width);
		}

		[Fact]
		public void MapPoints_ClicksShowAsNewAreaInTheCode()
		{
			Start(false);
			TypeImage(40, 30);
			ClickImage(5, 6);
			ClickImage(30, 7);

			// Two clicks make one unsaved polygon whose coords follow click order: (5,6) then
			// (30,7) give 5,6,30,7.
			Assert.Contains(Area("<New Area>", "5,6,30,7"), Code);
			Assert.True(Get<Button>("cmdSaveArea").Enabled);
		}

		[Fact]
		public void SaveArea_NamedAreaJoinsTheListAndTheCode()
		{
			Start(false);
			TypeImage(40, 30);
			SaveArea("Alberta", 5, 6, 30, 7, 20, 25);

			Assert.Equal(new[] { "Alberta" }, Areas);
			Assert.Contains(Area("Alberta", "5,6,30,7,20,25"), Code);
			Assert.DoesNotContain("<New Area>", Code);
			// The name prompt has no message text, so its title, New Area, is what seen[1] keeps.
			Assert.Equal("New Area", seen[1]);
		}

		[Fact]
		public void CancelArea_YesRemovesTheUnsavedPoints()
		{
			Start(true);
			TypeImage(40, 30);
			SaveArea("Alberta", 5, 6);
			ClickImage(30, 7);
			Answer("Yes");
			Click("cmdCancel");

			Assert.DoesNotContain("<New Area>", Code);
			Assert.Contains(Area("Alberta", "5,6"), Code);
			Assert.False(Get<Button>("cmdSaveArea").Enabled);
		}

		[Fact]
		public void SelectArea_EnablesDelete()
		{
			Start(true);
			TypeImage(40, 30);
			SaveArea("Alberta", 5, 6);
			SelectArea(0);

			Assert.True(Get<Button>("cmdDeleteArea").Enabled);
		}

		[Fact]
		public void DeleteArea_YesRemovesTheAreaAndItsPoints()
		{
			Start(true);
			TypeImage(40, 30);
			SaveArea("Alberta", 5, 6);
			SaveArea("Yukon", 7, 8);
			SelectArea(0);
			Answer("Yes");
			Click("cmdDeleteArea");

			Assert.Equal(new[] { "Yukon" }, Areas);
			Assert.DoesNotContain("Alberta", Code);
			Assert.Contains(Area("Yukon", "7,8"), Code);
		}

		[Fact]
		public void ClearAll_YesRemovesEveryArea()
		{
			Start(true);
			TypeImage(40, 30);
			SaveArea("Alberta", 5, 6);
			SaveArea("Yukon", 7, 8);
			Answer("Yes");
			Click("cmdClear");

			Assert.Empty(Areas);
			Assert.DoesNotContain("<area", Code);
			Assert.False(Get<Button>("cmdClear").Enabled);
		}

		[Fact]
		public void ShowAllAndRefresh_RegenerateTheCode()
		{
			Start(true);
			TypeImage(40, 30);
			SaveArea("Alberta", 5, 6);
			string code = Code;

			// Emptying the box first shows that each button rebuilds the code rather than leaving
			// the old text.
			Get<TextBox>("txtCode").Text = "";
			Click("cmdShowAllAreas");
			Assert.Equal(code, Code);

			Get<TextBox>("txtCode").Text = "";
			Click("cmdRefreshArea");
			Assert.Equal(code, Code);
		}

		[Fact]
		public void GeneratedCode_ListsEverySavedAreaThenTheNewOne()
		{
			Start(true);
			TypeImage(40, 30);
			SaveArea("Alberta", 1, 2, 3, 4);
			SaveArea("Yukon", 5, 6);
			ClickImage(7, 8);

			// Saved areas come first in saving order and the unsaved points last, each on its own
			// line indented three spaces inside the map element.
			Assert.Equal("<map name = \"Your Map Name\">\r\n   " + Area("Alberta", "1,2,3,4") + "\r\n   " + Area("Yukon", "5,6") + "\r\n   " + Area("<New Area>", "7,8") + "\r\n</map>", Code);
		}

		[Fact]
		public void EnlargedCode_ShowsTheSameCode()
		{
			string shown = null;
			Start(true);
			TypeImage(40, 30);
			SaveArea("Alberta", 5, 6);
			// This step is queued before the Close answer, so the view's Code is read while the
			// window is still open.
			steps.Enqueue(delegate
			{
				frmViewCode view = Application.OpenForms.OfType<frmViewCode>().FirstOrDefault(f => f.Visible);
				shown = view == null ? null : view.Code;
				return view != null;
			});
			Answer("Close");
			Click("llEnlarge");

			Assert.Equal(Code, shown);
		}

		[Fact]
		public void Register_StoresTheKeyWhereMainReadsIt()
		{
			// The value is deleted before and after the test, so neither a leftover key nor this
			// test's key affects other runs.
			Registry.CurrentUser.CreateSubKey(KeyPath).DeleteValue("License", false);
			Start(false);
			Answer("Register", "PIM-1234");
			Answer("OK");
			Click("cmdRegister");

			Assert.Equal("PIM-1234", Registry.CurrentUser.OpenSubKey(KeyPath).GetValue("License"));
			// seen[1] is the register dialog's title and seen[2] the confirmation message.
			Assert.Contains("next time", seen[2]);
			Registry.CurrentUser.CreateSubKey(KeyPath).DeleteValue("License", false);
		}

		[Fact]
		public void VendorLink_OpensTheVendorAddressInTheBrowser()
		{
			string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
			Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
			Start(true);
			Click("llValvitoSolutions");

			// Polls up to 100 times, 100 ms apart, about 10 seconds, for the file named by
			// IEXPLORE_LOG to appear.
			for (int i = 0; i < 100 && !File.Exists(log); i++)
			{
				Thread.Sleep(100);
			}
			Assert.Equal("http://www.vendor-site.example", File.ReadAllText(log).Trim());
		}

		[Fact]
		public void Close_ClosesTheMainWindow()
		{
			Start(true);
			Click("cmdClose");

			Assert.True(frm.IsDisposed);
		}
	}
}
