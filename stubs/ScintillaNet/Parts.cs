// Stand-in for ScintillaNet 2.x: the helper objects of the Scintilla stand-in (ranges, lines,
// selection, markers, undo/redo, clipboard, go to, caret, indentation), written from this
// project's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNet
{
    /// <summary>A span of the text, from Start up to End; equal when both ends are equal.</summary>
    public class Range
    {
        private readonly Scintilla owner;

        public Range(int start, int end, Scintilla scintilla)
        {
            Start = Math.Min(start, end);
            End = Math.Max(start, end);
            owner = scintilla;
        }

        public int Start { get; set; }
        public int End { get; set; }
        public int Length { get { return End - Start; } }
        public Line StartingLine { get { return new Line(owner, owner.LineFromPosition(Start)); } }
        public Line EndingLine { get { return new Line(owner, owner.LineFromPosition(End)); } }

        public string Text
        {
            get
            {
                int start = Math.Min(Start, owner.text.Length);
                return owner.text.Substring(start, Math.Min(End, owner.text.Length) - start);
            }
            set { owner.ReplaceText(Start, Length, value); End = Start + (value ?? "").Length; }
        }

        public void Select() { owner.SetSelection(Start, End); }
        public void GotoEnd() { owner.SetSelection(End, End); }

        public override bool Equals(object obj)
        {
            Range other = obj as Range;
            return other != null && other.Start == Start && other.End == End && other.owner == owner;
        }

        public override int GetHashCode() { return Start * 397 ^ End; }
    }

    /// <summary>A line by number (from 0); its Text includes the line break.</summary>
    public class Line
    {
        private readonly Scintilla owner;

        internal Line(Scintilla scintilla, int number) { owner = scintilla; Number = number; }

        public int Number { get; private set; }
        public int StartPosition { get { return owner.LineStart(Number); } }
        public int EndPosition { get { return owner.LineEnd(Number); } }
        public Range Range { get { return new Range(StartPosition, EndPosition, owner); } }
        public Line Next { get { return new Line(owner, Number + 1); } }
        public Line Previous { get { return Number > 0 ? new Line(owner, Number - 1) : null; } }

        public string Text
        {
            get { return Number < owner.LineCount ? owner.text.Substring(StartPosition, EndPosition - StartPosition) : ""; }
            set { owner.ReplaceText(StartPosition, Text.TrimEnd('\r', '\n').Length, value); }
        }

        public int Indentation
        {
            get { return owner.GetIndentation(Number); }
            set { owner.SetIndentation(Number, value); }
        }

        public void Select() { owner.SetSelection(StartPosition, EndPosition); }
        public void Goto() { owner.GoTo.Line(Number); }

        public void AddMarker(int number) { owner.markerMasks[Number] = GetMarkerMask() | (1 << number); }

        public void DeleteMarker(int number)
        {
            int mask = GetMarkerMask() & ~(1 << number);
            if (mask == 0) owner.markerMasks.Remove(Number); else owner.markerMasks[Number] = mask;
        }

        public int GetMarkerMask()
        {
            int mask;
            return owner.markerMasks.TryGetValue(Number, out mask) ? mask : 0;
        }

        public int FoldLevel { get { return owner.FoldLevel(Number); } }

        /// <summary>A line whose next line is nested deeper.</summary>
        public bool IsFoldPoint { get { return Number < owner.LineCount - 1 && owner.FoldLevel(Number + 1) > FoldLevel; } }

        public bool FoldExpanded
        {
            get { return !owner.collapsed.Contains(Number); }
            set { if (value) owner.collapsed.Remove(Number); else owner.collapsed.Add(Number); }
        }

        public void ToggleFoldExpanded() { FoldExpanded = !FoldExpanded; }

        /// <summary>The nearest line above that opens the block holding this line.</summary>
        public Line FoldParent
        {
            get
            {
                int level = FoldLevel;
                for (int i = Number - 1; i >= 0; i--)
                    if (owner.FoldLevel(i) < level) return new Line(owner, i);
                return null;
            }
        }

        /// <summary>The last line nested under this one.</summary>
        public Line GetLastFoldChild()
        {
            int level = FoldLevel, i = Number;
            while (i + 1 < owner.LineCount && owner.FoldLevel(i + 1) > level) i++;
            return new Line(owner, i);
        }

        public override bool Equals(object obj)
        {
            Line other = obj as Line;
            return other != null && other.Number == Number && other.owner == owner;
        }

        public override int GetHashCode() { return Number; }
    }

    public class LineCollection : IEnumerable<Line>
    {
        private readonly Scintilla owner;
        internal LineCollection(Scintilla scintilla) { owner = scintilla; }

        public int Count { get { return owner.LineCount; } }
        public Line this[int number] { get { return new Line(owner, number); } }
        public Line Current { get { return FromPosition(owner.CurrentPos); } }
        public Line FromPosition(int position) { return new Line(owner, owner.LineFromPosition(position)); }

        public IEnumerator<Line> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Selection
    {
        private readonly Scintilla owner;
        internal Selection(Scintilla scintilla) { owner = scintilla; }

        public int Start
        {
            get { return owner.SelectionStart; }
            set { owner.SetSelection(value, Math.Max(value, End)); }
        }

        public int End
        {
            get { return owner.SelectionStart + owner.SelectionLength; }
            set { owner.SetSelection(Math.Min(Start, value), value); }
        }

        public int Length
        {
            get { return owner.SelectionLength; }
            set { owner.SetSelection(Start, Start + value); }
        }

        public Range Range
        {
            get { return new Range(Start, End, owner); }
            set { owner.SetSelection(value.Start, value.End); }
        }

        public string Text
        {
            get { return owner.SelectedText; }
            set { int start = Start; owner.ReplaceText(start, Length, value); owner.SetSelection(start, start + (value ?? "").Length); }
        }

        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColorUnfocused { get; set; }
        public Color ForeColorUnfocused { get; set; }

        public void SelectAll() { owner.SetSelection(0, owner.text.Length); }
        public void SelectNone() { owner.SetSelection(owner.CurrentPos, owner.CurrentPos); }
        public void Clear() { if (Length > 0) owner.ReplaceText(Start, Length, ""); }
    }

    public enum MarkerSymbol { ShortArrow }

    /// <summary>A marker number and its look; the markers found on lines carry the line number.</summary>
    public class Marker
    {
        internal Marker(int number) { Number = number; }
        public int Number { get; private set; }
        public MarkerSymbol Symbol { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }

    public class MarkerCollection
    {
        private readonly Scintilla owner;
        private readonly Dictionary<int, Marker> markers = new Dictionary<int, Marker>();
        internal MarkerCollection(Scintilla scintilla) { owner = scintilla; }

        public Marker this[int number]
        {
            get
            {
                Marker marker;
                if (!markers.TryGetValue(number, out marker)) markers[number] = marker = new Marker(number);
                return marker;
            }
        }

        public int GetMarkerMask(int line) { return owner.Lines[line].GetMarkerMask(); }

        /// <summary>The first line after the caret's line that holds a marker, or null.</summary>
        public Marker FindNextMarker()
        {
            int current = owner.Lines.Current.Number, found = -1;
            foreach (int line in owner.markerMasks.Keys)
                if (line > current && (found < 0 || line < found)) found = line;
            return found < 0 ? null : new Marker(found);
        }

        /// <summary>The last line before the caret's line that holds a marker, or null.</summary>
        public Marker FindPreviousMarker()
        {
            int current = owner.Lines.Current.Number, found = -1;
            foreach (int line in owner.markerMasks.Keys)
                if (line < current && line > found) found = line;
            return found < 0 ? null : new Marker(found);
        }

        public void DeleteAll(int number)
        {
            foreach (int line in new List<int>(owner.markerMasks.Keys)) owner.Lines[line].DeleteMarker(number);
        }

        public void DeleteAll(Marker marker) { DeleteAll(marker.Number); }
    }

    public class UndoRedo
    {
        private readonly Scintilla owner;
        internal UndoRedo(Scintilla scintilla) { owner = scintilla; }

        public bool CanUndo { get { return owner.undoList.Count > 0; } }
        public bool CanRedo { get { return owner.redoList.Count > 0; } }
        public void Undo() { Apply(owner.undoList, owner.redoList, true); }
        public void Redo() { Apply(owner.redoList, owner.undoList, false); }

        public void EmptyUndoBuffer()
        {
            owner.undoList.Clear();
            owner.redoList.Clear();
        }

        private void Apply(List<Edit> from, List<Edit> to, bool undo)
        {
            if (from.Count == 0) return;
            Edit edit = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            string remove = undo ? edit.Inserted : edit.Removed, insert = undo ? edit.Removed : edit.Inserted;
            owner.undoing = true;
            try { owner.ReplaceText(edit.Position, remove.Length, insert); }
            finally { owner.undoing = false; }
            to.Add(edit);
            owner.SetSelection(edit.Position + insert.Length, edit.Position + insert.Length);
        }
    }

    public class ClipboardCommands
    {
        private readonly Scintilla owner;
        internal ClipboardCommands(Scintilla scintilla) { owner = scintilla; }

        public bool CanPaste { get { return !owner.ReadOnly && System.Windows.Forms.Clipboard.ContainsText(); } }

        public void Copy() { if (owner.SelectionLength > 0) System.Windows.Forms.Clipboard.SetText(owner.SelectedText); }

        public void Cut()
        {
            if (owner.SelectionLength == 0 || owner.ReadOnly) return;
            Copy();
            owner.Selection.Clear();
        }

        public void Paste()
        {
            if (CanPaste) owner.Selection.Text = System.Windows.Forms.Clipboard.GetText();
            owner.SetSelection(owner.Selection.End, owner.Selection.End);
        }
    }

    public class GoTo
    {
        private readonly Scintilla owner;
        internal GoTo(Scintilla scintilla) { owner = scintilla; }

        /// <summary>Moves the caret to the start of the line (from 0) and scrolls to it.</summary>
        public void Line(int number)
        {
            owner.DocumentNavigation.Remember();
            int position = owner.LineStart(Math.Max(0, Math.Min(number, owner.LineCount - 1)));
            owner.SetSelection(position, position);
        }

        internal void Position(int position)
        {
            owner.DocumentNavigation.Remember();
            owner.SetSelection(position, position);
        }

        /// <summary>Asks for a line number (from 1) and goes there.</summary>
        public void ShowGoToDialog()
        {
            using (var form = new Form())
            using (var number = new NumericUpDown())
            using (var ok = new Button())
            {
                form.Text = "Go To Line";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.ClientSize = new Size(220, 40);
                number.SetBounds(8, 10, 120, 20);
                number.Minimum = 1;
                number.Maximum = owner.LineCount;
                number.Value = owner.Lines.Current.Number + 1;
                ok.SetBounds(136, 8, 76, 24);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                form.AcceptButton = ok;
                form.Controls.Add(number);
                form.Controls.Add(ok);
                if (form.ShowDialog(owner) == DialogResult.OK) Line((int)number.Value - 1);
            }
        }
    }

    public class CaretInfo
    {
        private readonly Scintilla owner;
        internal CaretInfo(Scintilla scintilla) { owner = scintilla; }

        public Color CurrentLineBackgroundColor { get; set; }
        public bool HighlightCurrentLine { get; set; }
        public int LineNumber { get { return owner.Lines.Current.Number; } }
        public void Goto(int position) { owner.GoTo.Position(position); }
    }

    public class Indentation
    {
        /// <summary>
        /// The tab width starts at 4 and is kept at 1 or more. Scintilla's own default tab width is
        /// 8.
        /// </summary>
        private int tabWidth = 4;
        public int TabWidth { get { return tabWidth; } set { tabWidth = Math.Max(1, value); } }
    }

    /// <summary>Moves back and forward between the places the caret jumped from.</summary>
    public class DocumentNavigation
    {
        private readonly Scintilla owner;
        private readonly List<int> backward = new List<int>(), forward = new List<int>();
        internal DocumentNavigation(Scintilla scintilla) { owner = scintilla; }

        public bool CanNavigateBackward { get { return backward.Count > 0; } }
        public bool CanNavigateForward { get { return forward.Count > 0; } }

        internal void Remember()
        {
            backward.Add(owner.CurrentPos);
            forward.Clear();
        }

        public void NavigateBackward() { Move(backward, forward); }
        public void NavigateForward() { Move(forward, backward); }

        private void Move(List<int> from, List<int> to)
        {
            if (from.Count == 0) return;
            to.Add(owner.CurrentPos);
            int position = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            owner.SetSelection(position, position);
        }
    }

    /// <summary>Keeps the debugger's current step line of the open document.</summary>
    public class DocumentHandler
    {
        public Document Current { get; } = new Document();
    }

    public class Document
    {
        internal int CurrentStepLine { get; private set; } = -1;
        public void SetCurrentStepLine(int line) { CurrentStepLine = line; }
    }

    public enum MarginType { Symbol, Number }

    public class Margin
    {
        public int Width { get; set; }
        public MarginType Type { get; set; }
        public bool IsClickable { get; set; }
        public bool IsFoldMargin { get; set; }
        public bool IsMarkerMargin { get; set; }
        public int AutoToggleMarkerNumber { get; set; } = -1;
    }

    /// <summary>Margin settings are kept; margins are not drawn.</summary>
    public class Margins
    {
        public Margin Margin0 { get; } = new Margin();
        public Margin Margin1 { get; } = new Margin();
        public Margin Margin2 { get; } = new Margin();
        public Margin Margin3 { get; } = new Margin();
        public Margin Margin4 { get; } = new Margin();
        public Color FoldMarginColor { get; set; }
        public Color FoldMarginHighlightColor { get; set; }
    }

    /// <summary>Style settings are kept; text is not coloured.</summary>
    public class Style
    {
        public string FontName { get; set; }
        public Color BackColor { get; set; }
        internal Color ForeColor { get; set; }
    }

    public class StyleCollection
    {
        private readonly Scintilla owner;
        private readonly Dictionary<int, Style> styles = new Dictionary<int, Style>();

        internal StyleCollection(Scintilla scintilla) { owner = scintilla; }

        internal Style this[int index]
        {
            get
            {
                Style style;
                if (!styles.TryGetValue(index, out style)) styles[index] = style = new Style();
                return style;
            }
        }

        public Style Default { get { return this[32]; } }
        public Style LineNumber { get { return this[33]; } }
        public Style BraceLight { get { return this[34]; } }
        public Style BraceBad { get { return this[35]; } }
        public Style ControlChar { get { return this[36]; } }
        public Style IndentGuide { get { return this[37]; } }
        public Style CallTip { get { return this[38]; } }
        public Style LastPredefined { get { return this[39]; } }
        public Style Max { get { return this[127]; } }

        /// <summary>Text is not lexed: a position inside an XML comment of an "xml" document has
        /// the comment style 9, every other the default style 0.</summary>
        public byte GetStyleAt(int position)
        {
            string text = owner.text;
            if (owner.ConfigurationManager.Language != "xml" || text.Length == 0) return 0;
            int open = text.LastIndexOf("<!--", Math.Max(0, Math.Min(position, text.Length - 1)), StringComparison.Ordinal);
            int close = open < 0 ? -1 : text.IndexOf("-->", open + 4, StringComparison.Ordinal);
            return (byte)(open >= 0 && (close < 0 || close + 2 >= position) ? 9 : 0);
        }
    }

    public class CallTip
    {
        public Color BackColor { get; set; }
    }

    public enum WrapMode { None, Word }

    public class LineWrap
    {
        private readonly Scintilla owner;
        internal LineWrap(Scintilla scintilla) { owner = scintilla; }

        public WrapMode Mode
        {
            get { return owner.WordWrap ? WrapMode.Word : WrapMode.None; }
            set { owner.WordWrap = value != WrapMode.None; }
        }
    }
}
