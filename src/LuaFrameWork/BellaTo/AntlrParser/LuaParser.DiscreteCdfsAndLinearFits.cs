/*
 * Parses a family of fixed-arity call forms and leaves each result as a tree in the shared
 * returnAST field. Each rule matches one keyword token, an opening parenthesis, a fixed number of
 * comma-separated expressions read by exp(), and a closing parenthesis. The keyword token becomes
 * the root node. Each parsed expression becomes a child, in source order, so parentheses and
 * commas produce no nodes. The rules differ only in their keyword and argument count, which ranges
 * from one to fourteen. Because exp() reports its subtree through the same returnAST field, each
 * child must be attached right after its exp() call, before anything else parses.
 */
namespace  BellaTo.AntlrParser
{
    
     public partial class  LuaParser :                       antlr.LLkParser       
     {
        
        /// <summary>
        /// Parses the dsl_cdf_gumbel1_Pinv keyword followed by exactly three parenthesized,
        /// comma-separated expressions. For a call with arguments a, b, c, returnAST ends up as the
        /// keyword node with children a, b, c. Two or four arguments make one of the match calls
        /// throw.
        /// </summary>
        public  void  dsl_cdf_gumbel1_Pinv() 
			{
				// Cleared at entry. Each exp() call below overwrites this field, so it holds this
				// rule's own tree only after the final assignment at the end.
				returnAST = null;
				// Tracks the root and the last child added. It starts empty, so the makeASTRoot
				// call below makes the keyword node the root, and later addASTChild calls hang
				// arguments under it.
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_gumbel1_Pinv_AST = null;
				antlr.collections.AST tmp297_AST = null;
				// LT(1) is read before match consumes the keyword, so the node is built from the
				// keyword token itself. Creating the node and making it the root are not guarded
				// by the guessing check, unlike the children.
				tmp297_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp297_AST);
				// match throws a mismatch exception if the current token is not this keyword, and
				// that exception leaves the rule before any argument is parsed.
				match(LITERAL__dsl_cdf_gumbel1_Pinv);
				match(LPAREN);
				// exp() parses one full expression and stores its subtree in returnAST, which the
				// guarded step below reads immediately.
				exp();
				// inputState.guessing is nonzero while a syntactic predicate is trying this rule.
				// In that mode the tokens are still matched and consumed, but no child is
				// attached.
				if (0 == inputState.guessing)
				{
					// At this point returnAST is the subtree just produced by exp(), not this
					// rule's result. Reading it after another exp() call would attach the wrong
					// argument.
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				// Commas are matched but never turned into nodes, so the tree records only the
				// three arguments.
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
				// A missing closing parenthesis, or a fourth argument where this token is
				// expected, makes match throw here after the three children are already attached
				// to the local tree.
				match(RPAREN);
				// currentAST.root is the keyword node created at entry, with all attached
				// arguments as its children. It is cast to the AST interface and published through
				// returnAST for the caller.
				dsl_cdf_gumbel1_Pinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_gumbel1_Pinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_gumbel1_Qinv with the same three-argument shape as the rule above; only
        /// the keyword token differs. For example, a call with arguments x, 1, 2 yields the keyword
        /// root with children x, 1, 2 in that order.
        /// </summary>
        public  void  dsl_cdf_gumbel1_Qinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_gumbel1_Qinv_AST = null;
				antlr.collections.AST tmp305_AST = null;
				tmp305_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp305_AST);
				// The keyword is checked after its node was already created from LT(1). A
				// different keyword here throws from match rather than building a tree.
				match(LITERAL__dsl_cdf_gumbel1_Qinv);
				match(LPAREN);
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
				// This is the third and last argument; the next expected token is the closing
				// parenthesis.
				exp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(RPAREN);
				dsl_cdf_gumbel1_Qinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_gumbel1_Qinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_gumbel2_P: keyword, then three comma-separated expressions in
        /// parentheses. The tree shape matches the gumbel1 rules, and argument order is kept as
        /// written.
        /// </summary>
        public  void  dsl_cdf_gumbel2_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_gumbel2_P_AST = null;
				antlr.collections.AST tmp313_AST = null;
				tmp313_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp313_AST);
				match(LITERAL__dsl_cdf_gumbel2_P);
				match(LPAREN);
				exp();
				if (0 == inputState.guessing)
				{
					// Skipped during predicate guessing, so a speculative parse changes no tree
					// under the root.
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
				dsl_cdf_gumbel2_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_gumbel2_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_gumbel2_Q with three arguments. Like every rule here, it expects its
        /// keyword as the current token on entry and leaves the token after the closing parenthesis
        /// as the next input.
        /// </summary>
        public  void  dsl_cdf_gumbel2_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_gumbel2_Q_AST = null;
				antlr.collections.AST tmp321_AST = null;
				tmp321_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp321_AST);
				match(LITERAL__dsl_cdf_gumbel2_Q);
				match(LPAREN);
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
				dsl_cdf_gumbel2_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_gumbel2_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_gumbel2_Pinv with three arguments, giving a keyword root with three
        /// children.
        /// </summary>
        public  void  dsl_cdf_gumbel2_Pinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_gumbel2_Pinv_AST = null;
				antlr.collections.AST tmp329_AST = null;
				tmp329_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp329_AST);
				match(LITERAL__dsl_cdf_gumbel2_Pinv);
				match(LPAREN);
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
				// returnAST must be read right after this exp() call, because the next match and
				// the final assignment both leave it changed.
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(RPAREN);
				dsl_cdf_gumbel2_Pinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_gumbel2_Pinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_gumbel2_Qinv with three arguments in the same keyword-parenthesis-comma
        /// layout.
        /// </summary>
        public  void  dsl_cdf_gumbel2_Qinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_gumbel2_Qinv_AST = null;
				antlr.collections.AST tmp337_AST = null;
				tmp337_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp337_AST);
				match(LITERAL__dsl_cdf_gumbel2_Qinv);
				match(LPAREN);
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
				dsl_cdf_gumbel2_Qinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_gumbel2_Qinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_weibull_P with three arguments. For a call with arguments x, a, b, the
        /// root is the keyword node and its children are x, a, b.
        /// </summary>
        public  void  dsl_cdf_weibull_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_weibull_P_AST = null;
				antlr.collections.AST tmp345_AST = null;
				tmp345_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp345_AST);
				match(LITERAL__dsl_cdf_weibull_P);
				match(LPAREN);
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
				dsl_cdf_weibull_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_weibull_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_weibull_Q with three arguments, built the same way as dsl_cdf_weibull_P.
        /// </summary>
        public  void  dsl_cdf_weibull_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_weibull_Q_AST = null;
				antlr.collections.AST tmp353_AST = null;
				tmp353_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp353_AST);
				match(LITERAL__dsl_cdf_weibull_Q);
				match(LPAREN);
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
				dsl_cdf_weibull_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_weibull_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_weibull_Pinv with three arguments.
        /// </summary>
        public  void  dsl_cdf_weibull_Pinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_weibull_Pinv_AST = null;
				antlr.collections.AST tmp361_AST = null;
				tmp361_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp361_AST);
				match(LITERAL__dsl_cdf_weibull_Pinv);
				match(LPAREN);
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
				// With exactly three arguments consumed, only a closing parenthesis is accepted
				// here.
				match(RPAREN);
				dsl_cdf_weibull_Pinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_weibull_Pinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_weibull_Qinv with three arguments. The children appear in the order
        /// written, which is the only way later stages can tell the arguments apart, since the tree
        /// carries no argument names.
        /// </summary>
        public  void  dsl_cdf_weibull_Qinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_weibull_Qinv_AST = null;
				antlr.collections.AST tmp369_AST = null;
				tmp369_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp369_AST);
				match(LITERAL__dsl_cdf_weibull_Qinv);
				match(LPAREN);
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
				dsl_cdf_weibull_Qinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_weibull_Qinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_pareto_P with three arguments.
        /// </summary>
        public  void  dsl_cdf_pareto_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_pareto_P_AST = null;
				antlr.collections.AST tmp377_AST = null;
				tmp377_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp377_AST);
				match(LITERAL__dsl_cdf_pareto_P);
				match(LPAREN);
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
				dsl_cdf_pareto_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_pareto_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_pareto_Q with three arguments, giving a keyword root with three ordered
        /// children.
        /// </summary>
        public  void  dsl_cdf_pareto_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_pareto_Q_AST = null;
				antlr.collections.AST tmp385_AST = null;
				tmp385_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp385_AST);
				match(LITERAL__dsl_cdf_pareto_Q);
				match(LPAREN);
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
				dsl_cdf_pareto_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_pareto_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_pareto_Pinv with three arguments.
        /// </summary>
        public  void  dsl_cdf_pareto_Pinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_pareto_Pinv_AST = null;
				antlr.collections.AST tmp393_AST = null;
				tmp393_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp393_AST);
				match(LITERAL__dsl_cdf_pareto_Pinv);
				match(LPAREN);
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
				dsl_cdf_pareto_Pinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_pareto_Pinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_pareto_Qinv with three arguments, the last of the three-argument rules
        /// before the two-argument logistic forms.
        /// </summary>
        public  void  dsl_cdf_pareto_Qinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_pareto_Qinv_AST = null;
				antlr.collections.AST tmp401_AST = null;
				tmp401_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp401_AST);
				match(LITERAL__dsl_cdf_pareto_Qinv);
				match(LPAREN);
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
				dsl_cdf_pareto_Qinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_pareto_Qinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_logistic_P, which takes only two arguments. A call with arguments x, s
        /// yields the keyword root with children x, s. A third argument reaches match(RPAREN) while
        /// a COMMA is current, so match throws.
        /// </summary>
        public  void  dsl_cdf_logistic_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_logistic_P_AST = null;
				antlr.collections.AST tmp409_AST = null;
				tmp409_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp409_AST);
				match(LITERAL__dsl_cdf_logistic_P);
				match(LPAREN);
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
				// After the second argument this rule requires the closing parenthesis, unlike the
				// three-argument rules above, which expect another comma at this point.
				match(RPAREN);
				dsl_cdf_logistic_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_logistic_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_logistic_Q with two arguments.
        /// </summary>
        public  void  dsl_cdf_logistic_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_logistic_Q_AST = null;
				antlr.collections.AST tmp417_AST = null;
				tmp417_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp417_AST);
				match(LITERAL__dsl_cdf_logistic_Q);
				match(LPAREN);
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
				dsl_cdf_logistic_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_logistic_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_logistic_Pinv with two arguments, laid out like dsl_cdf_logistic_P.
        /// </summary>
        public  void  dsl_cdf_logistic_Pinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_logistic_Pinv_AST = null;
				antlr.collections.AST tmp425_AST = null;
				tmp425_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp425_AST);
				match(LITERAL__dsl_cdf_logistic_Pinv);
				match(LPAREN);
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
				dsl_cdf_logistic_Pinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_logistic_Pinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_logistic_Qinv with two arguments. The root node is built from the keyword
        /// token, and both expressions become its children.
        /// </summary>
        public  void  dsl_cdf_logistic_Qinv() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_logistic_Qinv_AST = null;
				antlr.collections.AST tmp433_AST = null;
				tmp433_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp433_AST);
				match(LITERAL__dsl_cdf_logistic_Qinv);
				match(LPAREN);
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
				dsl_cdf_logistic_Qinv_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_logistic_Qinv_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_binomial_P with three arguments. For a call with arguments k, p, n, the
        /// children are k, p, n, in that order.
        /// </summary>
        public  void  dsl_cdf_binomial_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_binomial_P_AST = null;
				antlr.collections.AST tmp441_AST = null;
				tmp441_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp441_AST);
				match(LITERAL__dsl_cdf_binomial_P);
				match(LPAREN);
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
				dsl_cdf_binomial_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_binomial_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_binomial_Q with three arguments.
        /// </summary>
        public  void  dsl_cdf_binomial_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_binomial_Q_AST = null;
				antlr.collections.AST tmp449_AST = null;
				tmp449_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp449_AST);
				match(LITERAL__dsl_cdf_binomial_Q);
				match(LPAREN);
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
				dsl_cdf_binomial_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_binomial_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_poisson_P with two arguments, so its tree has exactly two children under
        /// the keyword node.
        /// </summary>
        public  void  dsl_cdf_poisson_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_poisson_P_AST = null;
				antlr.collections.AST tmp457_AST = null;
				tmp457_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp457_AST);
				match(LITERAL__dsl_cdf_poisson_P);
				match(LPAREN);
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
				dsl_cdf_poisson_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_poisson_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_poisson_Q with two arguments.
        /// </summary>
        public  void  dsl_cdf_poisson_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_poisson_Q_AST = null;
				antlr.collections.AST tmp465_AST = null;
				tmp465_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp465_AST);
				match(LITERAL__dsl_cdf_poisson_Q);
				match(LPAREN);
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
				dsl_cdf_poisson_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_poisson_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_geometric_P with two arguments.
        /// </summary>
        public  void  dsl_cdf_geometric_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_geometric_P_AST = null;
				antlr.collections.AST tmp473_AST = null;
				tmp473_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp473_AST);
				match(LITERAL__dsl_cdf_geometric_P);
				match(LPAREN);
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
				dsl_cdf_geometric_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_geometric_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_geometric_Q with two arguments. It follows the same pattern as the
        /// poisson rules, differing only in the keyword that match checks.
        /// </summary>
        public  void  dsl_cdf_geometric_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_geometric_Q_AST = null;
				antlr.collections.AST tmp481_AST = null;
				tmp481_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp481_AST);
				match(LITERAL__dsl_cdf_geometric_Q);
				match(LPAREN);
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
				dsl_cdf_geometric_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_geometric_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_negative_binomial_P with three arguments.
        /// </summary>
        public  void  dsl_cdf_negative_binomial_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_negative_binomial_P_AST = null;
				antlr.collections.AST tmp489_AST = null;
				tmp489_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp489_AST);
				match(LITERAL__dsl_cdf_negative_binomial_P);
				match(LPAREN);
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
				dsl_cdf_negative_binomial_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_negative_binomial_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_negative_binomial_Q with three arguments.
        /// </summary>
        public  void  dsl_cdf_negative_binomial_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_negative_binomial_Q_AST = null;
				antlr.collections.AST tmp497_AST = null;
				tmp497_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp497_AST);
				match(LITERAL__dsl_cdf_negative_binomial_Q);
				match(LPAREN);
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
				dsl_cdf_negative_binomial_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_negative_binomial_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_pascal_P with three arguments, producing the same three-child shape as
        /// the negative_binomial rules.
        /// </summary>
        public  void  dsl_cdf_pascal_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_pascal_P_AST = null;
				antlr.collections.AST tmp505_AST = null;
				tmp505_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp505_AST);
				match(LITERAL__dsl_cdf_pascal_P);
				match(LPAREN);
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
				dsl_cdf_pascal_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_pascal_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_pascal_Q with three arguments.
        /// </summary>
        public  void  dsl_cdf_pascal_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_pascal_Q_AST = null;
				antlr.collections.AST tmp513_AST = null;
				tmp513_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp513_AST);
				match(LITERAL__dsl_cdf_pascal_Q);
				match(LPAREN);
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
				dsl_cdf_pascal_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_pascal_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_hypergeometric_P, which takes four arguments. For a call with arguments
        /// k, n1, n2, t, the tree is the keyword root with children k, n1, n2, t.
        /// </summary>
        public  void  dsl_cdf_hypergeometric_P() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_hypergeometric_P_AST = null;
				antlr.collections.AST tmp521_AST = null;
				tmp521_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp521_AST);
				match(LITERAL__dsl_cdf_hypergeometric_P);
				match(LPAREN);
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
				// The third comma is required here. With only three arguments, the closing
				// parenthesis is current at this point and match(COMMA) throws.
				match(COMMA);
				exp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				match(RPAREN);
				dsl_cdf_hypergeometric_P_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_hypergeometric_P_AST;
			}
			
        /// <summary>
        /// Parses dsl_cdf_hypergeometric_Q with four arguments, using the same sequence of match
        /// and exp calls as dsl_cdf_hypergeometric_P.
        /// </summary>
        public  void  dsl_cdf_hypergeometric_Q() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_cdf_hypergeometric_Q_AST = null;
				antlr.collections.AST tmp529_AST = null;
				tmp529_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp529_AST);
				match(LITERAL__dsl_cdf_hypergeometric_Q);
				match(LPAREN);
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
				dsl_cdf_hypergeometric_Q_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_cdf_hypergeometric_Q_AST;
			}
			
        /// <summary>
        /// Parses dsl_multifit_linear_alloc with two arguments. The result is the keyword node with
        /// the two expressions as its children.
        /// </summary>
        public  void  dsl_multifit_linear_alloc() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_multifit_linear_alloc_AST = null;
				antlr.collections.AST tmp537_AST = null;
				tmp537_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp537_AST);
				match(LITERAL__dsl_multifit_linear_alloc);
				match(LPAREN);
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
				dsl_multifit_linear_alloc_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_multifit_linear_alloc_AST;
			}
			
        /// <summary>
        /// Parses dsl_multifit_linear_free with a single argument. There is no comma step, so a
        /// call with two arguments fails at match(RPAREN), and the tree holds at most one child.
        /// </summary>
        public  void  dsl_multifit_linear_free() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_multifit_linear_free_AST = null;
				antlr.collections.AST tmp545_AST = null;
				tmp545_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp545_AST);
				match(LITERAL__dsl_multifit_linear_free);
				match(LPAREN);
				exp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				// The closing parenthesis must follow the single expression directly.
				match(RPAREN);
				dsl_multifit_linear_free_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_multifit_linear_free_AST;
			}
			
        /// <summary>
        /// Parses dsl_fit_linear with eleven arguments, separated by ten commas. Children are
        /// attached in source order, so the first argument is the root's first child and the
        /// eleventh is its last. A call with ten or twelve arguments makes a match call throw.
        /// </summary>
        public  void  dsl_fit_linear() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_fit_linear_AST = null;
				antlr.collections.AST tmp553_AST = null;
				tmp553_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp553_AST);
				match(LITERAL__dsl_fit_linear);
				match(LPAREN);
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
				// The eighth argument follows this comma. Counting exp() calls, rather than
				// commas, gives the arity of eleven.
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
				match(COMMA);
				exp();
				if (0 == inputState.guessing)
				{
					astFactory.addASTChild(ref currentAST, returnAST);
				}
				// The closing parenthesis is matched only after all eleven expressions. Each was
				// attached under the root as it was parsed, unless a predicate was guessing.
				match(RPAREN);
				dsl_fit_linear_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_fit_linear_AST;
			}
			
        /// <summary>
        /// Parses dsl_fit_wlinear with fourteen arguments and thirteen commas, the largest argument
        /// count in this set of rules. The root is the keyword node with fourteen ordered children.
        /// </summary>
        public  void  dsl_fit_wlinear() 
			{
				returnAST = null;
				antlr.ASTPair currentAST = new antlr.ASTPair();
				antlr.collections.AST dsl_fit_wlinear_AST = null;
				antlr.collections.AST tmp561_AST = null;
				tmp561_AST = astFactory.create(LT(1));
				astFactory.makeASTRoot(ref currentAST, tmp561_AST);
				match(LITERAL__dsl_fit_wlinear);
				match(LPAREN);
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
				// This is the thirteenth comma. The fourteenth and last argument follows, and then
				// only a closing parenthesis is accepted.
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
				// The tree published here has the dsl_fit_wlinear keyword as its root and all
				// fourteen arguments beneath it.
				dsl_fit_wlinear_AST = (antlr.collections.AST) currentAST.root;
				returnAST = dsl_fit_wlinear_AST;
			}
			
    }
}
