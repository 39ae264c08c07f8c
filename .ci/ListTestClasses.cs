// Prints the test classes of a test assembly, one a line, so that .ci/run can run each in its own process.
using System;
using System.Linq;
using System.Reflection;

static class ListTestClasses
{
    static void Main(string[] args)
    {
        Assembly asm = Assembly.LoadFrom(args[0]);
        Type[] types;
        try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
        foreach (Type t in types.Where(t => t.IsClass && !t.IsAbstract).OrderBy(t => t.FullName))
        {
            bool isTest;
            try
            {
                isTest = t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                    .Any(m => m.GetCustomAttributesData().Any(a => IsFact(a.AttributeType)));
            }
            catch (Exception) { isTest = false; } // a helper type whose members don't load is no test class
            if (isTest) Console.WriteLine(t.FullName);
        }
    }

    static bool IsFact(Type type)
    {
        for (; type != null; type = type.BaseType)
            if (type.FullName == "Xunit.FactAttribute") return true;
        return false;
    }
}
