using System;

/// <summary>
/// Java functional interfaces matched by name. None, the default, means the interface is not one of
/// those listed.
/// </summary>
internal enum FunctionalInterfaceType
{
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
