/*
 * Keeps a stack of per-function entries and exposes data from the top entry for choosing generic
 * types. TryPush builds an entry from a function's method calls, pushes it, then refreshes helpers
 * and the current function. When a variable type or return is popped, the top entry re-resolves
 * method references and possible generic returns from its return type. Every accessor reads only
 * the top entry and returns null or false when the stack is empty.
 */
using System.Collections.Generic;

internal sealed class FunctionData_TypePickingGenerics : FunctionData
{
	private FunctionData_TypePickingGenerics() {}

	public void TryPush(string name, List<string> parameters, Dictionary<string, List<string>> modifiers, HelperCollection variableTypeHelpers, bool chooseLastOverload, bool isLambda, bool hasMultIteratorMethods, HashSet<MethodCall> statements)
	{
		// Only the top entry's name is compared, so pushing the same function twice in a row is
		// ignored, but a name deeper in the stack can still be pushed again.
		if (Functions.Count > 0 && Functions.Peek().Name == name)
		{
			return;
		}

		FunctionData_TypePickingGenericsEntry data = new FunctionData_TypePickingGenericsEntry(name, parameters, variableTypeHelpers, chooseLastOverload, isLambda, hasMultIteratorMethods, statements);
		data.PopulateModifiers(modifiers);
		Functions.Push(data);

		// These calls run after the push, so the new entry is already on top when they run.
		SetVariableTypeHelpers();

		UpdateCurrentFunction();
	}

	public override void PopLatestVariableTypeOrReturn(string name, string type)
	{
		if (Functions.Count > 0)
		{
			base.PopLatestVariableTypeOrReturn(name, type);

			// The top entry's generic data is rebuilt only after the base call, so it sees any
			// return type that call stored, and only when App.ExceptionInfo is false.
			if (!App.ExceptionInfo)
			{
				((FunctionData_TypePickingGenericsEntry) Functions.Peek()).AdjustGenericTypes();
			}
		}
	}

	public List<PossibleGenericType> GenericReturns
	{
		get
		{
			if (Functions.Count > 0)
			{
				return ((FunctionData_TypePickingGenericsEntry) Functions.Peek()).PossibleReturns;
			}
			return null;
		}
	}

	public List<MethodReference> MethodReferences
	{
		get
		{
			if (Functions.Count > 0)
			{
				return ((FunctionData_TypePickingGenericsEntry) Functions.Peek()).MethodReferences;
			}
			return null;
		}
	}

	public List<TypeHelper> TypeHelpers
	{
		get
		{
			if (Functions.Count > 0)
			{
				return ((FunctionData_TypePickingGenericsEntry) Functions.Peek()).TypeHelpers;
			}
			return null;
		}
	}

	public HashSet<TypeCategory> Categories
	{
		get
		{
			if (Functions.Count > 0)
			{
				return ((FunctionData_TypePickingGenericsEntry) Functions.Peek()).Categories;
			}
			return null;
		}
	}

	public bool IsLambda
	{
		get
		{
			return Functions.Count > 0 && ((FunctionData_TypePickingGenericsEntry) Functions.Peek()).IsLambda;
		}
	}

	public bool ChooseLastOverload
	{
		get
		{
			return Functions.Count > 0 && ((FunctionData_TypePickingGenericsEntry) Functions.Peek()).ChooseLastOverload;
		}
	}

	public List<ObjectTypeHelper> TypeVariableAssignments
	{
		get
		{
			if (Functions.Count > 0)
			{
				return ((FunctionData_TypePickingGenericsEntry) Functions.Peek()).TypeVariableAssignments;
			}
			return null;
		}
	}

	public bool HasMultIteratorMethods
	{
		get
		{
			return Functions.Count > 0 && ((FunctionData_TypePickingGenericsEntry) Functions.Peek()).HasMultIteratorMethods;
		}
	}

	public bool MethodHasAnyParenthesis
	{
		get
		{
			// With more than one entry, this reduces to the top not being a lambda; for example,
			// two entries with a lambda on top give false, and one entry always gives false.
			return (Functions.Count <= 0 || !IsLambda) && Functions.Count > 1;
		}
	}

	/// <summary>
	/// The private constructor makes this the only instance.
	/// </summary>
	public static FunctionData_TypePickingGenerics Instance { get; private set; } = new FunctionData_TypePickingGenerics();

	private sealed class FunctionData_TypePickingGenericsEntry : FunctionData.FunctionEntry
	{
		public readonly bool ChooseLastOverload;
		public readonly bool IsLambda;
		public readonly bool HasMultIteratorMethods;

		public List<ObjectTypeHelper> TypeVariableAssignments { get; private set; } = new List<ObjectTypeHelper>();

		public List<TypeHelper> TypeHelpers { get; private set; } = new List<TypeHelper>();

		public HashSet<TypeCategory> Categories { get; private set; } = new HashSet<TypeCategory>();

		public List<PossibleGenericType> PossibleReturns { get; private set; } = new List<PossibleGenericType>();

		public List<MethodReference> MethodReferences { get; private set; } = new List<MethodReference>();

		public FunctionData_TypePickingGenericsEntry(string name, List<string> parameters, HelperCollection variableTypeHelpers, bool chooseLastOverload, bool isLambda, bool hasMultIteratorMethods, HashSet<MethodCall> statements) : base(name, parameters, variableTypeHelpers)
		{
			ChooseLastOverload = chooseLastOverload;
			IsLambda = isLambda;
			HasMultIteratorMethods = hasMultIteratorMethods;

			// TypeHelpers gets one item per call, while the set merges categories, so a category
			// shared by several call names appears once.
			foreach (MethodCall statement in statements)
			{
				TypeHelpers.Add(new TypeHelper(statement.Name, statement.Type));
				foreach (TypeCategory category in TypeCategories.GetCategories(statement.Name))
				{
					Categories.Add(category);
				}
			}
		}

		public void AdjustGenericTypes()
		{
			// An empty return type leaves both lists as they were, either empty from construction
			// or from an earlier resolve.
			if (ReturnType.Length > 0)
			{
				MethodReferences = GenericTypeResolver.Instance.GetMethodReferences(ReturnType);
				PossibleReturns = GenericTypeResolver.Instance.GetPossibleGenericTypes(ReturnType);
			}
		}
	}
}
