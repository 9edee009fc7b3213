// Stand-in for the host's instrument method editor: shows the method editor plug-in's pages over the driver's symbols and saves the method for `run`.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostApi;

namespace HostProgram
{
    internal static partial class Program
    {
        static partial void RegisterEditCommands()
        {
            m_Commands["edit"] = words =>
            {
                if (m_DDK == null || !m_DDK.TopLevelDevices.Any())
                {
                    throw new InvalidOperationException("connect first");
                }
                var plugIn = new EditPlugIn(m_DDK.TopLevelDevices.First());
                new RALVORA.EditorPlugin.Plugin().Initialize(plugIn);
                var method = new EditMethod();
                plugIn.Open(method);
                if (!ShowPages(plugIn))
                {
                    Console.WriteLine("edit cancelled");
                    return;
                }
                List<string> lines = MethodLines(method).ToList();
                File.WriteAllLines(words[1], lines);
                lines.ForEach(Console.WriteLine);
                Console.WriteLine("method saved: " + words[1]);
            };
        }

        /// <summary>
        /// A form with one tab per page; OK saves once every page accepts the method.
        /// </summary>
        private static bool ShowPages(EditPlugIn plugIn)
        {
            List<EditPage> pages = plugIn.Pages.Where(x => x.Visible).ToList();
            using (var form = new Form())
            using (var tabs = new TabControl { Dock = DockStyle.Fill })
            {
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK" };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                foreach (EditPage page in pages)
                {
                    var tab = new TabPage(page.Title) { AutoScroll = true };
                    page.Control.Location = new Point(0, 0);
                    tab.Controls.Add(page.Control);
                    tabs.TabPages.Add(tab);
                }
                tabs.Deselecting += (sender, e) => ((EditComponent)pages[e.TabPageIndex].Component).RaisePageLeave();
                tabs.Selected += (sender, e) => ((EditComponent)pages[e.TabPageIndex].Component).RaisePageEnter();
                form.Shown += (sender, e) => ((EditComponent)pages[0].Component).RaisePageEnter();
                ok.Click += (sender, e) =>
                {
                    IList<string> messages = plugIn.Validate();
                    foreach (string message in messages)
                    {
                        Console.WriteLine("refused: " + message);
                    }
                    if (messages.Any())
                    {
                        MessageBox.Show(form, string.Join(Environment.NewLine, messages), form.Text);
                        return;
                    }
                    form.DialogResult = DialogResult.OK;
                };
                form.Text = "Instrument method - " + plugIn.Symbol.Name;
                form.CancelButton = cancel;
                form.Controls.Add(tabs);
                form.Controls.Add(buttons);
                form.ClientSize = new Size(pages.Max(x => x.Control.Width) + 30, pages.Max(x => x.Control.Height) + buttons.Height + 50);
                return form.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// The method as `run` reads it, one step a line: "TIME PATH = VALUE" for a property,
        /// "TIME PATH = START to END in MINUTES" for a ramp, "TIME PATH" for a command (times in
        /// minutes from the injection).
        /// </summary>
        private static IEnumerable<string> MethodLines(EditMethod method)
        {
            foreach (KeyValuePair<double, EditStep> step in method.ScriptSteps)
            {
                string head = step.Key.ToString("0.######", CultureInfo.InvariantCulture) + " " + ((V2Symbol)step.Value.Symbol).Path;
                var property = step.Value as EditPropertyStep;
                var ramp = step.Value as EditRampStep;
                if (property != null)
                {
                    yield return head + " = " + property.Value;
                }
                else if (ramp != null)
                {
                    yield return string.Format(CultureInfo.InvariantCulture, "{0} = {1} to {2} in {3:0.######}", head, ramp.StartValue, ramp.EndValue, ramp.Duration);
                }
                else
                {
                    yield return head;
                }
            }
        }
    }
}
