/// <summary>
/// The licence agreement shown by the License Agreement dialog, with CRLF line breaks.
/// </summary>
static class EUAText
{
    public static string LicenseText(string copyright, string productNameJavaToCs, string productName) =>
        productName + " - End User License Agreement\r\n\r\n" +
        "Copyright " + copyright + " All rights reserved.\r\n\r\n" +
        "1. Grant of license. You may install and use " + productNameJavaToCs + " on your computers to convert source code. " +
        "The code you convert, and the code the program produces from it, remain yours.\r\n\r\n" +
        "2. Free Edition. The Free Edition may be used without charge within the limits of that edition. " +
        "Registration codes are personal and may not be shared.\r\n\r\n" +
        "3. Restrictions. You may not sell, rent or sublicense the program, nor reverse engineer, decompile or " +
        "disassemble it, except where the law expressly allows it.\r\n\r\n" +
        "4. No warranty. The program is provided \"as is\", without warranty of any kind. Check the converted code " +
        "before you use it.\r\n\r\n" +
        "5. Limitation of liability. In no event shall " + copyright + " be liable for any damages arising out of " +
        "the use of, or inability to use, the program.\r\n\r\n" +
        "By installing or using " + productName + " you agree to the terms of this agreement.\r\n";
}
