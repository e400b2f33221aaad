// Stand-in for the ANTLR 2 C# runtime (not served on any registry): names the generated
// parsers only import as using aliases and never call, so they hold nothing.
namespace antlr
{
    public class TokenStreamSelector { }
    public class TokenStreamHiddenTokenFilter { }
    public class TokenStreamRewriteEngine { }
    public class Tracer { }
    public class InputBuffer { }
    public class ByteBuffer : InputBuffer { }
    public class CharBuffer : InputBuffer { }
    public class CharQueue { }
    public class LexerSharedInputState { }
    public class Inherit { }
    public class CommonHiddenStreamToken : CommonToken { }
    public class CommonASTWithHiddenTokens : CommonAST { }
    public class SemanticException : RecognitionException { }
    public class TokenStreamException : ANTLRException { }
    public class TokenStreamIOException : TokenStreamException { }
    public class TokenStreamRecognitionException : TokenStreamException { }
    public class TokenStreamRetryException : TokenStreamException { }
    public class TokenStreamCopyException : TokenStreamException { }
    public class CharStreamException : ANTLRException { }
    public class CharStreamIOException : CharStreamException { }
}

namespace antlr.collections.impl
{
    public class IntRange { }
    public class Hashtable { }
}
