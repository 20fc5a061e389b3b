/*
 * Drives the fmDBdefine form from xUnit tests. Run builds and shows the form on a thread of its
 * own, passes a FormDriver to the test body, and rethrows any failure on the calling thread. The
 * instance helpers reach the form's fields by reflection to set control text, choose the product
 * and click buttons, while Click closes and records the message boxes a click opens. Install and
 * TestConnection both go through Fill first, which generates the connection string. Static helpers
 * read the install log, run SQL and read required environment settings.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DBConfig.Tests
{
    /// <summary>
    /// Opens fmDBdefine as Program does (Tag set, then shown) on an STA thread of its own, fills its
    /// private controls and clicks its private buttons, closing each message box it opens.
    /// </summary>
    internal sealed class FormDriver
    {
        public readonly fmDBdefine Form;

        private FormDriver(fmDBdefine form)
        {
            Form = form;
        }

        public static void Run(string tag, Action<FormDriver> body)
        {
            Exception failure = null;
            // The form is created and shown on this thread, so its controls belong to it; body
            // runs here too and must only touch them from this thread.
            Thread thread = new Thread(() =>
            {
                try
                {
                    using (fmDBdefine form = new fmDBdefine())
                    {
                        form.Tag = tag;
                        form.Show();
                        body(new FormDriver(form));
                    }
                }
                catch (Exception e)
                {
                    // Kept rather than left to escape, since an exception on this worker thread
                    // would not reach the test runner.
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // ExceptionDispatchInfo rethrows on the test thread and keeps the original stack
            // trace.
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public T Get<T>(string name)
        {
            // Looks up a field declared on fmDBdefine by name, whether public or not. A misspelled
            // name makes GetField return null, and the call then fails with a
            // NullReferenceException.
            return (T)typeof(fmDBdefine).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public string this[string name]
        {
            get { return Get<Control>(name).Text; }
            set { Get<Control>(name).Text = value; }
        }

        public int Produto
        {
            // The index is zero-based over cboProduto's items, and a value outside them throws
            // ArgumentOutOfRangeException.
            set { Get<ComboBox>("cboProduto").SelectedIndex = value; }
        }

        /// <summary>Clicks the button and returns the texts of the message boxes it showed.</summary>
        public List<string> Click(string button)
        {
            List<string> shown = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // PerformClick runs the handler synchronously, but a modal message box pumps
                // messages, so this timer still ticks on the same thread and can close the box.
                // Any open form with a private msgbox_text field counts as a message box.
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text == null) continue;
                        shown.Add((string)text.GetValue(open));
                        // Closing the box lets the handler continue. Each later box is caught on a
                        // later tick, so shown keeps the texts in the order they appeared.
                        open.Close();
                    }
                };
                timer.Start();
                // The timer is disposed once the handler returns, which stops the polling.
                Get<Button>(button).PerformClick();
            }
            return shown;
        }

        /// <summary>Fills the connection fields, generates the connection string and tests it.</summary>
        public List<string> TestConnection(string servidor, string servico, string login, string senha)
        {
            Fill(servidor, servico, login, senha);
            return Click("btnConexao");
        }

        /// <summary>
        /// Fills the connection fields and the application password "fennotra", generates the
        /// connection string and installs.
        /// </summary>
        public List<string> Install(string servidor, string servico, string login, string senha, bool novaInstancia = false)
        {
            Fill(servidor, servico, login, senha);
            this["txtSenhaFennotra"] = "fennotra";
            Get<RadioButton>(novaInstancia ? "rdbInstancia" : "rdbFennotra").Checked = true;
            return Click("btnGerarBD");
        }

        private void Fill(string servidor, string servico, string login, string senha)
        {
            this["txtServidor"] = servidor;
            this["txtServico"] = servico;
            this["txtLogin"] = login;
            this["txtSenha"] = senha;
            // Generates the connection string from the four fields; the texts of its message boxes
            // are dropped.
            Click("btnGerarString");
        }

        /// <summary>Where the install writes its log and fennotra.ini.</summary>
        public static readonly string Pasta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "FENNOTRA IS");
        public static readonly string Ini = Path.Combine(Pasta, "fennotra.ini");

        /// <summary>The newest install log.</summary>
        public string Log
        {
            // Max picks the greatest full path under the default string comparer, so "newest"
            // holds only if the log names sort by time. With no log, Max returns null and
            // ReadAllText throws.
            get { return File.ReadAllText(Directory.GetFiles(Pasta, "InstallBD-*.log").Max()); }
        }

        /// <summary>Runs each statement on the connection and returns the last one's first value.</summary>
        public static object Sql(DbConnection connection, params string[] statements)
        {
            // Disposes the connection it was given, so each call needs a fresh one.
            using (connection)
            {
                connection.Open();
                object result = null;
                foreach (string statement in statements)
                {
                    DbCommand command = connection.CreateCommand();
                    command.CommandText = statement;
                    // Each statement's scalar replaces the one before it, and an empty list only
                    // opens the connection and returns null.
                    result = command.ExecuteScalar();
                }
                return result;
            }
        }

        public static string Setting(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            // Null and empty both count as not set.
            if (string.IsNullOrEmpty(value)) throw new InvalidOperationException(name + " is not set: run the tests with ./test");
            return value;
        }
    }
}
