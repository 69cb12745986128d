/*
 * Declares nested delegate types named after their signatures: the return type comes first, then
 * the parameter types, with Void meaning no return value or no parameters. Callers can use them to
 * pass or store methods of these shapes without declaring their own.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
namespace Agilent.Infiniium.AppFW.Basics
{
    public class AteDelegate
    {
        public delegate FileStream FileStreamString(string s);

        public delegate bool Bool2StringsBool(string s1, string s2, bool b);

        public delegate bool BoolString(string s);

        public delegate bool BoolStringBool(string s, bool b);

        public delegate bool BoolVoid();

        public delegate string StringString(string s);

        public delegate string StringVoid();

        public delegate void VoidString(string s);

        public delegate void Void2Strings(string s1, string s2);

        public delegate void VoidBool(bool b);

        public delegate void VoidBoolBool(bool b1, bool b2);

        public delegate void VoidInt(int i);

        public delegate void VoidLong(long l);

        public delegate void VoidVoid();

        public delegate int[] IntArrayVoid();

        public delegate int[] IntArrayInt(int i);

        public delegate long LongVoid();

        public delegate void VoidIntArray(int[] ia);

        public delegate void VoidIntList(List<int> il);

        /// <summary>
        /// Takes a target object and a PropertyInfo and returns an object, which is the shape for
        /// reading a property through reflection.
        /// </summary>
        public delegate object ObjectObjectPropertyInfo(object o, PropertyInfo pi);
        
        /// <summary>
        /// Takes a target, a MethodInfo and an argument array and returns an object, which is the
        /// shape for invoking a method through reflection.
        /// </summary>
        public delegate object ObjectObjectMethodInfoObjectArray(object o, MethodInfo mi, object[] oa);
    }
}
