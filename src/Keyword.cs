/// <summary>
/// The Java and C# keywords the conversion engine looks for and writes.
/// </summary>
internal static class Keyword
{
	public const string BASE = "base", CASE = "case", CONST = "const", DEFAULT = "default", EXTENDS = "extends", FINAL = "final",
		INTERNAL = "internal", NEW = "new", OVERRIDE = "override", PRIVATE = "private", PROTECTED = "protected", PUBLIC = "public",
		READONLY = "readonly", RETURN = "return", STATIC = "static", SUPER = "super", SWITCH = "switch", THIS = "this", THROWS = "throws",
		USING = "using", VAR = "var", VIRTUAL = "virtual", VOID = "void", IMPLEMENTS = "implements", ABSTRACT = "abstract",
		CLASS = "class", INTERFACE = "interface", ENUM = "enum", SEALED = "sealed";

	/// <summary>
	/// Words that may stand before a declaration's type, in Java or already in C#.
	/// </summary>
	public static readonly System.Collections.Generic.HashSet<string> Modifiers = new System.Collections.Generic.HashSet<string>
	{
		PUBLIC, PRIVATE, PROTECTED, INTERNAL, STATIC, FINAL, ABSTRACT, "synchronized", "native", "transient", "volatile", "strictfp",
		DEFAULT, CONST, READONLY, NEW, OVERRIDE, VIRTUAL, SEALED, "extern", "unsafe", "in", "params"
	};
}
