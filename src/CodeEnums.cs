/// <summary>
/// Declares the enumerations the rest of the program uses as classifiers and switches, most of them
/// internal and a few public. None of them sets explicit values, so each member's number is its
/// position counted from 0, and default(T) or a zero-initialized field is the first member.
/// Inserting or reordering members changes the numbers of every member after the change, which
/// matters wherever these values are stored, cast or compared numerically.
/// </summary>
internal enum BracketType
{
    Round,
    Square,
    Curly,
    Angle,
    /// <summary>
    /// None is declared last here, so it is 4, and an unset BracketType reads as Round rather than
    /// None.
    /// </summary>
    None
}

internal enum MemberSearchScope
{
    /// <summary>
    /// None is 0, so an unset MemberSearchScope reads as None.
    /// </summary>
    None,
    TypesAndStaticMembers,
    BaseClasses,
    Members,
    BaseInterfaceMembers,
    BaseClassMembers,
    FieldInitializers
}

internal enum AccessorPrefix
{
    None,
    Get,
    Set,
    Is
}

internal enum VariableScope
{
    Local,
    ClassLevel,
    Global
}

internal enum BlockType
{
    /// <summary>
    /// UnknownBlock is 0, so default(BlockType) is UnknownBlock.
    /// </summary>
    UnknownBlock,
    LockBlock,
    ClassBlock,
    EnumBlock,
    InterfaceBlock,
    RecordBlock,
    MethodBlock,
    IfBlock,
    ElseIfBlock,
    ElseBlock,
    SwitchBlock,
    DoWhileBlock,
    WhileBlock,
    ForBlock,
    TryBlock,
    CatchBlock,
    FinallyBlock,
    UsingBlock,
    TryWithResourceManagementBlock
}

public enum StringLiteralStyle
{
    VerbatimString,
    RawStringLiteral
}

internal enum NameConflictType
{
    None,
    MemberSameNameAsEnclosingType,
    FieldSameNameAsClassMethod,
    MethodSameNameAsChangedMethodName
}

internal enum DocCommentTag
{
    DocNone,
    DocSummary,
    DocParameter,
    DocException,
    DocThrows,
    DocReturns,
    DocSeeAlso,
    DocDeprecated
}

internal enum FunctionalInterfaceType
{
    /// <summary>
    /// None is 0 and the rest follow in declaration order, so adding a member anywhere but the end
    /// renumbers all members below it.
    /// </summary>
    None,
    Consumer,
    BiConsumer,
    IntConsumer,
    DoubleConsumer,
    LongConsumer,
    ObjIntConsumer,
    ObjDoubleConsumer,
    ObjLongConsumer,
    Predicate,
    BiPredicate,
    IntPredicate,
    DoublePredicate,
    LongPredicate,
    Supplier,
    LongSupplier,
    DoubleSupplier,
    BooleanSupplier,
    IntSupplier,
    BinaryOperator,
    UnaryOperator,
    DoubleBinaryOperator,
    DoubleUnaryOperator,
    IntBinaryOperator,
    IntUnaryOperator,
    LongBinaryOperator,
    LongUnaryOperator,
    Function,
    BiFunction,
    IntFunction,
    DoubleFunction,
    LongFunction,
    DoubleToIntFunction,
    DoubleToLongFunction,
    IntToDoubleFunction,
    IntToLongFunction,
    LongToDoubleFunction,
    LongToIntFunction,
    ToDoubleBiFunction,
    ToDoubleFunction,
    ToIntBiFunction,
    ToIntFunction,
    ToLongBiFunction,
    ToLongFunction
}

internal enum PropertyKind
{
    InterfaceProperty,
    AbstractProperty,
    NormalProperty
}

internal enum KnownInterface
{
    None,
    Iterable,
    Comparator,
    Comparable,
    Map,
    List,
    Collection,
    Closeable
}

public enum PrimitiveType
{
    /// <summary>
    /// None is 0, so default(PrimitiveType) is None and Object is the highest value.
    /// </summary>
    None,
    Int,
    Long,
    Short,
    Byte,
    SByte,
    Double,
    Float,
    Decimal,
    Char,
    String,
    Boolean,
    UnsignedInt,
    UnsignedLong,
    UnsignedShort,
    IntPtr,
    UIntPtr,
    Date,
    Object
}

public enum TypeCategory
{
    ClassType,
    DotNetStructType,
    InterfaceType,
    EnumType,
    DelegateType,
    RecordType,
    /// <summary>
    /// None is last (6), so default(TypeCategory) is ClassType, not None.
    /// </summary>
    None
}

public enum CodeLanguage
{
    VBCode,
    CPlusCode,
    JavaCode,
    CSharpCode,
    PythonCode,
    FooCode
}

public enum CommentKind
{
    Note,
    Warning,
    ToDo
}

internal enum OperatorPrecedence
{
    /// <summary>
    /// Numbers grow down the list from UnaryOps at 0 to LogicalOrHigher at 9, with None at 10.
    /// </summary>
    UnaryOps,
    MultiplicativeOrHigher,
    VBIntegerDivisionOrHigher,
    VBModulusOrHigher,
    AdditiveOrHigher,
    BitShiftsOrHigher,
    RelationalOrHigher,
    EqualityOrHigher,
    BitwiseOrHigher,
    LogicalOrHigher,
    None
}

internal enum EnclosingBlock
{
    /// <summary>
    /// NoBlock is 0, so an unset EnclosingBlock reads as NoBlock.
    /// </summary>
    NoBlock,
    IfBlock,
    ElseIfBlock,
    ForBlock,
    WhileBlock,
    DoWhileBlock,
    SwitchBlock,
    OtherBlock
}

internal enum IndexerTargetType
{
    ArrayObjectType,
    GenericTypeWithIndexer,
    NonGenericTypeWithIndexer,
    /// <summary>
    /// None is last (3), so default(IndexerTargetType) is ArrayObjectType.
    /// </summary>
    None
}

internal enum CodeVersion
{
    OriginalCode,
    ConvertedCode
}

internal enum HelperClass
{
    None,
    ByteBufferSimulation,
    ArrayHelper,
    DateTimeHelper,
    HashMapHelper,
    CollectionHelper,
    ListHelper,
    StringHelper,
    MathHelper,
    StreamHelper
}

internal enum ParseState
{
    HeaderState,
    WaitingForClosingBrace
}

public enum NamingConvention
{
    LowerCamelCase,
    UpperCamelCase,
    SnakeCase,
    AllCaps,
    /// <summary>
    /// None is last (4), so default(NamingConvention) is LowerCamelCase.
    /// </summary>
    None
}

internal enum SourceLocation
{
    SampleLocation,
    FileLocation
}
