/*
 * Each test starts the main window and pushes one rule to its limit or down an error path, queuing
 * an OK for each refusal message and checking that the areas, the code or the registry stay as
 * they were.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace PolyMapper.Tests
{
	/// <summary>
	/// The rules and error paths that the jobs rest on.
	/// </summary>
	public class RuleTests : FormDriver
	{
		[Fact]
		public void Unregistered_RefusesAFifthPointAndASecondArea()
		{
			Start(false);
			TypeImage(40, 30);
			SaveArea("Alberta", 1, 2, 3, 4);
			// Alberta already holds two points, so these two bring the total to four; the fifth,
			// at (9,10), is refused, so the limit counts points across all areas.
			ClickImage(5, 6);
			ClickImage(7, 8);
			Answer("OK");
			ClickImage(9, 10);
			Assert.Contains(Area("<New Area>", "5,6,7,8"), Code);

			Answer("OK");
			Click("cmdSaveArea");
			Assert.Equal(new[] { "Alberta" }, Areas);
			// seen[0] is the notice and seen[1] the name prompt, so the two refusals follow as
			// seen[2] and seen[3].
			Assert.Equal("Only 4 coordinate points are allowed in the UN-REGISTERED version.", seen[2]);
			Assert.Equal("Only 1 area is allowed in the UN-REGISTERED version.", seen[3]);
		}

		[Fact]
		public void ImageOverTheSizeLimitOrNotAnImage_IsRefused()
		{
			Start(true);
			Answer("OK");
			// A width of 616 is over the limit, so the picture box never gets that image.
			TypeImage(616, 30);

			Assert.StartsWith("Your image must be less than the following size", seen[0]);
			Assert.NotEqual(616, Get<PictureBox>("imageToMap").Image.Width);

			string path = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(path, "not an image");
			Answer("OK");
			Get<TextBox>("txtImageFile").Text = path;

			Assert.StartsWith("The selected file could not be loaded as an image.", seen[1]);
		}

		[Fact]
		public void ClickWithoutAnImage_AddsNoPoint()
		{
			Start(true);
			Answer("OK");
			ClickImage(5, 6);

			Assert.Equal("You must select a valid image file before beginning the mapping process.", seen[0]);
			Assert.DoesNotContain("<area", Code);
		}

		[Fact]
		public void SaveArea_EmptyNameOrCancel_SavesNothing()
		{
			Start(true);
			TypeImage(40, 30);
			ClickImage(5, 6);
			// An empty name is submitted first, then the warning it brings is answered.
			Answer("OK", "");
			Answer("OK");
			Click("cmdSaveArea");
			Assert.Equal("You must enter the name of your area. (Example: Alberta)", seen[1]);

			// Cancel discards the typed name, so the point stays unsaved.
			Answer("Cancel", "Alberta");
			Click("cmdSaveArea");
			Assert.Empty(Areas);
			Assert.Contains(Area("<New Area>", "5,6"), Code);
		}

		[Fact]
		public void CancelDeleteAndClear_AnsweredNo_ChangeNothing()
		{
			Start(true);
			TypeImage(40, 30);
			SaveArea("Alberta", 1, 2);
			ClickImage(5, 6);
			SelectArea(0);
			// The code is taken after all clicks, so any change made by the three No answers would
			// show.
			string code = Code;

			Answer("No");
			Click("cmdCancel");
			Answer("No");
			Click("cmdDeleteArea");
			Answer("No");
			Click("cmdClear");

			Assert.Equal(new[] { "Alberta" }, Areas);
			Assert.Equal(code, Code);
			Assert.Contains(Area("<New Area>", "5,6"), code);
		}

		[Fact]
		public void Register_WithAnEmptyKey_StoresNothing()
		{
			Registry.CurrentUser.CreateSubKey("Software\\Valvito Solutions\\PrecisionHTMLImageMapper").DeleteValue("License", false);
			Start(false);
			Answer("Register", "");
			Answer("OK");
			// After the empty-key warning the register dialog is still open, so it has to be
			// cancelled.
			Answer("Cancel");
			Click("cmdRegister");

			Assert.Equal("You must enter your license key.", seen[2]);
			Assert.Null(Registry.CurrentUser.OpenSubKey("Software\\Valvito Solutions\\PrecisionHTMLImageMapper").GetValue("License"));
		}
	}
}
