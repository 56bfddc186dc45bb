// Stand-in for the Serilog.Sinks.WinForms package, which NuGet does not serve here: a rich text
// box that shows the log events as readable lines.
using System.Windows.Forms;
using Serilog.Formatting.Display;

namespace Serilog.Sinks.WinForms
{
    public class RichTextBoxLogControl : RichTextBox
    {
        public RichTextBoxLogControl()
        {
            ReadOnly = true;
            WinFormsSink.Register(this, () => ForContext,
                new MessageTemplateTextFormatter("{Timestamp:HH:mm:ss} [{Level:u3}] {Message:lj}{NewLine}{Exception}", null));
        }

        public string ForContext { get; set; }
    }
}
