// Part of the CAD host stand-in's program: its command line. Input comes from standard input, after
// any text that SendStringToExecute queued; queued text waits until the current command ends.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CadHost.Host
{
    public static class CommandLine
    {
        private static readonly LinkedList<string> typed = new LinkedList<string>();
        private static readonly StringBuilder sent = new StringBuilder();
        private static TextReader input;

        /// True while a command runs.
        internal static bool InCommand { get; set; }

        internal static void Reset(TextReader reader)
        {
            input = reader;
            typed.Clear();
            sent.Clear();
            InCommand = false;
        }

        /// Text from SendStringToExecute: each space or line break ends one input, as when typed, except
        /// inside double quotes, which are dropped.
        internal static void Send(string text) => sent.Append(text);

        /// The next input line, null at the end of input.
        internal static string ReadLine()
        {
            if (!InCommand)
                TakeSent();
            if (typed.Count > 0)
            {
                string line = typed.First.Value;
                typed.RemoveFirst();
                return line;
            }
            return input?.ReadLine();
        }

        /// Puts the text queued so far ahead of the input still to come.
        internal static void TakeSent()
        {
            string text = sent.ToString().Replace("\r\n", "\n");
            sent.Clear();
            if (text.Length == 0)
                return;
            List<string> inputs = new List<string>();
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && (c == ' ' || c == '\n' || c == '\r'))
                {
                    inputs.Add(current.ToString());
                    current.Clear();
                }
                else
                    current.Append(c);
            }
            if (current.Length > 0)
                inputs.Add(current.ToString());
            for (int i = inputs.Count - 1; i >= 0; i--)
                typed.AddFirst(inputs[i]);
        }
    }
}
