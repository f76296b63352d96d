using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using MCXShape;

namespace MCXShape.Tests
{
    /// <summary>
    /// The program's main window, reached the way the program itself drives it. Its private
    /// members are read and called by name.
    /// </summary>
    class MainWindow : IDisposable
    {
        public readonly frmOne Form = new frmOne();

        public MCXShapeData Data
        {
            get { return (MCXShapeData)Field("mcxData"); }
        }

        public object Field(string name)
        {
            return typeof(frmOne).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void SetField(string name, object value)
        {
            typeof(frmOne).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
        }

        public object Call(string name, params object[] args)
        {
            try
            {
                return typeof(frmOne).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public NetBiterTemplate.NetBiterTemplateConfig GatewayConfig()
        {
            return (NetBiterTemplate.NetBiterTemplateConfig)Call("GetGatewayTemplateClass");
        }

        /// <summary>
        /// Runs an action of the window and answers each dialog it opens: answer may fill the
        /// dialog in and close it; a dialog still open is then closed with its accept button, or
        /// with OK. Returns the texts each dialog showed, message boxes included.
        /// </summary>
        public List<string> Answering(Action action, Action<Form> answer = null)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form dialog in new List<Form>(OpenDialogs()))
                {
                    shown.Add(dialog.Text + ": " + Texts(dialog));
                    if (answer != null)
                        answer(dialog);
                    if (dialog.Visible && !dialog.IsDisposed)
                    {
                        if (dialog.AcceptButton != null)
                            dialog.AcceptButton.PerformClick();
                        else
                            dialog.DialogResult = DialogResult.OK;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }

        /// <summary>
        /// An answer for a file dialog: types the path into its file name box and accepts it.
        /// </summary>
        public static Action<Form> Choosing(string path)
        {
            return delegate(Form dialog)
            {
                ComboBox name = Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name != null)
                {
                    name.Text = path;
                    dialog.AcceptButton.PerformClick();
                }
            };
        }

        /// <summary>
        /// An answer that presses the dialog's button of that text.
        /// </summary>
        public static Action<Form> Pressing(string button)
        {
            return delegate(Form dialog)
            {
                Button found = Find<Button>(dialog, b => b.Text.Replace("&", "") == button);
                if (found != null)
                    found.PerformClick();
            };
        }

        public static T Find<T>(Control parent, Predicate<T> match) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T;
                if (found != null && match(found))
                    return found;
                found = Find<T>(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        IEnumerable<Form> OpenDialogs()
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open != Form && open.Visible && open.Modal)
                    yield return open;
            }
        }

        static string Texts(Control control)
        {
            // Mono draws a message box's text itself and keeps it in a field of its form.
            FieldInfo message = control.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string text = message != null ? message.GetValue(control) + " " : "";
            foreach (Control child in control.Controls)
                text += child.Text + " " + Texts(child);
            return text;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
