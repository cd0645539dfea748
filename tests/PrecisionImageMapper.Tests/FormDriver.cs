using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PolyMapper.Tests
{
	/// <summary>
	/// Drives the main window as a user would, and answers the program's dialogs from a timer on the test's thread.
	/// </summary>
	public abstract class FormDriver : IDisposable
	{
		protected const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		protected readonly frmPolyMapper frm = new frmPolyMapper();
		protected readonly Queue<Func<bool>> steps = new Queue<Func<bool>>();
		protected readonly List<string> seen = new List<string>();
		private readonly Timer timer = new Timer();
		private string unexpected = null;
		private int waited = 0;

		protected FormDriver()
		{
			// Ticks arrive through the message loop, which keeps running inside a modal dialog's
			// own loop, so answers reach dialogs that block the test's call.
			timer.Interval = 50;
			timer.Tick += delegate
			{
				if (steps.Count > 0)
				{
					// A step stays at the head until it returns true, so it is retried on every
					// tick; the wait count restarts for each step.
					if (steps.Peek()())
					{
						steps.Dequeue();
						waited = 0;
					}
					else if (++waited > 200)
					{
						// no dialog came for the answer in 10 seconds: close every window, and fail the test.
						unexpected = "no dialog came";
						// Copied first, since closing a form changes OpenForms while it is being
						// enumerated.
						foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
						{
							form.Close();
						}
					}
				}
				else if (Dialog() != null && Controls(Dialog()).OfType<Button>().Any())
				{
					// a dialog that no answer was queued for: close it, and fail the test.
					unexpected = Dialog().Text;
					Dialog().Close();
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			// The timer goes first so that no tick runs on a disposed form; the assertion comes
			// last so a failure still leaves both disposed.
			timer.Dispose();
			frm.Dispose();
			Assert.Null(unexpected);
		}

		private static Form Dialog()
		{
			// The last open modal form is the innermost one when one dialog opens another.
			return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
		}

		/// <summary>
		/// Queues the answer to the next dialog: types the text into its focused box, then clicks the button so labelled.
		/// The message of a message box is kept in seen.
		/// </summary>
		protected void Answer(string button, string text = null)
		{
			steps.Enqueue(delegate
			{
				Form dlg = Dialog();
				// Ampersands are mnemonic markers, so "&Yes" matches "Yes". With no such button
				// yet, the step waits.
				Button cmd = dlg == null ? null : Controls(dlg).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == button);
				if (cmd == null)
				{
					return false;
				}
				if (text != null)
				{
					dlg.ActiveControl.Text = text;
				}
				// A dialog with a private msgbox_text field records its message; any other records
				// its title.
				FieldInfo message = dlg.GetType().GetField("msgbox_text", Hidden);
				seen.Add(message == null ? dlg.Text : (string)message.GetValue(dlg));
				// clicked after the timer's tick, so that the timer answers a dialog that the click opens.
				dlg.BeginInvoke(new MethodInvoker(cmd.PerformClick));
				return true;
			});
		}

		private static IEnumerable<Control> Controls(Control parent)
		{
			// Walks nested containers depth first, each parent before its children.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
		}

		protected static T Field<T>(Form form, string name)
		{
			return (T)form.GetType().GetField(name, Hidden).GetValue(form);
		}

		protected T Get<T>(string name)
		{
			return Field<T>(frm, name);
		}

		/// <summary>
		/// Shows the main window as Main does, answering the unregistered notice.
		/// </summary>
		protected void Start(bool licensed)
		{
			frm.Licensed = licensed;
			if (!licensed)
			{
				Answer("OK");
			}
			frm.Show();
			Assert.Empty(steps);
		}

		/// <summary>
		/// Clicks a button or link of the main window; every dialog queued for it must have been answered.
		/// </summary>
		protected void Click(string name)
		{
			Control control = Get<Control>(name);
			if (control is LinkLabel)
			{
				// LinkLabel has no PerformClick, so the protected handler is raised with the first
				// link.
				typeof(LinkLabel).GetMethod("OnLinkClicked", Hidden).Invoke(control, new object[] { new LinkLabelLinkClickedEventArgs(((LinkLabel)control).Links[0]) });
			}
			else
			{
				((Button)control).PerformClick();
			}
			Assert.Empty(steps);
		}

		protected void ClickImage(int x, int y)
		{
			// x and y are pixels of the picture box. No real mouse is used.
			typeof(Control).GetMethod("OnMouseDown", Hidden).Invoke(Get<PictureBox>("imageToMap"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
			Assert.Empty(steps);
		}

		/// <summary>
		/// Makes a blank image of that size and returns its path.
		/// </summary>
		protected static string MakeImage(int width, int height)
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
			using (Bitmap bmp = new Bitmap(width, height))
			{
				bmp.Save(path, ImageFormat.Bmp);
			}
			return path;
		}

		/// <summary>
		/// Types the path of a new image into the Image Path box.
		/// </summary>
		protected void TypeImage(int width, int height)
		{
			Get<TextBox>("txtImageFile").Text = MakeImage(width, height);
			Assert.Empty(steps);
		}

		/// <summary>
		/// Setting SelectedIndex raises no mouse event, so a MouseUp inside the list is raised as a
		/// click would.
		/// </summary>
		protected void SelectArea(int index)
		{
			Get<ListBox>("lstAreas").SelectedIndex = index;
			typeof(Control).GetMethod("OnMouseUp", Hidden).Invoke(Get<ListBox>("lstAreas"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
		}

		protected void SaveArea(string name, params int[] xy)
		{
			// xy holds x,y pairs in click order: (5, 6, 30, 7) clicks (5,6), then (30,7).
			for (int i = 0; i < xy.Length; i += 2)
			{
				ClickImage(xy[i], xy[i + 1]);
			}
			// Queued before the click, because the name prompt is modal and blocks Click.
			Answer("OK", name);
			Click("cmdSaveArea");
		}

		protected string Code
		{
			get
			{
				return Get<TextBox>("txtCode").Text;
			}
		}

		protected string[] Areas
		{
			get
			{
				return Get<ListBox>("lstAreas").Items.Cast<string>().ToArray();
			}
		}

		protected static string Area(string name, string coords)
		{
			// Coords are the clicked pairs joined by commas, e.g. "5,6,30,7".
			return "<area shape=\"polygon\" alt=\"" + name + "\" coords=\"" + coords + "\" href=\"http://www.areaurl.com\">";
		}
	}
}
