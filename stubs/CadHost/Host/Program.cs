// The CAD host stand-in's program, standing in for the CAD host application itself.
//
//   mono CadHost.exe [--drawing FILE] PLUGIN.dll…
//
// Opens the drawing (or a new one), loads each plug-in, calls Initialize on its extension-application
// classes (a throw is printed and the host goes on) and registers its [CommandMethod] commands by
// global name, case aside. Then each line of standard input is a command (a leading _ or . is
// dropped); prompts inside a command take their answers from the next lines (see Editor). A modal
// dialog that a command shows is answered from the next line too: the text of the button to press,
// or an empty line to close it. An unknown name prints "Unknown command: NAME". At the end of input
// it calls Terminate on each extension application and exits 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

[assembly: InternalsVisibleTo("Tests")]

namespace CadHost.Host
{
    public static class Program
    {
        /// The host's own commands, by name; one line each.
        private static readonly Dictionary<string, Action> BuiltIn = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase)
        {
            { "PROPERTIES", PropertiesCommand.Run },
            { "QSAVE", FileCommands.QSave },
            { "-ETRANSMIT", FileCommands.ETransmit },
        };

        private static readonly Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<Type, object> commandObjects = new Dictionary<Type, object>();
        private static readonly List<IExtensionApplication> applications = new List<IExtensionApplication>();

        public static int Main(string[] args)
        {
            commands.Clear();
            commandObjects.Clear();
            applications.Clear();
            CommandLine.Reset(Console.In);
            Application.DocumentManager.CloseAll();

            string drawing = null;
            var plugins = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--drawing" && i + 1 < args.Length)
                    drawing = args[++i];
                else
                    plugins.Add(args[i]);
            }

            var db = new Database(drawing == null, false);
            if (drawing != null)
                db.ReadDwgFile(drawing, FileShare.ReadWrite, false, null);
            Application.DocumentManager.Open(db, drawing ?? "Drawing1.dwg");

            foreach (string plugin in plugins)
                Load(plugin);

            bool answering = false;
            try
            {
                System.Windows.Forms.Application.Idle += AnswerModalDialog;
                answering = true;
            }
            catch (TypeInitializationException)
            {
                // No display: commands run, but can show no dialog.
            }
            try
            {
                string line;
                while ((line = CommandLine.ReadLine()) != null)
                {
                    // Ctrl+C before a command (as macros start) has no command to cancel.
                    line = line.Trim().TrimStart('_', '.', '\u0003');
                    if (line.Length > 0)
                        Run(line);
                }
            }
            finally
            {
                if (answering)
                    System.Windows.Forms.Application.Idle -= AnswerModalDialog;
            }

            foreach (IExtensionApplication app in applications)
            {
                try
                {
                    app.Terminate();
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("Terminate of " + app.GetType().FullName + " failed: " + Describe(ex));
                }
            }
            return 0;
        }

        private static void Load(string path)
        {
            Assembly assembly;
            try
            {
                assembly = Assembly.LoadFrom(Path.GetFullPath(path));
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Cannot load " + path + ": " + Describe(ex));
                return;
            }
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            Type[] appTypes = assembly.GetCustomAttributes<ExtensionApplicationAttribute>().Select(a => a.Type).ToArray();
            if (appTypes.Length == 0)
                appTypes = types.Where(t => !t.IsAbstract && IsExtensionApplication(t)).ToArray();
            foreach (Type type in appTypes)
            {
                try
                {
                    var app = (IExtensionApplication)Activator.CreateInstance(type);
                    applications.Add(app);
                    app.Initialize();
                }
                catch (System.Exception ex)
                {
                    Console.WriteLine("Initialize of " + type.FullName + " failed: " + Describe(ex));
                }
            }

            Type[] commandTypes = assembly.GetCustomAttributes<CommandClassAttribute>().Select(a => a.Type).ToArray();
            if (commandTypes.Length == 0)
                commandTypes = types;
            foreach (Type type in commandTypes)
            {
                MethodInfo[] methods;
                try
                {
                    methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                }
                catch (System.Exception)
                {
                    continue;
                }
                foreach (MethodInfo method in methods)
                {
                    CommandMethodAttribute[] attributes;
                    try
                    {
                        attributes = method.GetCustomAttributes<CommandMethodAttribute>().ToArray();
                    }
                    catch (System.Exception)
                    {
                        continue; // a signature naming an assembly that can't be loaded here (WPF under Mono)
                    }
                    foreach (CommandMethodAttribute attribute in attributes)
                        commands[attribute.GlobalName] = method;
                }
            }
        }

        /// False too for a type that can't be loaded here (one built on WPF, which Mono lacks).
        private static bool IsExtensionApplication(Type type)
        {
            try
            {
                return typeof(IExtensionApplication).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        private static void Run(string name)
        {
            CommandLine.InCommand = true;
            Document doc = Application.DocumentManager.MdiActiveDocument;
            string globalName = null;
            Action<string> ended = null;
            try
            {
                if (BuiltIn.TryGetValue(name, out Action action))
                {
                    globalName = name.ToUpperInvariant();
                    action();
                }
                else if (commands.TryGetValue(name, out MethodInfo method))
                {
                    globalName = method.GetCustomAttributes<CommandMethodAttribute>()
                        .First(a => string.Equals(a.GlobalName, name, StringComparison.OrdinalIgnoreCase)).GlobalName;
                    method.Invoke(method.IsStatic ? null : CommandObject(method.DeclaringType), null);
                }
                else
                    Console.WriteLine("Unknown command: " + name);
                ended = doc.RaiseCommandEnded;
            }
            catch (System.Exception ex) when (Unwrap(ex) is OperationCanceledException)
            {
                Console.WriteLine("*Cancel*");
                ended = doc.RaiseCommandCancelled;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Command " + name + " failed: " + Describe(ex));
                ended = doc.RaiseCommandFailed;
            }
            finally
            {
                CommandLine.InCommand = false;
                CommandLine.TakeSent();
            }
            // The document's command events, once the command is over.
            try
            {
                if (globalName != null)
                    ended(globalName);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("A handler of the end of " + name + " failed: " + Describe(ex));
            }
        }

        /// One object per command class, as the host keeps one per document.
        private static object CommandObject(Type type)
        {
            if (!commandObjects.TryGetValue(type, out object obj))
                commandObjects[type] = obj = Activator.CreateInstance(type);
            return obj;
        }

        /// While a modal dialog waits, the next input line presses its button of that text; an
        /// empty line (or the end of input) closes it.
        private static void AnswerModalDialog(object sender, EventArgs e)
        {
            System.Windows.Forms.Form dialog = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>()
                .LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null)
                return;
            string answer = CommandLine.ReadLine()?.Trim();
            if (string.IsNullOrEmpty(answer))
            {
                dialog.Close();
                return;
            }
            System.Windows.Forms.Button button = Buttons(dialog)
                .FirstOrDefault(b => string.Equals(b.Text.Replace("&", ""), answer, StringComparison.OrdinalIgnoreCase));
            if (button == null)
                Console.WriteLine("No button " + answer + " in " + dialog.Text);
            else
                button.PerformClick();
        }

        private static IEnumerable<System.Windows.Forms.Button> Buttons(System.Windows.Forms.Control control)
        {
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                if (child is System.Windows.Forms.Button button)
                    yield return button;
                foreach (System.Windows.Forms.Button inner in Buttons(child))
                    yield return inner;
            }
        }

        private static string Describe(System.Exception ex)
        {
            ex = Unwrap(ex);
            return ex.GetType().FullName + ": " + ex.Message;
        }

        private static System.Exception Unwrap(System.Exception ex)
        {
            while (ex is TargetInvocationException && ex.InnerException != null)
                ex = ex.InnerException;
            return ex;
        }
    }
}
