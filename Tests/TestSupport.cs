using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Core.Common;
using Core.Delegate;
using Core.Dto;
using EltaTix.Form;
using Microsoft.Win32;
using Xunit;

// The tests share the registry, the support tool's database and the files beside the program.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The installed support tool as the tests see it: the stand-in set up in the test folder, the
    /// settings file named by UserXmlPath, update files beside the program and the form's parts.
    /// </summary>
    internal static class Tool
    {
        public static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Database = Path.Combine(Folder, "FURIWAKE.mdb");
        public static readonly string Settings = "/tmp/EltaTixTests";
        public static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");

        static Tool()
        {
            Directory.CreateDirectory(Path.Combine(Settings, "mail"));
            File.WriteAllText(Path.Combine(Settings, "User.xml"),
                "<Setting><DBConnection>Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Database + "</DBConnection>" +
                "<OracleUser0>CERT_USER</OracleUser0><OracleUser4>BIZ_USER</OracleUser4>" +
                "<Message><!-- メッセージ --><Item name=\"M001\">登録しました。</Item></Message></Setting>");
        }

        /// <summary>
        /// An empty support tool database, registered as the stand-in does, and the ClientInfo
        /// that FormBase builds.
        /// </summary>
        public static ClientInfo NewDatabase()
        {
            File.Delete(Database);
            EBSupportTool.Program.Setup(Folder);
            using (FormBase form = new FormBase())
            {
                return form.GetClientInfo();
            }
        }

        public static void RemoveRegistration()
        {
            Registry.CurrentUser.DeleteSubKeyTree(CodeConst.SYSTEM.REG_PATH, false);
        }

        public static void Sql(ClientInfo ci, params string[] statements)
        {
            foreach (string sql in statements)
            {
                new MasterCommonDelegate(ci).EditSql(sql);
            }
        }

        /// <summary>
        /// One 200-byte record of the update file: type, bank, branch, kana, name and date.
        /// </summary>
        public static string Record(string type, string bank, string branch, string kana, string name, string date)
        {
            return AppUtility.PadRbyte(type, 1, ' ') + AppUtility.PadRbyte(bank, 4, ' ') + AppUtility.PadRbyte(branch, 3, ' ')
                + AppUtility.PadRbyte(kana, 15, ' ') + AppUtility.PadRbyte(name, 30, ' ') + AppUtility.PadRbyte(date, 8, ' ')
                + new string(' ', 139);
        }

        /// <summary>
        /// Puts the update file beside the program as the only one there.
        /// </summary>
        public static void PutFile(string name, params string[] records)
        {
            RemoveFiles();
            File.WriteAllText(name, string.Join("\r\n", records) + "\r\n", ShiftJis);
        }

        public static void RemoveFiles()
        {
            foreach (string name in new[] { "GSCN0", "GSCN3", "GSCN4", "GSCN5", "GSCN6", "GSCN7", "GSCN8" })
            {
                File.Delete(name);
            }
        }

        public static EltaTixFrm OpenForm()
        {
            EltaTixFrm form = new EltaTixFrm();
            form.Show();
            return form;
        }

        public static T Part<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Runs the action while another thread holds the named mutex, as another program would.
        /// </summary>
        public static void HoldMutex(string name, Action action)
        {
            using (ManualResetEvent held = new ManualResetEvent(false))
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                Thread other = new Thread(() =>
                {
                    using (Mutex mutex = new Mutex(true, name))
                    {
                        held.Set();
                        done.WaitOne();
                        mutex.ReleaseMutex();
                    }
                });
                other.Start();
                held.WaitOne();
                try
                {
                    action();
                }
                finally
                {
                    done.Set();
                    other.Join();
                }
            }
        }

        public static void Click(Form form, string button)
        {
            Part<Button>(form, button).PerformClick();
        }
    }

    /// <summary>
    /// Answers the modal dialogs that the code shows, in order, and keeps their texts; with
    /// closeForms it also closes every other form that opens.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public readonly List<Form> Closed = new List<Form>();
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Dialogs(params DialogResult[] answers) : this(false, answers)
        {
        }

        public Dialogs(bool closeForms, params DialogResult[] answers)
        {
            Queue<DialogResult> queue = new Queue<DialogResult>(answers);
            timer.Tick += delegate
            {
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (form.Modal && answered.Add(form))
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        form.DialogResult = queue.Count > 0 ? queue.Dequeue() : DialogResult.OK;
                    }
                    else if (closeForms && !form.Modal && form.Visible)
                    {
                        Closed.Add(form);
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
