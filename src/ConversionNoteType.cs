/// <summary>
/// Enumerates conversion note kinds, grouped by name suffix into JavaToDotNet, JavaSource and
/// JavaToCSharp sets, with InvalidSyntax as the only unsuffixed member. No values are assigned
/// explicitly, so each member's number is its position from zero. Inserting a member anywhere
/// shifts the number of every member after it.
/// </summary>
enum ConversionNoteType
{
    InvalidSyntax,
    MethodReferenceConstructorSyntax_JavaToDotNet,
    MethodReferenceArbitraryObjectSyntax_JavaToDotNet,
    WildcardGenericsInConstructorParametersSimplified_JavaToDotNet,
    RectangularArrayInitialization_JavaToDotNet,
    IteratorContext_JavaToDotNet,
    JavaFormatSpecifierCannotBeConverted_JavaToDotNet,
    DotNetDoesNotAllowSettingFormatSpecifierMaximumStringWidth_JavaToDotNet,
    MostJavaAnnotationsWillNotHaveDirectEquivalents_JavaToDotNet,
    WildcardGenerics_JavaToDotNet,
    MultiCatch_JavaToDotNet,
    NonOrdinalEnumValueConstruction_JavaToDotNet,
    EnumField_JavaToDotNet,
    EnumMethod_JavaToDotNet,
    WildcardGenericsInConstructorParameters_JavaToDotNet,
    CannotDetermineWhichOverloadOfRemoveMethodIsUsed_JavaToDotNet,
    JavaStreamCollectors_JavaToDotNet,
    ListEqualsNotIdenticalToSequenceEqual_JavaToDotNet,
    TypeFullNameNotEquivalentToJavaClassName_JavaToDotNet,
    TypeFullNameNotEquivalentToJavaClassCanonicalName_JavaToDotNet,
    EnumeratorsInDotNetDontAllowAlteringCollection_JavaToDotNet,
    StackIndexing_JavaToDotNet,
    NoDoNetStringBuilderReverse_JavaToDotNet,
    NoDoNetLinkedListRemoveMethod_JavaToDotNet,
    NoDoNetLinkedListTwoParameterAddMethod_JavaToDotNet,
    NoDoNetDictionaryContainsValueMethod_JavaToDotNet,
    MethodThrowsClause_JavaToDotNet,
    IteratorRemove_JavaToDotNet,


    // Conversions done in Java before parsing the source code

    ThisUsedInAnonymousInnerClass_JavaSource,
    /// <summary>
    /// The numbering runs straight on from the previous group: InvalidSyntax is 0, the JavaToDotNet
    /// group ends at IteratorRemove_JavaToDotNet with 27, and
    /// ThisUsedInAnonymousInnerClass_JavaSource is 28.
    /// </summary>
    Strictfp_JavaSource,
    AnonymousInnerClassCouldNotBeConverted_JavaSource,
    OriginalVariableMarkedFinal_JavaSource,
    TypesWithinEnumsAreNotConverted_JavaSource,
    GenericSuperConstraint_JavaSource,
    StaticInitializerButNoClass_JavaSource,
    FinalCatchParameter_JavaSource,
    EnumMemberValueSpecificClassBody_JavaSource,
    EnumMemberLambdaInConstructorCall_JavaSource,

    /// <summary>
    /// The JavaToCSharp members start here with FinalParameter_JavaToCSharp at 38. Blank lines only
    /// group the members visually and do not break the numbering.
    /// </summary>
    FinalParameter_JavaToCSharp,
    SwitchExpressionNotConverted_JavaToCSharp,
    NoEquivalentToInterfaceDefaultMethods_JavaToCSharp,
    NoEquivalentToInterfacePrivateMethods_JavaToCSharp,
    NoEquivalentToInterfaceStaticMethods_JavaToCSharp,
    MembersCannotBeNamedSameAsEnclosingType_JavaToCSharp,
    FieldCannotBeNamedSameAsMethod_JavaToCSharp,

    /// <summary>
    /// The numbering continues past the blank line, so this member is 45 and
    /// BaseClassFinalizer_JavaToCSharp ends the enum at 50.
    /// </summary>
    ConstructorOutsideOfClass_JavaToCSharp,
    ReplaceUnknownWithAppropriateDLLName_JavaToCSharp,
    JavaImportStaticCouldNotBeConverted_JavaToCSharp,
    LocalClass_JavaToCSharp,
    LibraryIsSpecifiedInDllImportAttribute_JavaToCSharp,
    BaseClassFinalizer_JavaToCSharp
}
