/*
 * Fluent extension methods that build simple Windows Forms layouts in code. Each add helper
 * creates a control and attaches it through AddChild, which applies the alignment rule. It then
 * wires the control's event to a caller delegate and returns the control for chaining. Panels are
 * auto-sized FlowLayoutPanels nested horizontally or vertically, and showInNewWindow sizes the
 * finished form against the screen and shows it modally.
 */
using System.Windows.Forms;
using System;
using System.Drawing;

namespace System.Windows.Forms {
	public static class WindowsFormsUiExtensions {

		public static void showInNewWindow(this Form windowToShow, bool windowsShouldUseMinNeededSize = true) {
			windowToShow.AutoSize = true;
			var screenSizeFactor = .7f;
			windowToShow.AutoScroll = true;
			windowToShow.MinimumSize = new System.Drawing.Size(300, 200);
			var r = Screen.PrimaryScreen.WorkingArea;
			// Caps the window at 70% of the primary screen's working area, and AutoScroll takes
			// over beyond that. For example, 1920x1040 gives 1344x728.
			windowToShow.MaximumSize = new System.Drawing.Size((int)(r.Width * screenSizeFactor), (int)(r.Height * screenSizeFactor));
			windowToShow.TopMost = true;
			// With the default GrowOnly mode, the form grows to fit its content but never shrinks
			// below its initial size.
			if(windowsShouldUseMinNeededSize) {
				windowToShow.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			}

			Application.EnableVisualStyles();
			// Blocks the calling thread until the form closes.
			windowToShow.ShowDialog();
		}

		public static T AddChild<T>(this Control self, T v) where T : Control {
			self.Controls.Add(v);
			setupChildAlignment(self, v);
			return v;
		}

		public static FlowLayoutPanel addHorizontalPanel(this Control self, int borderPadding = 4, int childrenMargin = 4, bool centerInParent = false) {
			var flp = addPanel(self, FlowDirection.LeftToRight, borderPadding, childrenMargin);
			return flp;
		}
		public static FlowLayoutPanel addVerticalPanel(this Control self, int borderPadding = 4, int childrenMargin = 4 ) {
			return addPanel(self, FlowDirection.TopDown, borderPadding, childrenMargin);
		}
		/// <summary>
		/// Children keep their preferred size and never wrap. Padding sets the inner border, and
		/// Margin sets the gap around this panel inside its own parent.
		/// </summary>
		public static FlowLayoutPanel addPanel(this Control self, FlowDirection dir, int borderPadding, int childrenMargin) {
			return 
				self.AddChild(
					new FlowLayoutPanel() {
						FlowDirection = dir,
						AutoScroll = true,
						AutoSize = true,
						AutoSizeMode = AutoSizeMode.GrowAndShrink,
						WrapContents = false,
						Padding = new Padding(borderPadding),
						Margin = new Padding(childrenMargin),
					}
				);
		}

		public static CheckBox addCheckBox(this Control self, string text, bool isChecked, Action<CheckBox,bool> onChange) {
			var cb = self.AddChild(new CheckBox() { Text = text, Checked = isChecked, AutoSize = true });
			// Click fires after the check state has toggled, so the callback sees the new value.
			cb.Click += (object a,EventArgs b) =>{
				onChange(cb, cb.Checked);
			};
			return cb;
		}

		public static RichTextBox addTextInput(this Control self, string caption, string value, Func<string,bool> onTextChanged) {
			var l = self.addHorizontalPanel();
			l.addLabel(caption);
			return l.addTextInput(value, onTextChanged);
		}
		public static RichTextBox addNumberInput(this Control self, double value, Func<double,bool> onNumberChanged) {
			return self.addTextInput(value+"", (newVal) => {
				double newDouble;
				// Text that does not parse as a double is rejected just as a veto from the
				// callback is, so the box reverts.
				if(!double.TryParse(newVal, out newDouble)) {
					return false;
				}
				return onNumberChanged(newDouble);
			});
		}
		public static RichTextBox addTextInput(this Control self, string value, Func<string,bool> onTextChanged) {
			var tb =  self.AddChild(new RichTextBox() { Text = value, AutoSize = true, Height = 23, Width = 300});
			// The captured value holds the last accepted text: a change the callback rejects is
			// reverted to it, and an accepted change replaces it. Reverting raises TextChanged
			// again, but the equality check stops that from looping.
			tb.TextChanged += (object a, EventArgs c) => {
				if(tb.Text != value) {
					if(!onTextChanged(tb.Text)) {
						tb.Text = value;
					} else {
						value = tb.Text;
					}
				}
			};
			return tb;
		}
		public static Button addButton(this Control self, string text, Action<Button> onClick) {
			var b = self.AddChild(new Button() { Text = text, AutoSize = true });
			b.Click += (object a, EventArgs c) => {
				// An exception from the click handler is printed instead of escaping into the
				// event loop.
				try {
					onClick(b);
				} catch(Exception ex) {
					RenraVo.SimpleUi.Util.Log.printStacktrace(ex);
				}
			};
			return b;
		}

		public static Label addLabel(this Control self, string text, float scaleFactor = 1f) {
			var a = self.AddChild(new Label() { Text = text, AutoSize = true });
			if(scaleFactor != 1f) {
				a.scaleFontSize(scaleFactor);
			}
			return a;
		}


		static void setupChildAlignment(Control parent, Control child) {
			var flp = parent as FlowLayoutPanel;
			// In a horizontal panel, AnchorStyles.None centres the child vertically within its
			// row.
			if(flp != null && flp.FlowDirection == FlowDirection.LeftToRight) {
				child.Anchor = AnchorStyles.None;
			}
		}
		public static void scaleFontSize(this Label l, float factor) {
			var f = l.Font;
			// A Font's size cannot be changed, so a scaled copy replaces it. For example, 8.25
			// scaled by 1.5 gives 12.375.
			l.Font = new System.Drawing.Font(f.FontFamily, f.Size * factor, f.Style);
		}
	}
}
