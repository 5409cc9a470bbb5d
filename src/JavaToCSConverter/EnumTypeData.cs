using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace JavaToCSConverter
{
	/// <summary>
	/// The enums of the source being converted, collected by the types pass: their constants and
	/// whether each is complex (constants with arguments or bodies, or members of its own),
	/// abstract or empty. Enums are keyed by name and by "Parent.Name" when nested.
	/// </summary>
	internal sealed class EnumTypeData
	{
		public static readonly EnumTypeData Instance = new EnumTypeData();

		private sealed class EnumInfo
		{
			public bool IsComplex, HasAbstractMethods, IsEmpty;
			public List<string> Constants = new List<string>();
		}

		private readonly Dictionary<string, EnumInfo> enums = new Dictionary<string, EnumInfo>();
		private string collectedCode = "";
		private static readonly Regex TypeHeader = new Regex(@"\b(class|interface|enum|record)\s+([A-Za-z_$][\w$]*)");

		/// <summary>
		/// Replaces what was collected before with the enums of the given Java code.
		/// </summary>
		public void Collect(string code)
		{
			enums.Clear();
			// Comments and literals are blanked so that no brace or keyword inside them counts.
			string masked = Regex.Replace(code, @"//[^\n]*|/\*.*?\*/|""(\\.|[^""\\])*""|'(\\.|[^'\\])*'", m => new string(' ', m.Length), RegexOptions.Singleline);
			collectedCode = masked;
			var types = new List<(string Name, int Open, int Close)>();
			foreach (Match header in TypeHeader.Matches(masked))
			{
				int open = masked.IndexOf('{', header.Index);
				string body = open > -1 ? BracketsHandler.GetTextInside(masked, open) : "";
				int close = open + body.Length + 1;
				if (open == -1 || close >= masked.Length || masked[close] != '}')
					continue;
				types.Add((header.Groups[2].Value, open, close));
				if (header.Groups[1].Value != "enum")
					continue;

				// The constant list ends at the first ';' outside brackets; what follows are members.
				string constants = StringFunctions.Split(body, ';', false)[0];
				int end = constants.Length < body.Length ? constants.Length : -1;
				var info = new EnumInfo();
				foreach (string constant in StringFunctions.Split(constants, ',', false))
				{
					string text = Regex.Replace(constant, @"@[\w.]+(\s*\([^)]*\))?", "").Trim();
					if (text.Length == 0)
						continue;
					info.Constants.Add(Regex.Match(text, @"^[\w$]+").Value);
					info.IsComplex |= text.IndexOfAny(new[] { '(', '{' }) > -1;
				}
				info.IsComplex |= end > -1 && body.Substring(end + 1).Trim().Length > 0;
				info.HasAbstractMethods = Regex.IsMatch(body, @"\babstract\b");
				info.IsEmpty = info.Constants.Count == 0;

				string name = header.Groups[2].Value;
				var parent = types.Where(t => t.Open < header.Index && t.Close > close).OrderBy(t => t.Close).FirstOrDefault();
				enums[parent.Name != null ? parent.Name + "." + name : name] = info;
				enums[name] = info;
			}
		}

		public bool IsComplexEnum(string qualifiedName, out bool hasAbstractMethods, out bool isEmptyEnum)
		{
			enums.TryGetValue(qualifiedName, out EnumInfo info);
			hasAbstractMethods = info != null && info.HasAbstractMethods;
			isEmptyEnum = info != null && info.IsEmpty;
			return info != null && info.IsComplex;
		}

		/// <summary>
		/// The enum type of a switch value: an enum name itself, or a variable, field or parameter
		/// declared with an enum type in the code collected; "" when it is none.
		/// </summary>
		public string GetEnumTypeOf(string expression)
		{
			if (expression.Length == 0 || enums.ContainsKey(expression))
				return expression;
			foreach (string name in enums.Keys.Where(k => !k.Contains('.')))
			{
				if (Regex.IsMatch(collectedCode, @"\b" + Regex.Escape(name) + @"\s+" + Regex.Escape(expression) + @"\s*[=;,)]"))
					return name;
			}
			return "";
		}

		/// <summary>
		/// Puts the enum's name in front of its bare constants on the line, for example a switch
		/// label "case RED:" becomes "case Color.RED:". Of an enum converted to a class, the
		/// instances are meant, or with toInnerEnum the InnerEnum values a switch can test.
		/// </summary>
		public void ReplaceEnumReferences(ref string line, string enumName, bool toInnerEnum)
		{
			if (!enums.TryGetValue(enumName, out EnumInfo info))
				return;
			string prefix = toInnerEnum && IsClass(enumName) ? enumName + ".InnerEnum." : enumName + ".";
			foreach (string constant in info.Constants)
				line = Regex.Replace(line, @"(?<![\w$.""])" + Regex.Escape(constant) + @"\b(?!\s*\()", prefix + constant);
		}

		/// <summary>
		/// Whether the enum becomes a class: it is complex and the option asks for it.
		/// </summary>
		public bool IsClass(string enumName) => IsComplexEnum(enumName, out _, out _) && Options.DeclarationsOptions.ConvertComplexEnumsToClasses;
	}
}
