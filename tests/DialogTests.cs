/*
 * Drives the dialogs through real modal loops. Each test queues a WhenShown handler before the
 * call that opens a modal form. The handler then runs inside that form's message loop and clicks
 * buttons there. The asserts run after ShowDialog returns, once the dialog is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CabbalisticTalisman;
using Xunit;

namespace CabbalisticTalisman.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Runs act once on the first shown form that matches, from within the modal loop that
        /// shows it.
        /// </summary>
        static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // A WinForms timer ticks on the thread that made it whenever a message loop pumps, so
            // it fires while ShowDialog blocks the test.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Every 100 ms the timer takes the first visible open form that passes match.
                // Until such a form exists, the tick does nothing and the timer keeps running.
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (shown == null) { return; }
                // The timer is disposed before act runs, because act may open its own modal form,
                // and a live timer would match the same form again.
                timer.Dispose();
                act(shown);
            };
            timer.Start();
        }

        static void Click(Form form, string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        static void Save(Form1 form1)
        {
            // The menu is reached by position: the first top menu (File), then its first item
            // (Save).
            form1.Menu.MenuItems[0].MenuItems[0].PerformClick();
        }

        /// <summary>
        /// Closes the next message box and hands back its text (Mono's message box form keeps it
        /// in a field of its own).
        /// </summary>
        static void CloseMessageBox(List<string> texts)
        {
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Close();
            });
        }

        [Fact]
        public void SaveShowsTheWarningAndCancelClosesIt()
        {
            Form warning = null;
            WhenShown(f => f is WarningForm, f => { warning = f; Click(f, "CloseBut"); });
            Save(new Form1());
            Assert.NotNull(warning);
            Assert.False(warning.Visible);
            // Cancel must not lead on to the BuyNow dialog.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is BuyNow);
        }

        [Fact]
        public void RegisterNowHidesTheWarningForBuyNowAndClosesItAfter()
        {
            Form warning = null;
            bool hiddenDuringBuyNow = false;
            WhenShown(f => f is WarningForm, f =>
            {
                warning = f;
                // This handler is queued before RegNowBut is clicked, because the click opens
                // BuyNow modally and does not return until BuyNow closes.
                WhenShown(b => b is BuyNow, b => { hiddenDuringBuyNow = !warning.Visible; Click(b, "CloseBut"); });
                Click(f, "RegNowBut");
            });
            Save(new Form1());
            Assert.True(hiddenDuringBuyNow);
            Assert.False(warning.Visible);
        }

        [Fact]
        public void BuyNowAsksForAMissingCodeAndRefusesATypedOne()
        {
            BuyNow buyNow = new BuyNow(new Form1());
            List<string> messages = new List<string>();
            bool openAfterRefusal = false;
            WhenShown(f => f is BuyNow, f =>
            {
                CloseMessageBox(messages);
                Click(f, "RegisterBut");
                f.Controls["CodeBox"].Text = "ABCD-1234";
                // A fresh handler is queued before each Register click, because each refusal opens
                // its own modal message box.
                CloseMessageBox(messages);
                Click(f, "RegisterBut");
                openAfterRefusal = f.Visible;
                Click(f, "CloseBut");
            });
            buyNow.ShowDialog();
            Assert.Equal(new[] { "Please enter your registration code.", "The registration code is not valid." }, messages);
            Assert.True(openAfterRefusal);
            Assert.False(buyNow.Visible);
        }
    }
}
