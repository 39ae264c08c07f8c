using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace ChampionSeries.Tests.Fixture
{
    /// <summary>
    /// No test waits for a person: a modal window (message box, dialog) that a test left open for a
    /// minute is closed, so the run goes on and that test fails instead of hanging CI.
    /// </summary>
    internal static class ModalWatchdog
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            var seen = new Dictionary<Form, DateTime>();
            var thread = new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(5000);
                    try
                    {
                        Form[] modal = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray();
                        foreach (Form gone in seen.Keys.Except(modal).ToList())
                            seen.Remove(gone);
                        foreach (Form form in modal)
                        {
                            if (!seen.ContainsKey(form))
                                seen[form] = DateTime.Now;
                            else if (DateTime.Now - seen[form] > TimeSpan.FromSeconds(60))
                            {
                                Console.Error.WriteLine("ModalWatchdog: closing \"" + form.Text + "\" left open by a test");
                                form.BeginInvoke(new Action(form.Close));
                                seen[form] = DateTime.Now;
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true, Name = "ModalWatchdog" };
            thread.Start();
        }
    }
}
