using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using AddinExpress.MSO;
using Dorsaren.Domain;
using Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Tests
{
    /// <summary>
    /// What a user does in the add-in's windows, done as the window system would: keys and mouse clicks go through
    /// the control's window procedure, a context menu's choice is made while it is open, message boxes are answered
    /// by pressing their buttons. Called on the UI thread.
    /// </summary>
    internal static class UiSteps
    {
        private const int WmKeyDown = 0x100, WmKeyUp = 0x101, WmMouseMove = 0x200, WmRButtonDown = 0x204, WmRButtonUp = 0x205;
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        // Mono's WinForms closes an open context menu here, ending the menu's loop and its hold on the keys, as a choice does.
        private static readonly MethodInfo HideMenu = typeof(ContextMenu).GetMethod("Hide", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly ResourceManager Resources = new ResourceManager("Dorsaren.Properties.Resources", typeof(AddinModule).Assembly);

        /// <summary>A text of the add-in's resources, as its windows show it.</summary>
        public static string Text(string name)
        {
            return Resources.GetString(name);
        }

        public static void Key(Control control, Keys key)
        {
            Send(control, WmKeyDown, (IntPtr)key, IntPtr.Zero);
            Send(control, WmKeyUp, (IntPtr)key, IntPtr.Zero);
        }

        /// <summary>A click of the mouse at a point of the screen in the window: the topmost visible control there gets it.</summary>
        public static void ClickAt(Form window, Point at)
        {
            AddinHost.Click(ControlAt(window, at));
        }

        /// <summary>The control a click at this screen point reaches in the window (the deepest visible one there).</summary>
        public static Control ControlAt(Control root, Point screen)
        {
            Control child = root.GetChildAtPoint(root.PointToClient(screen), GetChildAtPointSkip.Invisible);
            return child == null ? root : ControlAt(child, screen);
        }

        /// <summary>A key pressed in the explorer's mail list.</summary>
        public static void KeyInMailList(Keys keys)
        {
            Key(AddinHost.Find<ListView>(System.Windows.Forms.Application.OpenForms.OfType<ExplorerWindow>().Single()), keys);
        }

        /// <summary>A right click at a point of the control (client coordinates).</summary>
        public static void RightClick(Control control, Point at)
        {
            Send(control, WmRButtonDown, (IntPtr)2, Position(at));
            Send(control, WmRButtonUp, IntPtr.Zero, Position(at));
        }

        /// <summary>The mouse coming to rest at a point of the control (client coordinates).</summary>
        public static void Hover(Control control, Point at)
        {
            Send(control, WmMouseMove, IntPtr.Zero, Position(at));
            Send(control, WmMouseMove, IntPtr.Zero, Position(at));
        }

        private static IntPtr Position(Point at)
        {
            return (IntPtr)((at.Y << 16) | (at.X & 0xFFFF));
        }

        /// <summary>
        /// Right-clicks the text at the middle of its first occurrence in the box and, in the context menu that opens,
        /// chooses the item with this text (later menus opened by the same click are closed unchosen).
        /// </summary>
        public static void ChooseFromContextMenu(TextBoxBase box, string boxText, ContextMenu menu, string itemText)
        {
            bool chosen = false;
            EventHandler popup = null;
            popup = (s, e) =>
            {
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (s2, e2) =>
                {
                    timer.Dispose();
                    HideMenu.Invoke(menu, null);
                    if (!chosen)
                    {
                        chosen = true;
                        menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == itemText).PerformClick();
                    }
                };
                timer.Start();
            };
            menu.Popup += popup;
            try
            {
                Point at = box.GetPositionFromCharIndex(box.Text.IndexOf(boxText, StringComparison.Ordinal) + boxText.Length / 2);
                RightClick(box, new Point(at.X + 1, at.Y + box.Font.Height / 2));
            }
            finally
            {
                menu.Popup -= popup;
            }
            if (!chosen)
                throw new InvalidOperationException("No menu opened on " + boxText);
        }

        /// <summary>A ribbon button of the add-in, found by its caption's resource name.</summary>
        public static ADXRibbonButton RibbonButton(AddinModule addin, string captionResource)
        {
            return addin.Components<ADXRibbonButton>().First(b => b.Caption == Text(captionResource) && b.Visible);
        }

        /// <summary>A mail from someone else arriving unread in the folder, already carrying these categories.</summary>
        public static MailItem Tagged(this AddinHost host, MAPIFolder folder, string subject, string categories = "")
        {
            MailItem mail = host.Deliver(folder, subject, "Tess Tagger", "tess@example.com", "About " + subject);
            host.Ui(() =>
            {
                mail.UnRead = true;
                mail.Categories = categories;
                mail.Save();
            });
            return mail;
        }

        /// <summary>Clicks the items in the list and waits for the tagger to follow (its selection change is delayed).</summary>
        public static void SelectAndWait(this AddinHost host, MAPIFolder folder, params MailItem[] items)
        {
            string[] ids = host.Ui(() => items.Select(i => i.EntryID).OrderBy(i => i).ToArray());
            host.Select(folder, items);
            if (!host.WaitFor(() => host.Addin.OutlookEventsHandler.GetActiveExplorerTaggerModel().CurrentItems.Select(i => i.EntryID).OrderBy(i => i).SequenceEqual(ids)))
                throw new TimeoutException("The tagger did not follow the selection");
        }

        /// <summary>
        /// Types the text, or presses the keys (xdotool's names, e.g. "Return Return"), as real X key events a few
        /// milliseconds apart (xdotool): the control's window gets the X input focus, and Mono's X11 driver hands each key
        /// to the control it holds focused. Called off the UI thread, which takes each key as it comes.
        /// </summary>
        public static void Type(this AddinHost host, Control inWindow, string text, string keys = null)
        {
            long window = host.Ui(() => (long)inWindow.TopLevelControl.Handle);
            Xdotool(host, "windowfocus --sync " + window + (keys == null ? " type --delay 50 \"" + text + "\"" : " key --delay 50 " + keys));
        }

        /// <summary>
        /// A real click of the mouse (xdotool) at a point of the control (client coordinates), a moment after the pointer
        /// has moved there, as a hand's click comes (a press at once with the move now and then missed a drop-down
        /// just shown).
        /// </summary>
        public static void ClickAt(this AddinHost host, Control control, Point at)
        {
            Point screen = host.Ui(() => control.PointToScreen(at));
            Xdotool(host, "mousemove --sync " + screen.X + " " + screen.Y + " sleep 0.1 click 1");
        }

        private static void Xdotool(AddinHost host, string arguments)
        {
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
                xdotool.WaitForExit();
            host.Settle();
        }

        public static void PersonalTag(this AddinHost host, string name)
        {
            host.Ui(() => host.Addin.PersonalTags.Add(new Tag(name)));
        }

        private static void Send(Control control, int message, IntPtr wParam, IntPtr lParam)
        {
            WndProc.Invoke(control, new object[] { Message.Create(control.Handle, message, wParam, lParam) });
        }
    }

    /// <summary>
    /// While it lives, the add-in's message boxes are answered by pressing one button (buttonYes, buttonNo ...; a
    /// message with only OK gets OK) and their texts are kept; progress windows are left to finish.
    /// </summary>
    internal sealed class Answers : IDisposable
    {
        private readonly AddinHost host;
        private readonly Func<Form, DialogResult?> previous;
        public readonly List<string> Messages = new List<string>();

        public Answers(AddinHost host, string button)
        {
            this.host = host;
            previous = host.Answer;
            host.Answer = form =>
            {
                if (!(form is Forms.MessageAndProgressForm))
                    return DialogResult.Cancel;
                Control chosen = AddinHost.Find<Control>(form, c => c.Name == button && c.Visible)
                    ?? AddinHost.Find<Control>(form, c => c.Name == "buttonOK" && c.Visible);
                if (chosen == null)
                    return null;
                Messages.Add(AddinHost.Find<Control>(form, "labelMessage").Text);
                ((Button)chosen).PerformClick();
                return null;
            };
        }

        public void Dispose()
        {
            host.Answer = previous;
        }
    }
}
