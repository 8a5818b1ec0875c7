using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalbeTo.Net;
using DalbeRen;
using DalbeRen.Data;
using Xunit;

// The stand-in is one device shared by every test, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JallaRia.Tests
{
    static class StandIn
    {
        public const string MaskSetting = "JALLARIA_STUB_ACCESSORY_MASK";
        public static readonly string TempDir = Path.Combine(Path.GetTempPath(), "jallaria-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        public static readonly string LogDir = Path.Combine(TempDir, "Log");

        static StandIn()
        {
            Directory.CreateDirectory(TempDir);
            InitLog();
            JallaRia_Settings.FilePath = Path.Combine(TempDir, "JallaRia_Settings.xml");
        }

        public static void InitLog()
        {
            JallaRia_Log.Initialize(LogDir, "JallaRiaSetup", LogLevel.DEBUG, 365);
        }

        public static string LogText()
        {
            return string.Concat(Directory.GetFiles(LogDir).Select(System.IO.File.ReadAllText));
        }

        /// <summary>Opens the program's own connection with the given accessories mounted.</summary>
        public static void Connect(JALLARIA_ACCESSORY_MASK mask)
        {
            Environment.SetEnvironmentVariable(MaskSetting, "0x" + ((ulong)mask).ToString("X"));
            AppShared.JallaRiaSdk.Disconnect();
            Assert.True(AppShared.JallaRiaSdk.Connect());
        }

        public static JALLARIA_ACCESSORY_MASK All =
            JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZSTAGE | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_XYSTAGE
            | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_TURRET1 | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_TURRET1SHUTTER
            | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_LIGHTPATH | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_SHUTTER
            | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_JOY | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_CONTACTARM
            | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_DIA_LAMP | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_ZOOM
            | JALLARIA_ACCESSORY_MASK.MIC_ACCESSORY_MASK_STIM_BACKPORT;

        /// <summary>Moves the stand-in's stages, as the remote controller would.</summary>
        public static void MoveStage(int x, int y, int z)
        {
            MIC_Data data = MIC_Data.New();
            data.uiDataUsageMask = JALLARIA_DATA_MASK.MIC_DATA_MASK_XPOSITION | JALLARIA_DATA_MASK.MIC_DATA_MASK_YPOSITION | JALLARIA_DATA_MASK.MIC_DATA_MASK_ZPOSITION;
            data.iXPOSITION = x;
            data.iYPOSITION = y;
            data.iZPOSITION = z;
            Assert.Equal(JALLARIA_LX_RESULT.LX_OK, AppShared.JallaRiaSdk.JallaRiaMicDrv.MIC_DataSet(ref data, out MIC_Data unused, false));
        }
    }

    /// <summary>
    /// Answers the program's modal dialogs as a user would: each step waits for a visible form
    /// of its type and acts on it; with no step left, any dialog is answered with Cancel, or OK
    /// where that is its only button. The text of every dialog answered is kept in Seen.
    /// </summary>
    sealed class Modal : IDisposable
    {
        readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        readonly Timer timer = new Timer { Interval = 50 };
        readonly HashSet<Form> pending = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        public Modal()
        {
            timer.Tick += (sender, e) => Step();
            timer.Start();
        }

        public Modal Then<T>(Action<T> action) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => action((T)f)));
            return this;
        }

        public string AllSeen { get { return string.Join("\n", Seen); } }

        public static void Click(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static Form Top()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && (f is JallaRia_DialogBase || f is JallaRia_Setup));
        }

        /// <summary>
        /// True when every modal loop on the stack belongs to a visible dialog: a dialog just
        /// closed may still be unwinding its loop before its caller has used the answer.
        /// </summary>
        static bool Settled()
        {
            int loops = new System.Diagnostics.StackTrace().GetFrames().Select(f => f.GetMethod())
                .Count(m => m.DeclaringType == typeof(Form) && m.Name == "ShowDialog" && m.GetParameters().Length == 1);
            return loops == Application.OpenForms.Cast<Form>().Count(f => f.Visible && f.Modal);
        }

        bool Ready(Form top)
        {
            return top != null && Settled() && (steps.Count > 0 ? steps.Peek().Key.IsInstanceOfType(top) : top is JallaRia_DialogBase);
        }

        void Step()
        {
            Form top = Top();
            if (!Ready(top) || pending.Contains(top))
            {
                return;
            }
            // The action runs from the message queue, so a dialog it opens does not block the timer.
            pending.Add(top);
            top.BeginInvoke((Action)(() =>
            {
                pending.Remove(top);
                if (Top() != top || !Ready(top))
                {
                    return;
                }
                Seen.Add(string.Join(" ", top.Controls.Cast<Control>().Where(c => c is Label || c is TextBox).Select(c => c.Text)));
                Action<Form> action = (steps.Count > 0) ? steps.Dequeue().Value
                    : f => Click(f, Find<Button>(f, "btnCancel").Visible ? "btnCancel" : "btnOK");
                action(top);
            }));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
