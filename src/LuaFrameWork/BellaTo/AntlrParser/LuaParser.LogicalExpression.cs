/*
 * Parses a Lua logical expression: one relational expression followed by any number of "and" or
 * "or" operators, each followed by another relational expression. Each operator token becomes the
 * new root over the tree built so far, so both operators share one precedence level and group to
 * the left. The finished tree is wrapped in an LEXP node labelled "lua_expression" and returned
 * through returnAST, the field each sub-rule uses to pass its result to the caller. While
 * inputState.guessing is nonzero, tokens are matched but no nodes are built.
 */
namespace BellaTo.AntlrParser
{
	
	using antlr;

	using TokenBuffer              = antlr.TokenBuffer;
	using TokenStreamException     = antlr.TokenStreamException;
	using TokenStreamIOException   = antlr.TokenStreamIOException;
	using ANTLRException           = antlr.ANTLRException;
	using LLkParser                = antlr.LLkParser;
	using Token                    = antlr.Token;
	using IToken                   = antlr.IToken;
	using TokenStream              = antlr.TokenStream;
	using RecognitionException     = antlr.RecognitionException;
	using NoViableAltException     = antlr.NoViableAltException;
	using MismatchedTokenException = antlr.MismatchedTokenException;
	using SemanticException        = antlr.SemanticException;
	using ParserSharedInputState   = antlr.ParserSharedInputState;
	using BitSet                   = antlr.collections.impl.BitSet;
	using AST                      = antlr.collections.AST;
	using ASTPair                  = antlr.ASTPair;
	using ASTFactory               = antlr.ASTFactory;
	using ASTArray                 = antlr.collections.impl.ASTArray;
	
	using Hashtable                = System.Collections.Hashtable;
	using IDictionary              = System.Collections.IDictionary;

	public partial class LuaParser : antlr.LLkParser
	{
		public void  logicalExpression() //throws RecognitionException, TokenStreamException
		{
			
			returnAST = null;
			ASTPair logicalExpression_AST = new ASTPair();
			
			relationalExpression();
			// relationalExpression leaves its subtree in returnAST, and it is attached only when
			// not guessing.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref logicalExpression_AST, returnAST);
			}
			{ // ( ... )*
				for (;;)
				{
					if ((LA(1) == LITERAL_and || LA(1) == LITERAL_or))
					{
						switch ( LA(1) )
						{
						case LITERAL_and:
						{
							AST tmp39_AST = null;
							tmp39_AST = astFactory.create(LT(1));
							// Makes the operator the parent of everything parsed so far, so "a and
							// b or c" becomes or(and(a, b), c).
							astFactory.makeASTRoot(ref logicalExpression_AST, tmp39_AST);
							match(LITERAL_and);
							break;
						}
						case LITERAL_or:
						{
							AST tmp40_AST = null;
							tmp40_AST = astFactory.create(LT(1));
							astFactory.makeASTRoot(ref logicalExpression_AST, tmp40_AST);
							match(LITERAL_or);
							break;
						}
						default:
						{
							throw new NoViableAltException(LT(1), getFilename());
						}
						}
					}
					else
					{
						break;
					}
					
					relationalExpression();
					if (0 == inputState.guessing)
					{
						astFactory.addASTChild(ref logicalExpression_AST, returnAST);
					}
				}
			}    // ( ... )*
			if (0==inputState.guessing)
			{
				AST astroot = logicalExpression_AST.root;
				// The wrapper is added even when there is no operator, so a lone x gives
				// lua_expression(x).
				astroot = astFactory.make( (new ASTArray(2)).add(astFactory.create(LEXP,"lua_expression")).add(astroot));
				logicalExpression_AST.root = astroot;
				if (astroot != null && astroot.getFirstChild() != null) {
					// Set the child of astroot to be the AST of the first expression
					logicalExpression_AST.child = astroot.getFirstChild();
				}
				else {
					// Set the child of astroot to be astroot
					logicalExpression_AST.child = astroot;
				}
				// Moves the pair's child pointer to the wrapper's last child so that any later
				// child is appended after it.
				logicalExpression_AST.advanceChildToEnd();
			}
			returnAST = logicalExpression_AST.root;
		}
		
		
	}
}
