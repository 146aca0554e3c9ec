/*
 * Builds an MDI parent form, attaches the manager inside BeginInit/EndInit, and shows the
 * requested number of child forms. Helpers look up a form's tab and a group's strip control. Other
 * helpers invoke protected handlers by reflection, including a press-move-release drag. Parallel
 * test runs are turned off because the tests move the real cursor and use the clipboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabbedMdi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TabbedMdi.Tests
{
	/// <summary>
	/// An MDI parent form with the manager attached as the example attaches it, and shown child forms.
	/// </summary>
	internal sealed class Mdi : IDisposable
	{
		public readonly Form Parent = new Form { IsMdiContainer = true, Size = new Size(800, 600) };
		public readonly UltraTabbedMdiManager Manager = new UltraTabbedMdiManager();
		public readonly Form[] Children;

		public Mdi(int children, string settingsKey = "")
		{
			((ISupportInitialize)this.Manager).BeginInit();
			this.Manager.MdiParent = this.Parent;
			this.Manager.SettingsKey = settingsKey;
			((ISupportInitialize)this.Manager).EndInit();
			this.Parent.Show();
			this.Children = new Form[children];

			for (int i = 0; i < children; i++)
			{
				this.Children[i] = new Form { Name = "form" + i, Text = "Form " + i, MdiParent = this.Parent };
				this.Children[i].Show();
			}

			// Runs queued window messages so that tests start after the forms are shown.
			Application.DoEvents();
		}

		public MdiTab Tab(int index)
		{
			return this.Manager.GetTabFromForm(this.Children[index]);
		}

		public MdiTabGroupControl Strip(MdiTabGroup tabGroup)
		{
			return (MdiTabGroupControl)this.Manager.TabGroupControls[tabGroup];
		}

		public static void Call(object target, string method, params object[] args)
		{
			// The method is matched on the arguments' exact runtime types, so each argument's type
			// must equal the parameter type.
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
		}

		public static void Drag(Control control, Point from, Point to)
		{
			// A single move between press and release carries the drag straight from `from` to
			// `to`.
			Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
			Call(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
			Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
		}

		public void Dispose()
		{
			// Disposes the manager before the parent form it manages.
			this.Manager.Dispose();
			this.Parent.Dispose();
		}
	}
}
