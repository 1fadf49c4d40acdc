// Stand-in for the CAD host's command line and selection API (IntelliCAD.EditorInput). Not the real
// host: messages are printed to Core.Application.Output, and a selection prompt is answered by a
// line of entity handles (hex, separated by spaces) taken from Editor.PendingAnswers, or else
// from Editor.AnswerSource (the runner reads the next input line). An empty line, "cancel" or no
// answer at all cancels the prompt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using IntelliCAD.ApplicationServices;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace IntelliCAD.EditorInput
{
    using Entity = Teigha.DatabaseServices.Entity;
    using Document = IntelliCAD.ApplicationServices.Document;

    public enum PromptStatus { Error = -5001, Cancel = -5002, OK = 5100 }

    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; } = "Select objects: ";
        public bool SingleOnly { get; set; }
    }

    public class SelectionSet
    {
        private readonly ObjectId[] ids;
        internal SelectionSet(IEnumerable<ObjectId> ids) { this.ids = ids.ToArray(); }
        public int Count => ids.Length;
        public ObjectId[] GetObjectIds() => (ObjectId[])ids.Clone();
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    /// <summary>
    /// Filters entities by DXF codes: 0 entity type (comma lists, * and ? wildcards,
    /// case-insensitive), 66 entities-follow flag.
    /// </summary>
    public class SelectionFilter
    {
        private readonly TypedValue[] values;
        public SelectionFilter(TypedValue[] value) { values = value ?? new TypedValue[0]; }

        internal bool Matches(Entity e)
        {
            foreach (var tv in values)
            {
                switch (tv.TypeCode)
                {
                    case (int)DxfCode.Start: if (!Wildcard(Convert.ToString(tv.Value), e.DxfName)) return false; break;
                    case (int)DxfCode.HasSubentities: if (Convert.ToInt32(tv.Value) != e.HasSubentities) return false; break;
                    default: throw new NotSupportedException("Selection filter code " + tv.TypeCode + " is not supported by the stand-in.");
                }
            }
            return true;
        }

        private static bool Wildcard(string patterns, string text) =>
            patterns.Split(',').Any(p => Regex.IsMatch(text ?? "", "^" + Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));
    }

    /// <summary>The command line of one document.</summary>
    public class Editor
    {
        private readonly Document document;
        internal Editor(Document document) { this.document = document; }

        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;

        public void WriteMessage(string message) => IntelliCAD.ApplicationServices.Core.Application.Print(message);

        // Nothing is drawn here: the view and a regeneration have no effect.
        public void SetCurrentView(ViewTableRecord value) { }
        public void Regen() { }

        /// <summary>All entities of model space and the layouts that pass the filter.</summary>
        public PromptSelectionResult SelectAll(SelectionFilter filter) =>
            Result(document.Database.SpaceEntities().Where(filter.Matches).Select(e => e.ObjectId));

        /// <summary>Prompts, then takes the picked handles from the answer; only entities that pass the filter are kept.</summary>
        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
        {
            WriteMessage(Environment.NewLine + options.MessageForAdding);
            var answer = PendingAnswers.Count > 0 ? PendingAnswers.Dequeue() : AnswerSource?.Invoke();
            WriteMessage((answer ?? "") + Environment.NewLine);
            if (answer == null || answer.Trim().Length == 0 || answer.Trim().Equals("cancel", StringComparison.OrdinalIgnoreCase))
                return new PromptSelectionResult(PromptStatus.Cancel, null);
            var picked = new List<ObjectId>();
            foreach (var token in answer.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!long.TryParse(token, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var h)
                    || !document.Database.TryOpen(h, out var obj) || !(obj is Entity e))
                {
                    WriteMessage("*Invalid selection* " + token + Environment.NewLine);
                    continue;
                }
                if (filter.Matches(e) && !picked.Contains(e.ObjectId)) picked.Add(e.ObjectId);
            }
            if (options.SingleOnly && picked.Count > 1) picked = picked.Take(1).ToList();
            return Result(picked);
        }

        private static PromptSelectionResult Result(IEnumerable<ObjectId> ids)
        {
            var list = ids.ToList();
            return list.Count == 0 ? new PromptSelectionResult(PromptStatus.Error, null)
                                   : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(list));
        }

        // ---- Stand-in helpers (not host API) ----

        /// <summary>Stand-in helper: answers for the next selection prompts, one line of hex handles each.</summary>
        public static Queue<string> PendingAnswers { get; } = new Queue<string>();

        /// <summary>Stand-in helper: asked for an answer when PendingAnswers is empty (the runner reads its next input line).</summary>
        public static Func<string> AnswerSource { get; set; }
    }
}
