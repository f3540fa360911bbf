// Stand-in for the Colorful.Console package, which is not served here: just the two members that
// Utils.PrintLogo calls, drawing with the terminal's 24-bit colour escape.
using System.Drawing;

namespace Colorful
{
    public static class Console
    {
        public static void WriteLine()
        {
            System.Console.WriteLine();
        }

        public static void WriteLine(string text, Color color)
        {
            var before = System.Console.ForegroundColor;
            System.Console.WriteLine($"\u001b[38;2;{color.R};{color.G};{color.B}m{text}");
            System.Console.ForegroundColor = before;
        }
    }
}
