/*
 * Turns the syntax tree that LuaParser produces into JavaScript text collected in builder. export
 * accepts only a CHUNK root and hands it to Block, which sends each child statement to Statement.
 * Statement writes whole lines through Line and Braced. Exp renders each expression to a string by
 * recursing over child nodes, and List, Params and Table build on it. Statement and Block call
 * each other for nested bodies, so the output nests in the same way as the Lua source.
 */
using System.Collections.Generic;
using System.Text;
using antlr.collections;

namespace BellaTo.AntlrParser
{
    /// <summary>
    /// Walks the tree LuaParser builds and writes the same program as JavaScript into builder:
    /// one statement a line (CRLF), blocks in braces; LuaMainForm indents it by brace depth.
    /// </summary>
    public class LuaTreeParser
    {
        /// <summary>
        /// Nothing ever clears this builder, so a second export on the same instance appends to the
        /// text of the first one.
        /// </summary>
        public StringBuilder builder = new StringBuilder();

        /// <summary>
        /// Lua operator tokens that differ in JavaScript are mapped here, and every other token
        /// text is used unchanged; for example "a .. b" is written as "a + b" and "x ~= y" as "x !=
        /// y".
        /// </summary>
        private static readonly Dictionary<string, string> Operators = new Dictionary<string, string>
        {
            { "..", "+" }, { "~=", "!=" }, { "and", "&&" }, { "or", "||" }, { "not", "!" }
        };

        /// <summary>Writes the statements of the chunk the parser returned.</summary>
        public void export(AST ast)
        {
            // A null tree, or a root of any other type, writes nothing and leaves builder as it
            // was.
            if (ast != null && ast.Type == LuaParser.CHUNK)
            {
                Block(ast);
            }
        }

        private void Line(string text)
        {
            // Every emitted line ends in CRLF, including the last line of the output.
            builder.Append(text).Append("\r\n");
        }

        private static List<AST> Children(AST node)
        {
            var list = new List<AST>();
            // Children come back in source order, first child then its siblings; a leaf node gives
            // an empty list, and callers that index into this list assume the node has those
            // children.
            for (AST c = node.getFirstChild(); c != null; c = c.getNextSibling()) list.Add(c);
            return list;
        }

        private void Block(AST chunk)
        {
            foreach (AST stat in Children(chunk)) Statement(stat);
        }

        private void Braced(string head, AST chunk)
        {
            // Trim drops the leading space when head is empty, so a Lua "do ... end" block opens
            // with a bare "{".
            Line((head + " {").Trim());
            Block(chunk);
            Line("}");
        }

        private void Statement(AST s)
        {
            List<AST> c = Children(s);
            switch (s.Type)
            {
                case LuaParser.LOCAL_VAR:
                    // A LOCAL_VAR node holds either an ASSIGN, as in "local a = 1", which becomes
                    // one "var" line per target, or only a name list, as in "local a, b", which
                    // becomes "var a, b;".
                    if (c[0].Type == LuaParser.ASSIGN) Assign(Children(c[0]), "var ");
                    else Line("var " + List(c[0], ", ") + ";");
                    break;
                case LuaParser.ASSIGN:
                    Assign(c, "");
                    break;
                case LuaParser.LITERAL_function:
                case LuaParser.LOCAL_FUNC:
                    string name = "";
                    // Every child before the last is joined by its text to form the function name,
                    // and the last child is the function body.
                    for (int i = 0; i < c.Count - 1; i++) name += c[i].getText();
                    AST body = c[c.Count - 1];
                    // A dotted name cannot be declared with the JavaScript function statement, so
                    // "M.f" becomes "M.f = function(x) {". A plain name becomes "function f(x) {".
                    // Child 1 of the body is the block; child 0 is the parameter list that Params
                    // reads.
                    if (name.Contains(".")) Braced(name + " = function(" + Params(body) + ")", Children(body)[1]);
                    else Braced("function " + name + "(" + Params(body) + ")", Children(body)[1]);
                    break;
                case LuaParser.LITERAL_if:
                    // Child 0 is the condition and child 1 the block. Any children from index 2 on
                    // are elseif or else parts, written in source order between the braces.
                    Line("if (" + Exp(c[0]) + ") {");
                    Block(c[1]);
                    for (int i = 2; i < c.Count; i++)
                    {
                        List<AST> part = Children(c[i]);
                        // An elseif part holds a condition and a block. An else part holds only a
                        // block, so its block is child 0.
                        if (c[i].Type == LuaParser.LITERAL_elseif)
                        {
                            Line("} else if (" + Exp(part[0]) + ") {");
                            Block(part[1]);
                        }
                        else
                        {
                            Line("} else {");
                            Block(part[0]);
                        }
                    }
                    Line("}");
                    break;
                case LuaParser.LITERAL_while:
                    Braced("while (" + Exp(c[0]) + ")", c[1]);
                    break;
                case LuaParser.LITERAL_repeat:
                    Line("do {");
                    Block(c[0]);
                    // Lua repeat runs until its condition becomes true, so the JavaScript do-while
                    // loop tests the negated condition: "until n > 3" becomes "} while (!(n >
                    // 3));".
                    Line("} while (!(" + Exp(c[1]) + "));");
                    break;
                case LuaParser.LITERAL_do:
                    Braced("", c[0]);
                    break;
                case LuaParser.FOR:
                    // range[0] holds the loop variable and its start value, range[1] the limit and
                    // range[2] an optional step. "for i = 1, 10, 2" becomes "for (var i = 1; i <=
                    // 10; i += 2)". The loop test is always "<=".
                    List<AST> range = Children(c[0]);
                    List<AST> start = Children(range[0]);
                    string v = start[0].getText();
                    // Without a step expression the step is "1", so "for i = 1, 3" counts 1, 2, 3.
                    string step = range.Count > 2 ? Exp(range[2]) : "1";
                    Braced("for (var " + v + " = " + Exp(start[1]) + "; " + v + " <= " + Exp(range[1]) + "; " + v + " += " + step + ")", c[1]);
                    break;
                case LuaParser.GENERIC_FOR:
                    // c[0] holds the loop names, c[1] the expression list after "in", and c[2] the
                    // body. Only the first expression in that list is read.
                    List<AST> names = Children(c[0]);
                    AST over = Children(c[1])[0];
                    AST call = First(over, LuaParser.FUNC_CALL);
                    // When the expression reduces, through single-child nodes, to a call with
                    // exactly two children (callee and arguments), the first argument is used as
                    // the table. So "pairs(t)" gives "t". Any other expression is used as written.
                    string table = call != null && Children(call).Count == 2 ? Exp(Children(call)[1].getFirstChild()) : Exp(over);
                    Line("for (var " + names[0].getText() + " in " + table + ") {");
                    // A second loop name is bound by indexing the table with the key: "for k, v in
                    // pairs(t)" adds "var v = t[k];". Names after the second are not bound.
                    if (names.Count > 1) Line("var " + names[1].getText() + " = " + table + "[" + names[0].getText() + "];");
                    Block(c[2]);
                    Line("}");
                    break;
                case LuaParser.LITERAL_return:
                    // A bare return gives "return;". Several values are wrapped in an array, so
                    // "return a, b" becomes "return [a, b];", while a single value is returned as
                    // it is.
                    Line(c.Count == 0 ? "return;" : "return " + (Children(c[0]).Count > 1 ? "[" + List(c[0], ", ") + "]" : List(c[0], ", ")) + ";");
                    break;
                case LuaParser.LITERAL_break:
                    Line("break;");
                    break;
                default:
                    // Statement types that have no case here, such as a call used as a statement,
                    // are rendered as an expression followed by ";".
                    Line(Exp(s) + ";");
                    break;
            }
        }

        /// <summary>Lua's "a, b = x, y" as one JavaScript assignment a name.</summary>
        private void Assign(List<AST> sides, string declare)
        {
            // sides[0] lists the targets and sides[1], when present, the values. Each target gets
            // its own line in order, and a target without a matching value gets null, so "a, b =
            // 1" writes "a = 1;" and "b = null;". Values beyond the last target are not written.
            List<AST> targets = Children(sides[0]);
            List<AST> values = sides.Count > 1 ? Children(sides[1]) : new List<AST>();
            for (int i = 0; i < targets.Count; i++)
            {
                Line(declare + Exp(targets[i]) + " = " + (i < values.Count ? Exp(values[i]) : "null") + ";");
            }
        }

        /// <summary>
        /// Descends through nodes that have exactly one child until it reaches the wanted type. It
        /// stops at the first node with zero or several children, and returns null unless that node
        /// has the wanted type.
        /// </summary>
        private static AST First(AST node, int type)
        {
            while (node != null && node.Type != type && node.getNumberOfChildren() == 1) node = node.getFirstChild();
            return node != null && node.Type == type ? node : null;
        }

        private string Params(AST funcbody)
        {
            AST list = funcbody.getFirstChild();
            // The first child of a function body is its parameter list. A list whose text is "..."
            // gives empty parentheses, and the body then reaches its arguments through "arguments"
            // (the VAR_ARG case in Exp).
            return list.getText() == "..." ? "" : List(list, ", ");
        }

        private string List(AST node, string separator)
        {
            var parts = new List<string>();
            foreach (AST c in Children(node)) parts.Add(Exp(c));
            return string.Join(separator, parts.ToArray());
        }

        private string Exp(AST e)
        {
            // Structural node types are handled first by type. Every other node falls through to
            // the checks after the switch, which use its token text and number of children.
            List<AST> c = Children(e);
            string text = e.getText();
            switch (e.Type)
            {
                case LuaParser.LEXP:
                case LuaParser.POSTFIXEXP:
                case LuaParser.VAR:
                case LuaParser.FUNC_CALL:
                    var sb = new StringBuilder();
                    // These nodes are rendered as their children joined without separators:
                    // children that render as "t", ".x" and "[1]" give "t.x[1]".
                    foreach (AST part in c) sb.Append(Exp(part));
                    return sb.ToString();
                case LuaParser.EXPLIST:
                case LuaParser.SIMPLE_ARG:
                    return List(e, ", ");
                case LuaParser.TABLE_MEMBER:
                    return "." + Exp(c[0]);
                case LuaParser.EXP_IN_BRACK:
                    return "[" + Exp(c[0]) + "]";
                case LuaParser.SUB_FUNC_CALL:
                    // Writes a dot, the name from child 0, and parentheses holding the rendered
                    // child 1, or empty parentheses when there is no child 1.
                    return "." + Exp(c[0]) + "(" + (c.Count > 1 ? Exp(c[1]) : "") + ")";
                case LuaParser.ARGS:
                    return "(" + (c.Count > 0 ? Exp(c[0]) : "") + ")";
                case LuaParser.EXP_IN_PAREN:
                    // The wrapped expression is the second child of this node, and it is put back
                    // inside parentheses so the grouping from the source survives.
                    return "(" + Exp(c[1]) + ")";
                case LuaParser.TABLE_CONSTRUCTOR:
                    return Table(c);
                case LuaParser.LITERAL_nil:
                    return "null";
                case LuaParser.VAR_ARG:
                    return "arguments";
                case LuaParser.STRING_LITERAL:
                    // A long-bracket string is cut after its second "[" and trailing "]" and "="
                    // are trimmed. For "[==[x]==]", IndexOf('[', 1) is 3, so the text becomes
                    // "x]==]" and then "x". It is then escaped and put in double quotes, with CR
                    // dropped and LF written as \n. Quoted strings are copied unchanged.
                    return text.StartsWith("[") ? "\"" + text.Substring(text.IndexOf('[', 1) + 1).TrimEnd(']', '=').Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n") + "\"" : text;
            }
            string op = Operators.ContainsKey(text) ? Operators[text] : text;
            // "a ^ b" has no JavaScript operator, so it becomes "Math.pow(a, b)".
            if (c.Count == 2 && text == "^") return "Math.pow(" + Exp(c[0]) + ", " + Exp(c[1]) + ")";
            // Only node types numbered below LuaParser.CHUNK are written as infix operators. No
            // parentheses are added, so grouping in the output comes from the tree shape and from
            // EXP_IN_PAREN nodes.
            if (c.Count == 2 && e.Type < LuaParser.CHUNK) return Exp(c[0]) + " " + op + " " + Exp(c[1]);
            // Unary minus stays "-x", and "not x" becomes "!x" through the operator table.
            if (c.Count == 1 && (text == "-" || text == "not")) return op + Exp(c[0]);
            // Leaf tokens such as names, numbers and true or false are copied as their text.
            if (c.Count == 0) return text;
            var args = new List<string>();
            foreach (AST a in c) args.Add(Exp(a));
            // Any other node with children is written as a call: its text, then its rendered
            // children separated by commas inside parentheses.
            return text + "(" + string.Join(", ", args.ToArray()) + ")";
        }

        /// <summary>A table of positional fields only is an array, else an object with them keyed 1, 2, ...</summary>
        private string Table(List<AST> fields)
        {
            var parts = new List<string>();
            // One key=value field makes the whole table an object, and its positional fields then
            // get numeric keys counted from 1: {10, x = 5, 20} gives "{1: 10, x: 5, 2: 20}". {10,
            // 20} stays the array "[10, 20]".
            bool named = fields.Exists(f => f.getFirstChild().Type == LuaParser.ASSIGN);
            int index = 1;
            foreach (AST f in fields)
            {
                AST value = f.getFirstChild();
                // The key is written as the raw text of the ASSIGN node's first child, without
                // quotes, and the value is the sibling that follows it.
                if (value.Type == LuaParser.ASSIGN) parts.Add(value.getFirstChild().getText() + ": " + Exp(value.getFirstChild().getNextSibling()));
                else parts.Add(named ? index++ + ": " + Exp(value) : Exp(value));
            }
            return named ? "{" + string.Join(", ", parts.ToArray()) + "}" : "[" + string.Join(", ", parts.ToArray()) + "]";
        }
    }
}
