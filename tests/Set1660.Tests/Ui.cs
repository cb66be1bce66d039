using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Set1660.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: calls their own (private) handlers and methods,
    /// and answers the dialogs they open (message boxes, file dialogs, the program's own dialogs).
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Every message box text seen since the last Answer call.</summary>
        public static List<string> Messages = new List<string>();

        public static Form1 NewForm1()
        {
            Form1 f = null;
            Answer(() => { f = new Form1(); f.Show(); Application.DoEvents(); });
            return f;
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type t = target as Type ?? target.GetType();
            MethodInfo m = t.GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Calls a handler (object sender, EventArgs e) by name.</summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static T Get<T>(object target, string name)
        {
            Type t = target as Type ?? target.GetType();
            return (T)t.GetField(name, All).GetValue(target is Type ? null : target);
        }

        public static void Set(object target, string name, object value)
        {
            Type t = target as Type ?? target.GetType();
            t.GetField(name, All).SetValue(target is Type ? null : target, value);
        }

        /// <summary>
        /// Runs the action while answering, in order, the dialogs it opens: a DialogResult answers a
        /// message box, a string is the file name typed into a file dialog (null cancels it), an
        /// Action&lt;Form&gt; handles any other form. Dialogs beyond the list get Yes/OK.
        /// Returns the message box texts seen.
        /// </summary>
        public static List<string> Answer(Action action, params object[] answers)
        {
            Queue<object> queue = new Queue<object>(answers);
            HashSet<Form> done = new HashSet<Form>();
            Messages = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (done.Contains(form) || !form.Visible || form is Form1)
                    {
                        continue;
                    }
                    done.Add(form);
                    object answer = queue.Count > 0 ? queue.Dequeue() : null;
                    string sType = form.GetType().FullName;
                    if (sType.EndsWith("MessageBoxForm"))
                    {
                        Messages.Add((string)form.GetType().GetField("msgbox_text", All).GetValue(form));
                        MessageBoxButtons buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", All).GetValue(form);
                        form.DialogResult = answer is DialogResult ? (DialogResult)answer
                            : buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (sType.EndsWith("CommonDialog+DialogForm"))
                    {
                        AnswerFileDialog(form, answer as string);
                    }
                    else if (answer is Action<Form>)
                    {
                        ((Action<Form>)answer)(form);
                    }
                    else
                    {
                        form.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                Application.DoEvents();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return Messages;
        }

        static void AnswerFileDialog(Form form, string sFile)
        {
            if (sFile == null)
            {
                form.CancelButton.PerformClick();
                return;
            }
            ComboBox name = Find<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
            name.Text = sFile;
            ((Button)form.AcceptButton).PerformClick();
        }

        /// <summary>All controls of a type under a control.</summary>
        public static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T t in Find<T>(c)) yield return t;
            }
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).First();
        }

        /// <summary>A folder of its own for one test.</summary>
        public static string TempDir()
        {
            string s = Path.Combine(Path.GetTempPath(), "set1660test_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(s);
            return s;
        }
    }
}
