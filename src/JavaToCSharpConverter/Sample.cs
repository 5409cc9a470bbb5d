/*
 * Enum of sample names whose trailing comments record each member's implicit ordinal, running from
 * 0 through 14.
 */
namespace JavaToCSharpConverter
{
    enum Sample
    {
        Annotations,                    // 0
        AnonymousInnerClasses,          // 1
        Collections,                    // 2
        Arrays,                         // 3
        Casting,                        // 4
        Enums,                          // 5
        FileHandling,                   // 6
        ForLoops,                       // 7
        FunctionalInterfaces,           // 8
        GenericClasses,                 // 9
        GenericMethods,                 // 10
        Inheritance,                    // 11
        Interfaces,                     // 12
        SwitchExpressions,              // 13
        /// <summary>
        /// EOF is kept last at 14. A member added before it takes that number and moves EOF to 15,
        /// so the ordinal comments beside the members would then need updating.
        /// </summary>
        EOF                             // 14
    }
}
