// Stand-in for the Serilog.Sinks.WinForms package, which NuGet does not serve here: a Serilog
// sink that shows each log event in every log control that exists at the time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace Serilog.Sinks.WinForms
{
    public static class WinFormsSinkExtensions
    {
        /// <summary>
        /// Hands the logger's events to the RichTextBoxLogControl and JsonLogTextBox controls.
        /// </summary>
        public static LoggerConfiguration WinForms(this LoggerSinkConfiguration sinkConfiguration)
        {
            return sinkConfiguration.Sink(new WinFormsSink());
        }
    }

    public class WinFormsSink : ILogEventSink
    {
        private class Target
        {
            public TextBoxBase Box;
            public Func<string> ForContext;
            public ITextFormatter Formatter;
        }

        private static readonly List<Target> Targets = new List<Target>();

        internal static void Register(TextBoxBase box, Func<string> forContext, ITextFormatter formatter)
        {
            lock (Targets)
                Targets.Add(new Target { Box = box, ForContext = forContext, Formatter = formatter });
            box.Disposed += (sender, e) =>
            {
                lock (Targets)
                    Targets.RemoveAll(o => o.Box == box);
            };
        }

        public void Emit(LogEvent logEvent)
        {
            Target[] targets;
            lock (Targets)
                targets = Targets.ToArray();

            logEvent.Properties.TryGetValue("SourceContext", out var sourceContext);
            foreach (var target in targets)
            {
                // A control with a ForContext shows only the events logged for that source context.
                var forContext = target.ForContext();
                if (!string.IsNullOrEmpty(forContext) && (sourceContext as ScalarValue)?.Value as string != forContext)
                    continue;

                var writer = new StringWriter();
                target.Formatter.Format(logEvent, writer);
                var box = target.Box;
                if (box.InvokeRequired)
                    box.BeginInvoke((Action)(() => box.AppendText(writer.ToString())));
                else
                    box.AppendText(writer.ToString());
            }
        }
    }
}
