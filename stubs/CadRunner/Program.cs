// Stand-in for the CAD host's plug-in loader and command line. Not the real host.
//   mono CadRunner.exe <drawing.txt> <plugin.dll> [input-file]
// Opens the drawing as the active document, loads the plug-in, constructs each
// IExtensionApplication class and calls Initialize, then runs one input line at a time (from the
// file, else stdin):
//   NAME                      a [CommandMethod] (or a [LispFunction] "c:name" with no arguments)
//   LINE|PLINE x,y[,z] ...    the host commands, with their points
//   (name arg ...)            a [LispFunction] call; arguments: numbers, "strings", points (1 2 0),
//                             lists, <ent 1F> or (handent "1F") for entities, nil, T; the host's
//                             own (setvar "NAME" value), (getvar "NAME"), (handent "hex"),
//                             (entlast) and (entget ename '("APP")) too
//   PALETTE <tab> ...         acts on a palette window (PaletteInput.cs)
// A modal dialog that a line opens is printed and answered by the next input line (PaletteInput.cs).
//   ; comment
// A selection prompt takes the next input line (hex handles). Each result is printed as LISP.
// While it waits for a line, and after each line, the runner handles window messages, so a window
// the plug-in shows (the PaletteSet) is drawn and can be worked with the mouse.
// Strings sent with SendStringToExecute are printed; a sent call of a plug-in LISP function is run
// after the current line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using IntelliCAD.ApplicationServices;
using IntelliCAD.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Host = IntelliCAD.ApplicationServices.Core.Application;

namespace CadRunner
{
    public static class Program
    {
        private static readonly Dictionary<string, MethodInfo> Commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, MethodInfo> LispFunctions = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<Tuple<Document, Type>, object> Instances = new Dictionary<Tuple<Document, Type>, object>();
        private static readonly Queue<string> Sent = new Queue<string>();
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly System.Collections.Concurrent.BlockingCollection<string> Lines = new System.Collections.Concurrent.BlockingCollection<string>();

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: CadRunner <drawing.txt> <plugin.dll> [input-file]");
                return 2;
            }
            var input = args.Length > 2 ? new StreamReader(args[2]) : Console.In;
            new Thread(() =>
            {
                string read;
                while ((read = input.ReadLine()) != null) Lines.Add(read);
                Lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            Editor.AnswerSource = () => NextLine(false);
            Host.StringSent += (doc, text) => Sent.Enqueue(text);
            Host.OpenDrawing(args[0]);
            Console.WriteLine("Opened " + Host.DocumentManager.MdiActiveDocument.Name);

            var plugin = Assembly.LoadFrom(Path.GetFullPath(args[1]));
            foreach (var type in plugin.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
            {
                foreach (var m in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
                {
                    foreach (var a in m.GetCustomAttributes<CommandMethodAttribute>()) Commands[a.GlobalName] = m;
                    foreach (var a in m.GetCustomAttributes<LispFunctionAttribute>()) LispFunctions[a.GlobalName] = m;
                }
                if (typeof(IExtensionApplication).IsAssignableFrom(type))
                    Guard(() => ((IExtensionApplication)Activator.CreateInstance(type)).Initialize());
            }
            Console.WriteLine("Loaded " + plugin.GetName().Name + ": commands " + string.Join(" ", Commands.Keys) + "; LISP " + string.Join(" ", LispFunctions.Keys));
            RunSent();

            string line;
            while ((line = NextLine(true)) != null)
            {
                Console.WriteLine("Command: " + line);
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith(";")) continue;
                Guard(() => PaletteInput.WithDialogAnswers(() => RunLine(line)));
                RunSent();
                System.Windows.Forms.Application.DoEvents();
            }
            System.Windows.Forms.Application.Exit(); // closes the windows while the display is still there
            return 0;
        }

        /// <summary>The next input line; window messages are handled while it waits (and, between lines,
        /// what the user's clicks sent is run). Null at the end, or once the dialog it answers is closed by hand.</summary>
        internal static string NextLine(bool betweenLines, System.Windows.Forms.Form answering = null)
        {
            string line;
            while (!Lines.TryTake(out line, 20))
            {
                if (Lines.IsCompleted || answering != null && (!answering.Visible || answering.DialogResult != System.Windows.Forms.DialogResult.None)) return null;
                System.Windows.Forms.Application.DoEvents();
                if (betweenLines) RunSent();
            }
            return line;
        }

        private static void Guard(Action action)
        {
            try { action(); }
            catch (System.Exception ex)
            {
                var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Console.WriteLine("; error: " + inner.GetType().Name + ": " + inner.Message);
            }
        }

        private static void RunLine(string line)
        {
            var doc = Host.DocumentManager.MdiActiveDocument;
            if (line.StartsWith("(") || line.StartsWith("'"))
            {
                doc.RaiseLispWillStart(line);
                var pos = 0;
                Console.WriteLine(Format(Eval(Parse(line, ref pos))));
                return;
            }
            var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            var name = parts[0].ToUpperInvariant();
            if (name.TrimStart('_') == "LINE" || name.TrimStart('_') == "PLINE")
                doc.ExecuteHostCommand(name, parts.Skip(1).Select(DrawingReader.Pt).ToList());
            else if (name == "PALETTE")
                PaletteInput.Run(line);
            else if (Commands.TryGetValue(parts[0], out var command))
                doc.RunCommand(name, () => Invoke(command, new object[0]));
            else if (LispFunctions.TryGetValue("c:" + parts[0], out var lispCommand))
                doc.RunCommand(name, () => Console.WriteLine(Format(Invoke(lispCommand, new object[] { null }))));
            else
                Console.WriteLine("Unknown command \"" + parts[0] + "\".");
        }

        /// <summary>Strings sent with SendStringToExecute: a call of a plug-in LISP function is run, the rest only shown.</summary>
        private static void RunSent()
        {
            while (Sent.Count > 0)
            {
                // Escape characters, which the host would take as cancelling a running command,
                // are only removed here, and the rest of the string is handled as usual.
                var text = Sent.Dequeue().Replace("\u001B", "").Trim();
                if (text.Length == 0) continue;
                var fn = text.StartsWith("(") ? text.Substring(1).Split(' ', ')', '(')[0] : null;
                if (fn != null && LispFunctions.ContainsKey(fn)) Guard(() => PaletteInput.WithDialogAnswers(() => RunLine(text)));
                else Console.WriteLine("; not run here: " + text);
            }
        }

        private static object Invoke(MethodInfo m, object[] args)
        {
            object target = null;
            if (!m.IsStatic)
            {
                // Like the host: one instance of the command class per document, made on first use.
                var key = Tuple.Create(Host.DocumentManager.MdiActiveDocument, m.DeclaringType);
                if (!Instances.TryGetValue(key, out target)) Instances[key] = target = Activator.CreateInstance(m.DeclaringType);
            }
            return m.Invoke(target, m.GetParameters().Length == 0 ? new object[0] : args);
        }

        // ---- LISP: reading, evaluating, printing ----

        private sealed class Symbol { public string Name; public override string ToString() => Name; }
        private sealed class Ename { public ObjectId Id; }

        private static object Parse(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            if (i >= s.Length) throw new FormatException("Unexpected end of input.");
            // Unlike the host's LISP, the quote mark is only skipped. A quoted list whose first
            // element is a symbol, such as '(foo 1), is therefore still evaluated by Eval as a
            // call of foo.
            if (s[i] == '\'') { i++; return Parse(s, ref i); }
            if (s[i] == '(')
            {
                i++;
                var list = new List<object>();
                while (true)
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    if (i >= s.Length) throw new FormatException("Missing ).");
                    if (s[i] == ')') { i++; return list; }
                    list.Add(Parse(s, ref i));
                }
            }
            if (s[i] == '"')
            {
                var sb = new StringBuilder();
                for (i++; i < s.Length && s[i] != '"'; i++)
                {
                    // Only \n is translated. Any other escape keeps just the character after the
                    // backslash, so "\t" reads as the letter t rather than the tab that the host's
                    // LISP gives.
                    if (s[i] == '\\' && i + 1 < s.Length) { i++; sb.Append(s[i] == 'n' ? '\n' : s[i]); }
                    else sb.Append(s[i]);
                }
                i++;
                return sb.ToString();
            }
            if (s[i] == '<')
            {
                int end = s.IndexOf('>', i);
                var handle = s.Substring(i + 1, end - i - 1).Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries).Last();
                i = end + 1;
                return HandEnt(handle);
            }
            int start = i;
            while (i < s.Length && !char.IsWhiteSpace(s[i]) && s[i] != '(' && s[i] != ')') i++;
            var atom = s.Substring(start, i - start);
            if (int.TryParse(atom, NumberStyles.Integer, Inv, out var n)) return n;
            if (double.TryParse(atom, NumberStyles.Float, Inv, out var d)) return d;
            return new Symbol { Name = atom };
        }

        private static Ename HandEnt(string handle)
        {
            var db = Host.DocumentManager.MdiActiveDocument.Database;
            return new Ename { Id = db.GetObjectId(false, new Handle(long.Parse(handle, NumberStyles.HexNumber, Inv)), 0) };
        }

        private static object Eval(object expr)
        {
            // A list whose head is not a symbol, such as (1 2 0), is returned unevaluated, and a
            // bare symbol stays a Symbol instead of being looked up as a variable. The host's LISP
            // would report a bad function for the list and give nil for an unbound symbol.
            // AddValue later turns the nil and T symbols into those atoms and any other symbol
            // into text of its name.
            if (!(expr is List<object> list) || list.Count == 0 || !(list[0] is Symbol head)) return expr;
            if (head.Name.Equals("quote", StringComparison.OrdinalIgnoreCase)) return list[1];
            var args = list.Skip(1).Select(Eval).ToList();
            // Only these five host functions exist here, unlike the host's LISP, which defines
            // many more. Any other built-in, for example + or car, falls through to the plug-in
            // lookup below and throws MissingMethodException.
            switch (head.Name.ToLowerInvariant())
            {
                case "handent": return HandEnt((string)args[0]);
                case "getvar": return Host.GetSystemVariable((string)args[0]);
                case "entlast": return new Ename { Id = Host.DocumentManager.MdiActiveDocument.Database.SpaceEntities().OrderBy(e => e.Handle.Value).Last().ObjectId };
                case "entget": return EntGet(((Ename)args[0]).Id, args.Count > 1 ? (List<object>)args[1] : new List<object>());
                case "setvar": Host.SetSystemVariable((string)args[0], args[1] is int i ? (short)i : args[1]); return args[1];
            }
            if (!LispFunctions.TryGetValue(head.Name, out var m)) throw new MissingMethodException("no function definition: " + head.Name);
            ResultBuffer rb = null;
            if (args.Count > 0)
            {
                rb = new ResultBuffer();
                foreach (var a in args) AddValue(rb, a);
            }
            return Invoke(m, new object[] { rb });
        }

        private sealed class Raw { public string Text; }

        /// <summary>Type, handle, layer and the XData of the named applications, as (entget) lists them.</summary>
        private static Raw EntGet(ObjectId id, List<object> apps)
        {
            var e = (Entity)id.GetObject(OpenMode.ForRead);
            // Only groups -1, 0, 5 and 8 and the requested XData are listed. The host's entget
            // also returns the entity's geometry and its other DXF groups.
            var sb = new StringBuilder("((-1 . " + FormatAtom(id) + ") (0 . \"" + e.DxfName + "\") (5 . \"" + e.Handle + "\") (8 . \"" + e.Layer + "\")");
            var x = apps.Select(a => e.GetXDataForApplication((string)a)).Where(rb => rb != null).ToList();
            if (x.Count > 0)
                sb.Append(" (-3 " + string.Join(" ", x.Select(rb => "(" + FormatAtom(rb.AsArray()[0].Value) + string.Concat(rb.AsArray().Skip(1).Select(tv => " (" + tv.TypeCode + " . " + FormatAtom(tv.Value) + ")")) + ")")) + ")");
            return new Raw { Text = sb + ")" };
        }

        private static void AddValue(ResultBuffer rb, object v)
        {
            switch (v)
            {
                case int i: rb.Add(i >= short.MinValue && i <= short.MaxValue ? new TypedValue((int)LispDataType.Int16, (short)i) : new TypedValue((int)LispDataType.Int32, i)); break;
                case short s: rb.Add(new TypedValue((int)LispDataType.Int16, s)); break;
                case double d: rb.Add(new TypedValue((int)LispDataType.Real, d)); break;
                case string s: rb.Add(new TypedValue((int)LispDataType.Text, s)); break;
                case Ename e: rb.Add(new TypedValue((int)LispDataType.ObjectId, e.Id)); break;
                case ObjectId id: rb.Add(new TypedValue((int)LispDataType.ObjectId, id)); break;
                case Symbol sym when sym.Name.Equals("nil", StringComparison.OrdinalIgnoreCase): rb.Add(new TypedValue((int)LispDataType.Nil, null)); break;
                case Symbol sym when sym.Name.Equals("T", StringComparison.OrdinalIgnoreCase): rb.Add(new TypedValue((int)LispDataType.T_atom, null)); break;
                case List<object> l when (l.Count == 2 || l.Count == 3) && l.All(x => x is int || x is double):
                    var c = l.Select(x => Convert.ToDouble(x, Inv)).ToArray();
                    if (c.Length == 2) rb.Add(new TypedValue((int)LispDataType.Point2d, new Point2d(c[0], c[1])));
                    else rb.Add(new TypedValue((int)LispDataType.Point3d, new Point3d(c[0], c[1], c[2])));
                    break;
                case List<object> l:
                    rb.Add(new TypedValue((int)LispDataType.ListBegin, null));
                    foreach (var x in l) AddValue(rb, x);
                    rb.Add(new TypedValue((int)LispDataType.ListEnd, null));
                    break;
                case ResultBuffer inner: foreach (var tv in inner) rb.Add(tv); break;
                default: rb.Add(new TypedValue((int)LispDataType.Text, Convert.ToString(v, Inv))); break;
            }
        }

        /// <summary>A returned value as LISP prints it; a buffer of several values is a list.</summary>
        private static string Format(object v)
        {
            switch (v)
            {
                case null: return "nil";
                case Raw r: return r.Text;
                case ResultBuffer rb:
                    var values = rb.AsArray();
                    if (values.Length == 0) return "nil";
                    var sb = new StringBuilder();
                    foreach (var tv in values)
                    {
                        if (tv.TypeCode == (int)LispDataType.ListBegin) { sb.Append(sb.Length > 0 && sb[sb.Length - 1] != '(' ? " (" : "("); continue; }
                        if (tv.TypeCode == (int)LispDataType.ListEnd) { sb.Append(')'); continue; }
                        if (sb.Length > 0 && sb[sb.Length - 1] != '(') sb.Append(' ');
                        sb.Append(FormatTyped(tv));
                    }
                    return values.Length == 1 || values[0].TypeCode == (int)LispDataType.ListBegin && values.Last().TypeCode == (int)LispDataType.ListEnd
                        ? sb.ToString() : "(" + sb + ")";
                case Ename e: return FormatAtom(e.Id);
                default: return FormatAtom(v);
            }
        }

        private static string FormatTyped(TypedValue tv)
        {
            if (tv.TypeCode == (int)LispDataType.Nil) return "nil";
            if (tv.TypeCode == (int)LispDataType.T_atom) return "T";
            return FormatAtom(tv.Value);
        }

        private static string FormatAtom(object v)
        {
            switch (v)
            {
                case null: return "nil";
                case string s: return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                case double d: return Real(d);
                case Point3d p: return "(" + Real(p.X) + " " + Real(p.Y) + " " + Real(p.Z) + ")";
                case Point2d p: return "(" + Real(p.X) + " " + Real(p.Y) + ")";
                case ObjectId id: return id.IsNull ? "nil" : "<Entity name: " + id.Handle + ">";
                case bool b: return b ? "T" : "nil";
                case List<object> l: return "(" + string.Join(" ", l.Select(Format)) + ")";
                default: return Convert.ToString(v, Inv);
            }
        }

        private static string Real(double d) => d == Math.Floor(d) && Math.Abs(d) < 1e15 ? d.ToString("0.0", Inv) : d.ToString("0.0#########", Inv);
    }
}
