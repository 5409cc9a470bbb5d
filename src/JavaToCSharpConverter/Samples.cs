/*
 * Maps a sample name to a fixed Java source text for the converter's sample menu.
 * GetSourceAndTarget parses the name into the Sample enum and dispatches to one private method per
 * sample. Each of those methods returns a verbatim string literal, in which doubled quotes stand
 * for a single quote in the Java text. Several samples are bare members or statements rather than
 * complete compilation units, so they rely on the converter wrapping snippets.
 */
using System;

namespace JavaToCSharpConverter
{
    static class Samples
    {
        /// <summary>
        /// Both outputs start empty and target is not assigned afterwards, so it always comes back
        /// empty. Source also stays empty for a name that fails to parse, or for an enum value that
        /// has no case.
        /// </summary>
        public static void GetSourceAndTarget(string sampleStringValue, out string source, out string target)
        {
            source = "";
            target = "";

            // Enum.TryParse here is case-sensitive and also accepts numeric text, so "3" parses to
            // the member with that value, or to an undefined value that matches no case below.
            if (!Enum.TryParse(sampleStringValue, out Sample sample))
                return;

            switch (sample)
            {
                case Sample.Enums:
                    source = EnumsSource();
                    break;

                case Sample.GenericClasses:
                    source = GenericClassesSource();
                    break;

                case Sample.FunctionalInterfaces:
                    source = FunctionalInterfacesSource();
                    break;

                case Sample.GenericMethods:
                    source = GenericMethodsSource();
                    break;

                case Sample.Arrays:
                    source = ArraysSource();
                    break;

                case Sample.AnonymousInnerClasses:
                    source = AnonymousInnerClassesSource();
                    break;

                case Sample.Annotations:
                    source = AnnotationsSource();
                    break;

                case Sample.Interfaces:
                    source = InterfacesSource();
                    break;

                case Sample.SwitchExpressions:
                    source = SwitchExpressionsSource();
                    break;

                case Sample.Inheritance:
                    source = InheritanceSource();
                    break;

                case Sample.Casting:
                    source = CastingSource();
                    break;

                case Sample.ForLoops:
                    source = ForLoopsSource();
                    break;

                case Sample.FileHandling:
                    source = FileHandlingSource();
                    break;

                case Sample.Collections:
                    source = CollectionsSource();
                    break;
            }
        }

        /// <summary>
        /// Pairs a plain enum with one whose constants take constructor arguments and that carries
        /// a field, a constructor and a method, so both enum shapes are exercised.
        /// </summary>
        static string EnumsSource()
        {
            return @"public enum SimpleEnum
{
	FOO,
	BAR
}

public enum ComplexEnum
{
	FOO(""Foo""),
	BAR(""Bar"");

	private final String value;

	ComplexEnum(String enumValue)
	{
		this.value = enumValue;
	}

	public void InstanceMethod()
	{
		//...
	}
}";
        }

        /// <summary>
        /// Covers extends and implements with type arguments, bounded type parameters, and
        /// intersection bounds joined by &amp;.
        /// </summary>
        static string GenericClassesSource()
        {
            return @"class Foo1<T1 extends aa, T2> extends foobase<f>
{
}
class Foo2 implements IFoo<g>
{
}
class Foo3<T1 extends aa, T2> extends foobase<f> implements IFoo<g>
{
}
class Foo4<T1 extends aa & bb, T2 extends cc & dd> extends foobase<f>
{
}";
        }

        static string FunctionalInterfacesSource()
        {
            return @"@FunctionalInterface
public interface FooFunctional
{
	void invoke();
}

public class UseFunctionalInterface
{
	void method()
	{
		FooFunctional funcVar = () -> voidMethod();
		funcVar.invoke();
	}
	void voidMethod()
	{
	}
}";
        }

        /// <summary>
        /// A lone generic method with no enclosing class, so the converter has to treat it as a
        /// snippet.
        /// </summary>
        static string GenericMethodsSource()
        {
            return @"public <T> void Generic()
{
}";
        }

        /// <summary>
        /// Array declarations as fields and as locals: jagged arrays, sized and unsized creation,
        /// and initializer lists written with and without new.
        /// </summary>
        static string ArraysSource()
        {
            return @"class TestArrays
{
	int[] x1;
	private z[] x2;
	private z[][] x3;
	private z[] x4 = new z[e];
	private int[][] x5 = new int[2][];
	short[] x6 = new short[2];
	short[] x7 = new short[] {1,2};
	short[] x8 = {1,2};

	private void TestLocalArrays()
	{
		int[] x9;
		z[] x10;
		z[][] x11;
		z[] x12 = new z[e];
		int[][] x13 = new int[2][];
		short[] x14 = new short[2];
		short[] x15 = new short[] {1,2};
		short[] x16 = {1,2};
	}
}";
        }

        static string HiddenJavaNativeInterfaceSource()
        {
            return @"private static native int A(String x, String y, String z);
private static native void B(String x, String y, String z);";
        }

        /// <summary>
        /// Anonymous classes implementing a one-method functional interface and a two-method
        /// interface, so both forms appear side by side.
        /// </summary>
        static string AnonymousInnerClassesSource()
        {
            return @"@FunctionalInterface
public interface Functional
{
	void method();
}

public interface NonFunctional
{
	void method1();
	void method2(int i, boolean b);
}

public class ConversionOfAnonymousInnerClasses
{
	private void Test()
	{
		Functional funcVar = new Functional()
		{
			public void method()
			{
				someCode();
			}
		};

		NonFunctional localVar = new NonFunctional()
		{
			public void method1()
			{
				someCode();
			}
			public void method2(int i, boolean b)
			{
				someCode();
			}
		};
	}
}";
        }

        /// <summary>
        /// Mixes built-in annotations on bare methods, a class implementing Serializable, and a
        /// user annotation type. That annotation type has meta-annotations and a default element
        /// value, and is applied with named arguments.
        /// </summary>
        static string AnnotationsSource()
        {
            return @"@Override
public void TestOverride()
{
}

@Deprecated
public void TestDeprecated()
{
}

class ImplementsSerializable implements Serializable
{
}

//conversion of a user annotation:
@Retention(RetentionPolicy.RUNTIME)
@Target({ElementType.TYPE, ElementType.METHOD})
@Inherited
@interface DocNotes {
	String author();
	String date();
	int currentRevision() default 1;
}
@DocNotes(author = ""X.Y."", date = ""April 2014"", currentRevision = 2)
class UsesAnnotation
{
}";
        }

        /// <summary>
        /// A minimal interface and a class that implements its single method.
        /// </summary>
        static string InterfacesSource()
        {
            return @"interface IFoo
{
	void InterfaceMethod();
}

class Foo implements IFoo
{
	void InterfaceMethod()
	{
	}
}";
        }

        /// <summary>
        /// A switch expression with arrow cases, a comma-separated case label and a default,
        /// followed by the enum it switches on, all at top level.
        /// </summary>
        static string SwitchExpressionsSource()
        {
            return @"void method()
{
	Fruit fruit = Fruit.APPLE;
	int numberOfLetters = switch (fruit) {
		case PEAR -> 4;
		case APPLE, MANGO -> 5;
		case PAPAYA -> 6;
		default -> 0;
	};
}

enum Fruit
{
	APPLE,
	MANGO,
	PAPAYA,
	PEAR
}";
        }

        /// <summary>
        /// Contrasts a final method with a non-final one, inside a class that extends another.
        /// </summary>
        static string InheritanceSource()
        {
            return @"class Foo extends FooBase
{
	public final void SealedMethod()
	{
	}
	public void VirtualMethod()
	{
	}
}";
        }

        /// <summary>
        /// Casts applied to a name, a parenthesized name, a member access, and a chain of call,
        /// index and member access, which shows how far each cast reaches.
        /// </summary>
        static string CastingSource()
        {
            return @"private void SampleCasts()
{
	int i1 = (int)z;
	int i2 = (int)(z);
	int i3 = (int)z.d;
	int i4 = (int)z.d()[3].e;
}";
        }

        /// <summary>
        /// Top-level loop statements: an enhanced for, counting loops with and without braces, a
        /// counter declared outside the loop, decrementing and stepped updates, and comma lists in
        /// both the initializer and the update.
        /// </summary>
        static string ForLoopsSource()
        {
            return @"for (Foo f : FooList)
{
  code;
}

int i;
for (i = 1; i < 9; i ++)
{
  code;
}

for (int j = 1; j < 9; j ++)
{
  code;
}

for (i=1; i<9; i++)
  code;

for (int j=1; j<9; j++)
  code;

for (int j=9; j>0; j--)
  code;

for (int j=9; j>0; j-=2)
  code;

for (int j=9, k=1; j == k + 1 || j != k; j--, k++)
{
	code;
}

for (i=9, j=1; i>0 && j<9; i--, j++)
{
	code;
}";
        }

        /// <summary>
        /// Streams wrapped in writers and readers with named encodings, plus the write, read,
        /// readLine and close overloads called on them.
        /// </summary>
        static string FileHandlingSource()
        {
            return @"import java.io.*;

public class FileHandling
{
	public void TestOutput()
	{
		OutputStream fos = new FileOutputStream(new File(outputFile));
		BufferedWriter bw = new BufferedWriter(new OutputStreamWriter(fos, ""UTF8""));

		bw.write(i);
		bw.write(charArray, offset, length);
		String aString;
		bw.write(aString, offset, length);
		bw.close();
	}

	public void TestInput()
	{
		InputStream fis = new FileInputStream(new File(inputFile));
		BufferedReader br = new BufferedReader(new InputStreamReader(fis, ""unicode""));

		int i = br.read();
		i = br.read(charArray, offset, length);
		String s = br.readLine();
		br.close();
	}
}";
        }

        /// <summary>
        /// ArrayList and HashMap used through fully qualified names, with add, indexed add, set,
        /// get, put, size, isEmpty and remove.
        /// </summary>
        static string CollectionsSource()
        {
            return @"private void Collections()
{
	java.util.ArrayList<Integer> myList = new java.util.ArrayList<Integer>();
	myList.add(1);
	myList.add(1, 2);
	int i = 1;
	myList.set(0, i);
	i = myList.get(0);

	java.util.HashMap<String, Integer> myDictionary = new java.util.HashMap<String, Integer>();
	String s = ""test"";
	myDictionary.put(s, 1);
	int j = myDictionary.get(s);
	j = myDictionary.size();
	boolean b = myDictionary.isEmpty();
	myDictionary.remove(s);
}";
        }
    }
}
