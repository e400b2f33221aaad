// Stand-in for ScintillaNet 2.x (the code editor control that wraps the native SciLexer), which
// is not served here. Written from this project's callers: a plain Windows Forms TextBox that
// keeps the members the Lua and XML editors call (text, selection, lines, markers kept per line,
// undo/redo, find and replace, go to line, autocomplete shown as a list box). Positions are
// character indexes into Text; colouring, margins and folding are not drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ScintillaNet
{
    public class Scintilla : TextBox, ISupportInitialize
    {
        internal string text = "";
        private int[] lineStarts;
        private int[] foldLevels;
        private char typedChar;
        private int lastSelStart = -1, lastSelLength = -1;
        internal bool undoing;
        internal readonly List<Edit> undoList = new List<Edit>(), redoList = new List<Edit>();
        internal Dictionary<int, int> markerMasks = new Dictionary<int, int>();
        internal readonly HashSet<int> collapsed = new HashSet<int>();
        internal string configFile;

        public Scintilla()
        {
            Multiline = true;
            AcceptsTab = true;
            AcceptsReturn = true;
            WordWrap = false;
            HideSelection = false;
            ScrollBars = ScrollBars.Both;
            Font = new Font(FontFamily.GenericMonospace, 10f);
            Selection = new Selection(this);
            Lines = new LineCollection(this);
            Markers = new MarkerCollection(this);
            UndoRedo = new UndoRedo(this);
            Clipboard = new ClipboardCommands(this);
            GoTo = new GoTo(this);
            Caret = new CaretInfo(this);
            FindReplace = new FindReplace(this);
            AutoComplete = new AutoComplete(this);
            NativeInterface = new NativeInterface(this);
            Commands = new CommandSet(this);
            ConfigurationManager = new LanguageConfiguration(this);
            Lexing = new Lexing();
            Printing = new Printing(this);
            DocumentNavigation = new DocumentNavigation(this);
            DocumentHandler = new DocumentHandler();
            Styles = new StyleCollection(this);
        }

        /// <summary>The editor's own menu; Mono's text box would show its built-in one first.</summary>
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; ContextMenu = null; }
        }

        /// <summary>The configuration file read when a language is set and no CustomLocation is given.</summary>
        public Scintilla(string configFile) : this()
        {
            this.configFile = configFile;
        }

        /// <summary>The editors' designer code brackets their settings with these; nothing waits for EndInit.</summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        public Selection Selection { get; private set; }
        public new LineCollection Lines { get; private set; }
        public MarkerCollection Markers { get; private set; }
        public UndoRedo UndoRedo { get; private set; }
        public ClipboardCommands Clipboard { get; private set; }
        public GoTo GoTo { get; private set; }
        public CaretInfo Caret { get; private set; }
        public FindReplace FindReplace { get; private set; }
        public AutoComplete AutoComplete { get; private set; }
        public NativeInterface NativeInterface { get; private set; }
        public CommandSet Commands { get; private set; }
        public LanguageConfiguration ConfigurationManager { get; private set; }
        public Lexing Lexing { get; private set; }
        public Printing Printing { get; private set; }
        public DocumentNavigation DocumentNavigation { get; private set; }
        public DocumentHandler DocumentHandler { get; private set; }
        public Margins Margins { get; } = new Margins();
        public StyleCollection Styles { get; private set; }
        public Indentation Indentation { get; } = new Indentation();
        public LineWrap LineWrap { get { return new LineWrap(this); } }
        public CallTip CallTip { get; } = new CallTip();
        public Encoding Encoding { get; set; } = Encoding.UTF8;
        public bool IsBraceMatching { get; set; }
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }

        public bool IsReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }

        /// <summary>Zoom in points added to the starting font size.</summary>
        public int Zoom
        {
            get { return zoom; }
            set
            {
                Font = new Font(Font.FontFamily, Math.Max(2f, Font.Size - zoom + value), Font.Style);
                zoom = value;
            }
        }
        private int zoom;

        /// <summary>Mono's text box counts every line break in the selection as two characters; the selected text has the real length.</summary>
        public override int SelectionLength
        {
            get { return SelectedText.Length; }
            set { base.SelectionLength = value; }
        }

        /// <summary>The caret position; setting it moves the caret there with nothing selected.</summary>
        public int CurrentPos
        {
            // Gives the end of the selection whatever direction it was made in. In Scintilla the
            // current position is the caret, which sits at the start of a selection made
            // backwards, with the anchor at the end.
            get { return SelectionStart + SelectionLength; }
            set { SetSelection(value, value); }
        }

        public new event EventHandler<EventArgs> TextChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler<CharAddedEventArgs> CharAdded;
        public event EventHandler<TextModifiedEventArgs> BeforeTextInsert;
        public event EventHandler<TextModifiedEventArgs> BeforeTextDelete;
        /// <summary>Margins are not drawn, so no click raises this.</summary>
        public event EventHandler<MarginClickEventArgs> MarginClick;

        public char CharAt(int position)
        {
            return position >= 0 && position < text.Length ? text[position] : '\0';
        }

        public Range GetRange(int start, int end)
        {
            return new Range(start, end, this);
        }

        /// <summary>The run of letters, digits and underscores around the position.</summary>
        public string GetWordFromPosition(int position)
        {
            int start = Math.Max(0, Math.Min(position, text.Length)), end = start;
            while (start > 0 && IsWordChar(text[start - 1])) start--;
            while (end < text.Length && IsWordChar(text[end])) end++;
            return text.Substring(start, end - start);
        }

        internal static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        /// <summary>Inserts at the caret and moves the caret past the text (SCI_ADDTEXT).</summary>
        public void InsertText(string value)
        {
            int caret = CurrentPos;
            InsertText(caret, value);
            SetSelection(caret + value.Length, caret + value.Length);
        }

        /// <summary>Inserts at the position, or at the caret where it is -1 (SCI_INSERTTEXT). A caret
        /// after the position moves along with its text; a caret at the position stays there.</summary>
        public void InsertText(int position, string value)
        {
            int caret = CurrentPos;
            if (position < 0) position = caret;
            ReplaceText(position, 0, value);
            SetSelection(caret > position ? caret + value.Length : caret, caret > position ? caret + value.Length : caret);
        }

        public int PointXFromPosition(int position)
        {
            // The position is clamped to the last character, so the end of the text gives that
            // character's point rather than the point after it, as Scintilla gives. An empty text
            // asks for index 0.
            return GetPositionFromCharIndex(Math.Max(0, Math.Min(position, text.Length - 1))).X;
        }

        public int PointYFromPosition(int position)
        {
            return GetPositionFromCharIndex(Math.Max(0, Math.Min(position, text.Length - 1))).Y;
        }

        public int PositionFromPoint(int x, int y)
        {
            return GetCharIndexFromPosition(new Point(x, y));
        }

        // ---- editing core: every change of the text passes through OnTextChanged ----

        internal void SetSelection(int start, int end)
        {
            start = Math.Max(0, Math.Min(start, text.Length));
            end = Math.Max(0, Math.Min(end, text.Length));
            Select(Math.Min(start, end), Math.Abs(end - start));
            ScrollToCaret();
            CheckSelection();
        }

        /// <summary>Replaces length characters at start, raising the Before* events first.</summary>
        internal void ReplaceText(int start, int length, string value)
        {
            start = Math.Max(0, Math.Min(start, text.Length));
            length = Math.Max(0, Math.Min(length, text.Length - start));
            if (length > 0 && BeforeTextDelete != null)
                BeforeTextDelete(this, new TextModifiedEventArgs(text.Substring(start, length)));
            if (!string.IsNullOrEmpty(value) && BeforeTextInsert != null)
                BeforeTextInsert(this, new TextModifiedEventArgs(value));
            // Read-only is lifted for the write, so programmatic edits go through on a read-only
            // editor. Scintilla's read-only mode refuses programmatic insertions and deletions as
            // well.
            bool readOnly = ReadOnly;
            ReadOnly = false;
            Select(start, length);
            SelectedText = value ?? "";
            ReadOnly = readOnly;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            string now = base.Text;
            int prefix = 0, max = Math.Min(now.Length, text.Length);
            while (prefix < max && now[prefix] == text[prefix]) prefix++;
            int suffix = 0;
            while (suffix < max - prefix && now[now.Length - 1 - suffix] == text[text.Length - 1 - suffix]) suffix++;
            string removed = text.Substring(prefix, text.Length - prefix - suffix);
            string inserted = now.Substring(prefix, now.Length - prefix - suffix);
            if (removed.Length > 0 || inserted.Length > 0)
            {
                if (!undoing)
                {
                    // Each TextChanged makes its own undo step, so typing a word takes one Undo
                    // per character. Scintilla merges consecutive typed characters into a single
                    // undo action.
                    undoList.Add(new Edit { Position = prefix, Removed = removed, Inserted = inserted });
                    redoList.Clear();
                }
                ShiftMarkers(LineFromPosition(prefix), Count(removed, '\n'), Count(inserted, '\n'));
            }
            text = now;
            lineStarts = null;
            foldLevels = null;
            base.OnTextChanged(e);
            if (TextChanged != null) TextChanged(this, e);
            AutoComplete.SelectMatch();
            if (typedChar != '\0')
            {
                char c = typedChar;
                typedChar = '\0';
                if (CharAdded != null) CharAdded(this, new CharAddedEventArgs(c));
            }
            CheckSelection();
        }

        private static int Count(string s, char c)
        {
            int n = 0;
            foreach (char x in s) if (x == c) n++;
            return n;
        }

        /// <summary>Markers stay on their lines when lines are added or removed above them.</summary>
        private void ShiftMarkers(int line, int removedLines, int addedLines)
        {
            if (removedLines == addedLines || markerMasks.Count == 0) return;
            var moved = new Dictionary<int, int>();
            foreach (var pair in markerMasks)
            {
                if (pair.Key <= line) moved[pair.Key] = pair.Value;
                else if (pair.Key > line + removedLines) moved[pair.Key - removedLines + addedLines] = pair.Value;
            }
            markerMasks = moved;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.Control && e.KeyCode == Keys.Z) { UndoRedo.Undo(); e.Handled = e.SuppressKeyPress = true; }
            else if (e.Control && e.KeyCode == Keys.Y) { UndoRedo.Redo(); e.Handled = e.SuppressKeyPress = true; }
            else if (e.Control && e.KeyCode == Keys.F) { FindReplace.ShowFind(); e.Handled = e.SuppressKeyPress = true; }
            else if (e.Control && e.KeyCode == Keys.H) { FindReplace.ShowReplace(); e.Handled = e.SuppressKeyPress = true; }
            else if (e.Control && e.KeyCode == Keys.G) { GoTo.ShowGoToDialog(); e.Handled = e.SuppressKeyPress = true; }
            else if (e.Control && e.KeyCode == Keys.A) { Selection.SelectAll(); e.Handled = e.SuppressKeyPress = true; }
            else if (e.KeyCode == Keys.F3) { FindReplace.Window.FindNext(); e.Handled = true; }
            else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                int start = SelectionStart, length = SelectionLength;
                if (length == 0)
                {
                    if (e.KeyCode == Keys.Back && start > 0) { start--; length = 1; }
                    else if (e.KeyCode == Keys.Delete && start < text.Length) length = 1;
                }
                if (length > 0 && BeforeTextDelete != null)
                    BeforeTextDelete(this, new TextModifiedEventArgs(text.Substring(start, length)));
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (AutoComplete.HandleKey(e.KeyChar)) { e.Handled = true; return; }
            base.OnKeyPress(e);
            if (e.Handled || ReadOnly) return;
            char c = e.KeyChar == '\r' ? '\n' : e.KeyChar;
            if (c == '\n' || c == '\t' || !char.IsControl(c))
            {
                if (BeforeTextInsert != null)
                    BeforeTextInsert(this, new TextModifiedEventArgs(c == '\n' ? Environment.NewLine : c.ToString()));
                typedChar = c;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (AutoComplete.IsActive && (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Escape
                || keyData == Keys.Enter || keyData == Keys.Tab))
            {
                AutoComplete.HandleNavigation(keyData);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            CheckSelection();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            CheckSelection();
        }

        internal void CheckSelection()
        {
            if (SelectionStart == lastSelStart && SelectionLength == lastSelLength) return;
            lastSelStart = SelectionStart;
            lastSelLength = SelectionLength;
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        // ---- lines ----

        private int[] LineStarts
        {
            get
            {
                if (lineStarts == null)
                {
                    var starts = new List<int> { 0 };
                    for (int i = 0; i < text.Length; i++) if (text[i] == '\n') starts.Add(i + 1);
                    lineStarts = starts.ToArray();
                }
                return lineStarts;
            }
        }

        internal int LineCount { get { return LineStarts.Length; } }

        internal int LineFromPosition(int position)
        {
            int index = Array.BinarySearch(LineStarts, Math.Max(0, Math.Min(position, text.Length)));
            return index >= 0 ? index : ~index - 1;
        }

        internal int LineStart(int line)
        {
            if (line < 0) return 0;
            return line < LineCount ? LineStarts[line] : text.Length;
        }

        /// <summary>End of the line, after its line break.</summary>
        internal int LineEnd(int line)
        {
            return line + 1 < LineCount ? LineStarts[line + 1] : text.Length;
        }

        /// <summary>Column of a position, with tabs widened to the tab width.</summary>
        internal int Column(int position)
        {
            int column = 0;
            for (int i = LineStart(LineFromPosition(position)); i < position && i < text.Length; i++)
                column = text[i] == '\t' ? (column / Indentation.TabWidth + 1) * Indentation.TabWidth : column + 1;
            return column;
        }

        internal int GetIndentation(int line)
        {
            int column = 0;
            for (int i = LineStart(line); i < text.Length && (text[i] == ' ' || text[i] == '\t'); i++)
                column = text[i] == '\t' ? (column / Indentation.TabWidth + 1) * Indentation.TabWidth : column + 1;
            return column;
        }

        /// <summary>Replaces the line's leading blanks; a negative indentation counts as zero.</summary>
        internal void SetIndentation(int line, int indentation)
        {
            if (line < 0 || line >= LineCount) return;
            int start = LineStart(line), end = start;
            while (end < text.Length && (text[end] == ' ' || text[end] == '\t')) end++;
            int count = Math.Max(0, indentation);
            // The new indentation is always spaces. Scintilla's line-indentation call fills with
            // tabs and then spaces when tab indentation is on.
            string blanks = new string(' ', count);
            int caret = CurrentPos;
            ReplaceText(start, end - start, blanks);
            int shift = blanks.Length - (end - start);
            SetSelection(caret >= end ? caret + shift : Math.Min(caret, start + blanks.Length), caret >= end ? caret + shift : Math.Min(caret, start + blanks.Length));
        }

        /// <summary>Fold level of a line: the nesting depth at its start (XML elements, or Lua blocks).</summary>
        internal int FoldLevel(int line)
        {
            if (foldLevels == null) foldLevels = Folding.Levels(text, LineStarts, ConfigurationManager.Language);
            // Gives a bare depth that starts at zero. Scintilla's fold levels start at a base of
            // 0x400 and carry header and white-line flag bits in the same value.
            return line >= 0 && line < foldLevels.Length ? foldLevels[line] : 0;
        }
    }

    internal class Edit
    {
        public int Position;
        public string Removed, Inserted;
    }

    public class CharAddedEventArgs : EventArgs
    {
        internal CharAddedEventArgs(char ch) { Ch = ch; }
        public char Ch { get; private set; }
    }

    public class TextModifiedEventArgs : EventArgs
    {
        internal TextModifiedEventArgs(string text) { Text = text; }
        public string Text { get; private set; }
    }

    public class MarginClickEventArgs : EventArgs
    {
        internal MarginClickEventArgs(Line line, int toggleMarkerNumber) { Line = line; ToggleMarkerNumber = toggleMarkerNumber; }
        public Line Line { get; private set; }
        public int ToggleMarkerNumber { get; set; }
    }
}
