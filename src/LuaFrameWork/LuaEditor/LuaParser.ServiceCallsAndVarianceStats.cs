/*
 * Recognizes the call forms and handler blocks of a set of built-in service functions in the Lua
 * dialect parsed here, turning each match into a small AST whose root is the function's keyword
 * token. Every rule follows one pattern. It clears the shared returnAST field, builds a tree in a
 * local ASTPair while match() consumes tokens, and leaves the finished root in returnAST for its
 * caller. Nested rules such as exp, lstring, explist1 and block report through that same field, so
 * each rule copies a subrule's result right after the call, and only when the parser is not
 * guessing. Punctuation is consumed but never placed in the tree. A token that fits no alternative
 * raises a recognition exception, which none of these rules catch.
 */
namespace LuaEditor {
using System.IO;
using System.Collections;
using antlr;
using Token = antlr.Token;
using TokenBuffer = antlr.TokenBuffer;
using TokenStreamException = antlr.TokenStreamException;
using TokenStreamIOException = antlr.TokenStreamIOException;
using ANTLRException = antlr.ANTLRException;
using LLkParser = antlr.LLkParser;
using Hashtable = System.Collections.Hashtable;
using TokenStreamSelector = antlr.TokenStreamSelector;
using TokenStreamHiddenTokenFilter = antlr.TokenStreamHiddenTokenFilter;
using TokenStreamRewriteEngine = antlr.TokenStreamRewriteEngine;
using Parser = antlr.Parser;
using AST = antlr.collections.AST;
using RecognitionException = antlr.RecognitionException;
using ASTFactory = antlr.ASTFactory;
using BitSet = antlr.collections.impl.BitSet;
using DataOutputStream = System.IO.BinaryWriter;
	
public 	partial class LuaParser : antlr.LLkParser	{public void onsubmitstatus() //throws RecognitionException, TokenStreamException
		{
		
		// Cleared first so the field cannot still hold an earlier rule's tree. The finished root
		// is written back only at the very end, so a caller reading it after an exception gets
		// null or a subrule's partial result, not this rule's tree.
		returnAST = null;
		// currentAST collects this rule's tree. The node passed to makeASTRoot becomes the parent
		// of every node added with addASTChild afterwards.
		ASTPair currentAST = new ASTPair();
		AST onsubmitstatus_AST = null;
		
		AST tmp43_AST = null;
		// The node is built from the lookahead token before match confirms it is the expected
		// keyword. If it is not, match throws and the local tree is abandoned.
		tmp43_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp43_AST);
		match(LITERAL__onSubmitStatusChange);
		match(LPAREN);
		AST tmp44_AST = null;
		tmp44_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp44_AST);
		// Each parameter is a type keyword followed by a name, and both tokens become children.
		// The five parameters therefore give ten children in source order: Boolean, name, Number,
		// name, String, name, String, name, String, name.
		match(LITERAL__Boolean);
		AST tmp45_AST = null;
		tmp45_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp45_AST);
		match(SYMBOL);
		match(COMMA);
		AST tmp46_AST = null;
		tmp46_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp46_AST);
		match(LITERAL__Number);
		AST tmp47_AST = null;
		tmp47_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp47_AST);
		match(SYMBOL);
		match(COMMA);
		AST tmp48_AST = null;
		tmp48_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp48_AST);
		match(LITERAL__String);
		AST tmp49_AST = null;
		tmp49_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp49_AST);
		match(SYMBOL);
		match(COMMA);
		AST tmp50_AST = null;
		tmp50_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp50_AST);
		match(LITERAL__String);
		AST tmp51_AST = null;
		tmp51_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp51_AST);
		match(SYMBOL);
		match(COMMA);
		AST tmp52_AST = null;
		tmp52_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp52_AST);
		match(LITERAL__String);
		AST tmp53_AST = null;
		tmp53_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp53_AST);
		match(SYMBOL);
		match(RPAREN);
		{
		// A semicolon after the closing parenthesis is optional. When present it is consumed.
		// Otherwise the next token must belong to tokenSet_22_ and is left in place for block. Any
		// other token throws NoViableAltException.
		if ((LA(1) == SEMI))
		{
			match(SEMI);
		}
		else if ((tokenSet_22_.member(LA(1)))) {
		}
		else {
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		// block parses the handler body. Its tree becomes the eleventh and last child, after the
		// ten parameter nodes.
		block();
		// In guessing mode the parser only tests whether the input fits, so subrule trees are not
		// attached. The token nodes above are added whether or not the parser is guessing.
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		// The End keyword closes the handler and, like the parentheses and commas, leaves no node.
		match(LITERAL__End);
		onsubmitstatus_AST = (AST)currentAST.root;
		returnAST = onsubmitstatus_AST;
	}
	
	public void usesmartprice() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST usesmartprice_AST = null;
		
		AST tmp54_AST = null;
		tmp54_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp54_AST);
		// Parameterless form: with empty parentheses the result is the keyword node alone, with no
		// children. Any token between the parentheses makes match(RPAREN) throw.
		match(LITERAL__UseOrderSmartPrice);
		match(LPAREN);
		match(RPAREN);
		usesmartprice_AST = (AST)currentAST.root;
		returnAST = usesmartprice_AST;
	}
	
	public void writeclientlog() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST writeclientlog_AST = null;
		
		AST tmp55_AST = null;
		tmp55_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp55_AST);
		match(LITERAL__WriteLogToClient);
		match(LPAREN);
		{
		// The argument list is optional. An expression list is parsed when the next token is in
		// tokenSet_8_. A closing parenthesis means no arguments and a childless root. Any other
		// token throws.
		if ((tokenSet_8_.member(LA(1))))
		{
			explist1();
			// explist1 leaves its tree in returnAST. It must be copied here, before match or
			// another subrule can replace it.
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
		}
		else if ((LA(1) == RPAREN)) {
		}
		else {
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		match(RPAREN);
		writeclientlog_AST = (AST)currentAST.root;
		returnAST = writeclientlog_AST;
	}
	
	public void getssmode() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getssmode_AST = null;
		
		AST tmp60_AST = null;
		tmp60_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp60_AST);
		match(LITERAL__GetSSMode);
		match(LPAREN);
		match(RPAREN);
		getssmode_AST = (AST)currentAST.root;
		returnAST = getssmode_AST;
	}
	
	public void sethbfield() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST sethbfield_AST = null;
		
		AST tmp61_AST = null;
		tmp61_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp61_AST);
		match(LITERAL__SetHeartBeatField);
		match(LPAREN);
		// Two comma-separated expressions are required. They are attached in source order, so the
		// first child is the first argument. A single argument fails at match(COMMA).
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		sethbfield_AST = (AST)currentAST.root;
		returnAST = sethbfield_AST;
	}
	
	public void createinternalexec() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST createinternalexec_AST = null;
		
		AST tmp64_AST = null;
		tmp64_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp64_AST);
		match(LITERAL__CreateInternalExecution);
		match(LPAREN);
		match(RPAREN);
		createinternalexec_AST = (AST)currentAST.root;
		returnAST = createinternalexec_AST;
	}
	
	public void getnowmicro() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getnowmicro_AST = null;
		
		AST tmp65_AST = null;
		tmp65_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp65_AST);
		match(LITERAL__GetNowMicroTime);
		match(LPAREN);
		match(RPAREN);
		getnowmicro_AST = (AST)currentAST.root;
		returnAST = getnowmicro_AST;
	}
	
	public void regpriceprefix() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST regpriceprefix_AST = null;
		
		AST tmp66_AST = null;
		tmp66_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp66_AST);
		match(LITERAL__RegistPricePrefix);
		match(LPAREN);
		{
		// Each argument is either a bare SYMBOL, added directly as a node, or a string literal
		// handed to lstring. One token of lookahead decides which.
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			AST tmp67_AST = null;
			tmp67_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp67_AST);
			match(SYMBOL);
			break;
		}
		case STRING_LITERAL:
		{
			// lstring consumes the STRING_LITERAL itself. Its tree is attached only outside
			// guessing mode, whereas the SYMBOL branch always adds its node.
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		// The second argument repeats the same symbol-or-string choice. Every combination gives
		// exactly two children.
		match(COMMA);
		{
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			AST tmp68_AST = null;
			tmp68_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp68_AST);
			match(SYMBOL);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		regpriceprefix_AST = (AST)currentAST.root;
		returnAST = regpriceprefix_AST;
	}
	
	public void simpleec() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST simpleec_AST = null;
		
		AST tmp69_AST = null;
		tmp69_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp69_AST);
		match(LITERAL__SimpleEncrypt);
		match(LPAREN);
		{
		// Takes a single argument, symbol or string, giving a root with exactly one child. A
		// second argument fails at match(RPAREN).
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			AST tmp70_AST = null;
			tmp70_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp70_AST);
			match(SYMBOL);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		simpleec_AST = (AST)currentAST.root;
		returnAST = simpleec_AST;
	}
	
	public void simpledc() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST simpledc_AST = null;
		
		AST tmp71_AST = null;
		tmp71_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp71_AST);
		match(LITERAL__SimpleDecrypt);
		match(LPAREN);
		{
		// Uses the same one-argument symbol-or-string shape as simpleec, keyed to
		// LITERAL__SimpleDecrypt.
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			AST tmp72_AST = null;
			tmp72_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp72_AST);
			match(SYMBOL);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		simpledc_AST = (AST)currentAST.root;
		returnAST = simpledc_AST;
	}
	
	public void getlasterror() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getlasterror_AST = null;
		
		AST tmp73_AST = null;
		tmp73_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp73_AST);
		match(LITERAL__GetLastError);
		match(LPAREN);
		// Another parameterless form; the tree is only the keyword node.
		match(RPAREN);
		getlasterror_AST = (AST)currentAST.root;
		returnAST = getlasterror_AST;
	}
	
	public void getloginsequence() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getloginsequence_AST = null;
		
		AST tmp74_AST = null;
		tmp74_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp74_AST);
		match(LITERAL__GetLoginSequence);
		match(LPAREN);
		// The only argument must be a bare SYMBOL. A string literal or an expression here makes
		// match throw.
		AST tmp75_AST = null;
		tmp75_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp75_AST);
		match(SYMBOL);
		match(RPAREN);
		getloginsequence_AST = (AST)currentAST.root;
		returnAST = getloginsequence_AST;
	}
	
	public void getloginid() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getloginid_AST = null;
		
		AST tmp76_AST = null;
		tmp76_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp76_AST);
		match(LITERAL__GetLoginID);
		match(LPAREN);
		// Same single-SYMBOL shape as getloginsequence.
		AST tmp77_AST = null;
		tmp77_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp77_AST);
		match(SYMBOL);
		match(RPAREN);
		getloginid_AST = (AST)currentAST.root;
		returnAST = getloginid_AST;
	}
	
	public void getloginroute() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getloginroute_AST = null;
		
		AST tmp78_AST = null;
		tmp78_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp78_AST);
		match(LITERAL__GetLoginRoute);
		match(LPAREN);
		// Same single-SYMBOL shape as getloginsequence.
		AST tmp79_AST = null;
		tmp79_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp79_AST);
		match(SYMBOL);
		match(RPAREN);
		getloginroute_AST = (AST)currentAST.root;
		returnAST = getloginroute_AST;
	}
	
	public void getssrunninginfo() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getssrunninginfo_AST = null;
		
		AST tmp80_AST = null;
		tmp80_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp80_AST);
		match(LITERAL__GetSSRunningInfo);
		match(LPAREN);
		// The first argument takes one of two forms. The first is SYMBOL MINUS string: the symbol
		// and minus are consumed but not kept, so only the string's tree reaches the AST. The
		// second is a string on its own.
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			match(SYMBOL);
			match(MINUS);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		{
		// Two lookahead tokens decide each optional trailing name. A comma followed by SYMBOL is
		// consumed as ", name". Otherwise the empty alternative requires a closing parenthesis or
		// comma with a second token in tokenSet_27_. Any other pair throws.
		if ((LA(1) == COMMA) && (LA(2) == SYMBOL))
		{
			match(COMMA);
			AST tmp83_AST = null;
			tmp83_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp83_AST);
			match(SYMBOL);
		}
		else if (((LA(1) == RPAREN || LA(1) == COMMA) && (tokenSet_27_.member(LA(2))))) {
		}
		else {
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		{
		// The second optional trailing name is decided by the same two-token test as the first.
		if ((LA(1) == COMMA) && (LA(2) == SYMBOL))
		{
			match(COMMA);
			AST tmp84_AST = null;
			tmp84_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp84_AST);
			match(SYMBOL);
		}
		else if (((LA(1) == RPAREN || LA(1) == COMMA) && (tokenSet_27_.member(LA(2))))) {
		}
		else {
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		{
		// The third trailing name is chosen on one token. RPAREN ends the list. COMMA must be
		// followed by a SYMBOL, which becomes a child.
		switch ( LA(1) )
		{
		case RPAREN:
		{
			break;
		}
		case COMMA:
		{
			match(COMMA);
			AST tmp85_AST = null;
			tmp85_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp85_AST);
			match(SYMBOL);
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		// Example: for input x - "s", a, b the string's tree is the first child. The first test
		// consumes ", a" and the second ", b". The switch then sees RPAREN, so the root ends with
		// three children: the string tree, a and b. The name x is not in the tree.
		getssrunninginfo_AST = (AST)currentAST.root;
		returnAST = getssrunninginfo_AST;
	}
	
	public void onrunninginfo() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST onrunninginfo_AST = null;
		
		AST tmp86_AST = null;
		tmp86_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp86_AST);
		match(LITERAL__OnSSRunningInfo);
		match(LPAREN);
		// Accepts the same two first-argument forms as getssrunninginfo, again dropping the
		// leading symbol and minus.
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			match(SYMBOL);
			match(MINUS);
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		// After the comma comes FUNCTION followed by a name. Both tokens become children, and the
		// handler body follows the closing parenthesis.
		match(COMMA);
		AST tmp89_AST = null;
		tmp89_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp89_AST);
		match(FUNCTION);
		AST tmp90_AST = null;
		tmp90_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp90_AST);
		match(SYMBOL);
		match(RPAREN);
		{
		// The semicolon is optional, as in onsubmitstatus, with tokenSet_22_ deciding which tokens
		// may begin the body.
		if ((LA(1) == SEMI))
		{
			match(SEMI);
		}
		else if ((tokenSet_22_.member(LA(1)))) {
		}
		else {
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		// The body tree is the last child, after the string tree and the FUNCTION and name nodes.
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		onrunninginfo_AST = (AST)currentAST.root;
		returnAST = onrunninginfo_AST;
	}
	
	public void getshmorderdetail() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getshmorderdetail_AST = null;
		
		AST tmp97_AST = null;
		tmp97_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp97_AST);
		match(LITERAL__GetShmOrderDetail);
		match(LPAREN);
		{
		// Takes one argument, symbol or string, with the same shape as simpleec. The root ends
		// with exactly one child.
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			AST tmp98_AST = null;
			tmp98_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp98_AST);
			match(SYMBOL);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		getshmorderdetail_AST = (AST)currentAST.root;
		returnAST = getshmorderdetail_AST;
	}
	
	public void getfirstshmmessage() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getfirstshmmessage_AST = null;
		
		AST tmp99_AST = null;
		tmp99_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp99_AST);
		match(LITERAL__GetFirstShmMessage);
		match(LPAREN);
		{
		// Argument handling is identical to getshmorderdetail; only the expected keyword token
		// differs.
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			AST tmp100_AST = null;
			tmp100_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp100_AST);
			match(SYMBOL);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		getfirstshmmessage_AST = (AST)currentAST.root;
		returnAST = getfirstshmmessage_AST;
	}
	
	public void createglbunqkey() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST createglbunqkey_AST = null;
		
		AST tmp101_AST = null;
		tmp101_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp101_AST);
		match(LITERAL__CreateGlobalUniqueKey);
		// Parameterless; the keyword node is returned with no children.
		match(LPAREN);
		match(RPAREN);
		createglbunqkey_AST = (AST)currentAST.root;
		returnAST = createglbunqkey_AST;
	}
	
	public void createaesencrypt() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST createaesencrypt_AST = null;
		
		AST tmp102_AST = null;
		tmp102_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp102_AST);
		match(LITERAL__CreateAESEncrypt);
		match(LPAREN);
		{
		// Takes one symbol-or-string argument, giving a single child under the keyword node.
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			AST tmp103_AST = null;
			tmp103_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp103_AST);
			match(SYMBOL);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		createaesencrypt_AST = (AST)currentAST.root;
		returnAST = createaesencrypt_AST;
	}
	
	public void createaesdecrypt() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST createaesdecrypt_AST = null;
		
		AST tmp104_AST = null;
		tmp104_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp104_AST);
		match(LITERAL__CreateAESDecrypt);
		match(LPAREN);
		{
		// Same one-argument shape as createaesencrypt, keyed to LITERAL__CreateAESDecrypt.
		switch ( LA(1) )
		{
		case SYMBOL:
		{
			AST tmp105_AST = null;
			tmp105_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp105_AST);
			match(SYMBOL);
			break;
		}
		case STRING_LITERAL:
		{
			lstring();
			if (0 == inputState.guessing)
			{
				astFactory.addASTChild(ref currentAST, returnAST);
			}
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		createaesdecrypt_AST = (AST)currentAST.root;
		returnAST = createaesdecrypt_AST;
	}
	
	public void ismatlabready() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST ismatlabready_AST = null;
		
		AST tmp106_AST = null;
		tmp106_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp106_AST);
		match(LITERAL__IsMATLABReady);
		// Parameterless; only the keyword node is produced.
		match(LPAREN);
		match(RPAREN);
		ismatlabready_AST = (AST)currentAST.root;
		returnAST = ismatlabready_AST;
	}
	
	public void startmatlab() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST startmatlab_AST = null;
		
		AST tmp107_AST = null;
		tmp107_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp107_AST);
		match(LITERAL__StartMATLAB);
		match(LPAREN);
		// Takes a single general expression, so anything exp accepts is allowed, unlike the
		// SYMBOL-only rules. A comma after it fails at match(RPAREN).
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		startmatlab_AST = (AST)currentAST.root;
		returnAST = startmatlab_AST;
	}
	
	public void setmatlabvar() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST setmatlabvar_AST = null;
		
		AST tmp108_AST = null;
		tmp108_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp108_AST);
		match(LITERAL__SetMATLABVar);
		match(LPAREN);
		// Takes two expressions separated by a comma, attached in order. This is the same shape as
		// sethbfield.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		setmatlabvar_AST = (AST)currentAST.root;
		returnAST = setmatlabvar_AST;
	}
	
	public void getmatlabvar() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getmatlabvar_AST = null;
		
		AST tmp117_AST = null;
		tmp117_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp117_AST);
		match(LITERAL__GetMATLABVar);
		match(LPAREN);
		// Takes one expression and produces one child.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		getmatlabvar_AST = (AST)currentAST.root;
		returnAST = getmatlabvar_AST;
	}
	
	public void callmatlab() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST callmatlab_AST = null;
		
		AST tmp118_AST = null;
		tmp118_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp118_AST);
		match(LITERAL__CallMATLAB);
		match(LPAREN);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		{
		// An optional trailing ", SYMBOL" follows the expression. RPAREN means none. COMMA must be
		// followed by a name, which becomes the second child. Anything else throws.
		switch ( LA(1) )
		{
		case RPAREN:
		{
			break;
		}
		case COMMA:
		{
			match(COMMA);
			AST tmp120_AST = null;
			tmp120_AST = astFactory.create(LT(1));
			astFactory.addASTChild(ref currentAST, tmp120_AST);
			match(SYMBOL);
			break;
		}
		default:
		{
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		}
		}
		match(RPAREN);
		callmatlab_AST = (AST)currentAST.root;
		returnAST = callmatlab_AST;
	}
	
	public void getvartype() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST getvartype_AST = null;
		
		AST tmp121_AST = null;
		tmp121_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp121_AST);
		match(LITERAL__GetVarType);
		match(LPAREN);
		// Takes one expression; the root gets that expression's tree as its only child.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		getvartype_AST = (AST)currentAST.root;
		returnAST = getvartype_AST;
	}
	
	public void publishunifieldmessage() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST publishunifieldmessage_AST = null;
		
		AST tmp122_AST = null;
		tmp122_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp122_AST);
		match(LITERAL__PublishUnifieldMessage);
		match(LPAREN);
		// The first argument is a full expression, but the second must be a bare SYMBOL. An
		// expression in second place fails in match.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		AST tmp123_AST = null;
		tmp123_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp123_AST);
		match(SYMBOL);
		match(RPAREN);
		publishunifieldmessage_AST = (AST)currentAST.root;
		returnAST = publishunifieldmessage_AST;
	}
	
	public void onreceiveunifieldmessage() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST onreceiveunifieldmessage_AST = null;
		
		AST tmp124_AST = null;
		tmp124_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp124_AST);
		match(LITERAL__OnReceiveUnifieldMessage);
		match(LPAREN);
		// The argument order is fixed: a string through lstring, an expression, then FUNCTION and
		// a name. The children follow that order, and the body is added last.
		lstring();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		AST tmp125_AST = null;
		tmp125_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp125_AST);
		match(FUNCTION);
		AST tmp126_AST = null;
		tmp126_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp126_AST);
		match(SYMBOL);
		match(RPAREN);
		{
		// Optional semicolon, decided as in the other handler rules before block starts.
		if ((LA(1) == SEMI))
		{
			match(SEMI);
		}
		else if ((tokenSet_22_.member(LA(1)))) {
		}
		else {
			throw new antlr.NoViableAltException(LT(1), getFilename());
		}
		
		}
		// The body becomes the fifth child, after the string, the expression, and the FUNCTION and
		// name nodes.
		block();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(LITERAL__End);
		onreceiveunifieldmessage_AST = (AST)currentAST.root;
		returnAST = onreceiveunifieldmessage_AST;
	}
	
	public void sendreplyunifieldmessage() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST sendreplyunifieldmessage_AST = null;
		
		AST tmp130_AST = null;
		tmp130_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp130_AST);
		match(LITERAL__SendReplyUnifieldMessage);
		match(LPAREN);
		// Both arguments must be bare SYMBOL tokens separated by a comma. No string or expression
		// form is accepted, and both names become children.
		AST tmp131_AST = null;
		tmp131_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp131_AST);
		match(SYMBOL);
		match(COMMA);
		AST tmp132_AST = null;
		tmp132_AST = astFactory.create(LT(1));
		astFactory.addASTChild(ref currentAST, tmp132_AST);
		match(SYMBOL);
		match(RPAREN);
		sendreplyunifieldmessage_AST = (AST)currentAST.root;
		returnAST = sendreplyunifieldmessage_AST;
	}
	
	public void dsl_test() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_test_AST = null;
		
		AST tmp133_AST = null;
		tmp133_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp133_AST);
		match(LITERAL__dsl_test);
		// Parameterless; only the keyword node results.
		match(LPAREN);
		match(RPAREN);
		dsl_test_AST = (AST)currentAST.root;
		returnAST = dsl_test_AST;
	}
	
	public void dsl_stats_variance() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_stats_variance_AST = null;
		
		AST tmp134_AST = null;
		tmp134_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp134_AST);
		match(LITERAL__dsl_stats_variance);
		match(LPAREN);
		// Three comma-separated expressions are required and attached in order as the root's three
		// children. dsl_stats_sd and dsl_stats_mean use the same shape.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_stats_variance_AST = (AST)currentAST.root;
		returnAST = dsl_stats_variance_AST;
	}
	
	public void dsl_stats_sd() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_stats_sd_AST = null;
		
		AST tmp137_AST = null;
		tmp137_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp137_AST);
		match(LITERAL__dsl_stats_sd);
		match(LPAREN);
		// Same three-expression shape as dsl_stats_variance; only the keyword token differs.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_stats_sd_AST = (AST)currentAST.root;
		returnAST = dsl_stats_sd_AST;
	}
	
	public void dsl_stats_mean() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_stats_mean_AST = null;
		
		AST tmp140_AST = null;
		tmp140_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp140_AST);
		match(LITERAL__dsl_stats_mean);
		match(LPAREN);
		// Same three-expression shape as dsl_stats_variance. Two arguments fail when match(COMMA)
		// meets the closing parenthesis.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_stats_mean_AST = (AST)currentAST.root;
		returnAST = dsl_stats_mean_AST;
	}
	
	public void dsl_stats_variance_m() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_stats_variance_m_AST = null;
		
		AST tmp143_AST = null;
		tmp143_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp143_AST);
		match(LITERAL__dsl_stats_variance_m);
		match(LPAREN);
		// Four comma-separated expressions are required instead of three. For example, with only
		// three arguments the third match(COMMA) meets RPAREN and throws.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_stats_variance_m_AST = (AST)currentAST.root;
		returnAST = dsl_stats_variance_m_AST;
	}
	
	public void dsl_stats_variance_with_fixed_mean() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_stats_variance_with_fixed_mean_AST = null;
		
		AST tmp147_AST = null;
		tmp147_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp147_AST);
		match(LITERAL__dsl_stats_variance_with_fixed_mean);
		match(LPAREN);
		// Same four-expression shape as dsl_stats_variance_m, giving four children in source
		// order.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_stats_variance_with_fixed_mean_AST = (AST)currentAST.root;
		returnAST = dsl_stats_variance_with_fixed_mean_AST;
	}
	
	public void dsl_stats_sd_with_fixed_mean() //throws RecognitionException, TokenStreamException
		{
		
		returnAST = null;
		ASTPair currentAST = new ASTPair();
		AST dsl_stats_sd_with_fixed_mean_AST = null;
		
		AST tmp151_AST = null;
		tmp151_AST = astFactory.create(LT(1));
		astFactory.makeASTRoot(ref currentAST, tmp151_AST);
		match(LITERAL__dsl_stats_sd_with_fixed_mean);
		match(LPAREN);
		// Same four-expression shape as dsl_stats_variance_m; only the expected keyword token
		// differs.
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(COMMA);
		exp();
		if (0 == inputState.guessing)
		{
			astFactory.addASTChild(ref currentAST, returnAST);
		}
		match(RPAREN);
		dsl_stats_sd_with_fixed_mean_AST = (AST)currentAST.root;
		returnAST = dsl_stats_sd_with_fixed_mean_AST;
	}
}
}
