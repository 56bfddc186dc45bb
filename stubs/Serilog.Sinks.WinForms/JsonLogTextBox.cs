// Stand-in for the Serilog.Sinks.WinForms package, which NuGet does not serve here: a text box
// that shows the log events as JSON, one event a line.
using System.Windows.Forms;
using Serilog.Formatting.Json;

namespace Serilog.Sinks.WinForms
{
    public class JsonLogTextBox : TextBox
    {
        public JsonLogTextBox()
        {
            Multiline = true;
            WinFormsSink.Register(this, () => ForContext, new JsonFormatter());
        }

        public string ForContext { get; set; }

        public BorderStyle LogBorderStyle
        {
            get => BorderStyle;
            set => BorderStyle = value;
        }

        public Padding LogPadding
        {
            get => Padding;
            set => Padding = value;
        }
    }
}
