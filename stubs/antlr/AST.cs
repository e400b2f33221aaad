// Stand-in for the ANTLR 2 C# runtime (not served on any registry): the syntax tree, its
// factory and the bit sets the generated parsers test lookahead with.
using antlr.collections;
using antlr.collections.impl;

namespace antlr.collections
{
    /// <summary>A tree node: a type, a text, a first child and a next sibling.</summary>
    public interface AST
    {
        int Type { get; set; }
        string getText();
        AST getFirstChild();
        AST getNextSibling();
        void setFirstChild(AST c);
        void setNextSibling(AST n);
        void addChild(AST c);
        int getNumberOfChildren();
    }
}

namespace antlr.collections.impl
{
    /// <summary>The nodes of a tree being made: the root first, then its children.</summary>
    public class ASTArray
    {
        public int size;
        public AST[] array;

        public ASTArray(int capacity)
        {
            array = new AST[capacity];
        }

        public ASTArray add(AST node)
        {
            array[size++] = node;
            return this;
        }
    }

    /// <summary>A set of token types, one bit each, 64 to a word.</summary>
    public class BitSet
    {
        protected long[] bits;

        public BitSet(long[] bits)
        {
            this.bits = bits;
        }

        public bool member(int el)
        {
            int word = el >> 6;
            return el >= 0 && word < bits.Length && (bits[word] & (1L << (el & 63))) != 0;
        }
    }

}

namespace antlr
{
    /// <summary>The node the factory makes: its text is what a tree view shows.</summary>
    public class CommonAST : AST
    {
        protected AST down, right;

        public CommonAST(int type = 0, string text = null)
        {
            Type = type;
            Text = text;
        }

        public int Type { get; set; }
        public string Text { get; set; }
        public string getText() { return Text; }
        public AST getFirstChild() { return down; }
        public AST getNextSibling() { return right; }
        public void setFirstChild(AST c) { down = c; }
        public void setNextSibling(AST n) { right = n; }

        public void addChild(AST c)
        {
            if (c == null) return;
            if (down == null) { down = c; return; }
            AST last = down;
            while (last.getNextSibling() != null) last = last.getNextSibling();
            last.setNextSibling(c);
        }

        public int getNumberOfChildren()
        {
            int n = 0;
            for (AST c = down; c != null; c = c.getNextSibling()) n++;
            return n;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>The root and the last child of the tree a rule is building.</summary>
    public class ASTPair
    {
        public AST root;
        public AST child;

        public void advanceChildToEnd()
        {
            if (child == null) return;
            while (child.getNextSibling() != null) child = child.getNextSibling();
        }
    }

    /// <summary>Makes nodes and hangs them into the tree a rule is building.</summary>
    public class ASTFactory
    {
        /// <summary>The highest node type the grammar uses.</summary>
        protected int maxNodeType;

        public class ASTArray : antlr.collections.impl.ASTArray
        {
            public ASTArray(int capacity) : base(capacity) { }
        }

        public void setMaxNodeType(int t)
        {
            maxNodeType = t;
        }

        public AST create(IToken tok)
        {
            return tok == null ? null : new CommonAST(tok.Type, tok.getText());
        }

        public AST create(int type, string text)
        {
            return new CommonAST(type, text);
        }

        /// <summary>Adds child after the last child of the tree; the first node becomes its root.</summary>
        public void addASTChild(ref ASTPair currentAST, AST child)
        {
            if (child == null) return;
            if (currentAST.root == null)
            {
                currentAST.root = child;
            }
            else if (currentAST.child == null)
            {
                currentAST.root.setFirstChild(child);
            }
            else
            {
                currentAST.child.setNextSibling(child);
            }
            currentAST.child = child;
            currentAST.advanceChildToEnd();
        }

        /// <summary>Makes root the new root, with the tree built so far as its children.</summary>
        public void makeASTRoot(ref ASTPair currentAST, AST root)
        {
            if (root == null) return;
            root.addChild(currentAST.root);
            currentAST.child = currentAST.root;
            currentAST.advanceChildToEnd();
            currentAST.root = root;
        }

        /// <summary>A tree of the array's first node with the others (and their siblings) as children.</summary>
        public AST make(antlr.collections.impl.ASTArray nodes)
        {
            return make(nodes.array);
        }

        public AST make(params AST[] nodes)
        {
            AST root = nodes.Length > 0 ? nodes[0] : null;
            if (root != null) root.setFirstChild(null);
            for (int i = 1; i < nodes.Length; i++)
            {
                if (root == null) root = nodes[i];
                else root.addChild(nodes[i]);
            }
            return root;
        }
    }

    public class ASTArray : antlr.collections.impl.ASTArray
    {
        public ASTArray(int capacity) : base(capacity) { }
    }
}
