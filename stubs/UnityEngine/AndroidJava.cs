// Stand-in for the Unity engine's bridge to Java (AndroidJavaClass, AndroidJavaObject): a Java class name finds the
// C# class of that full name, and calls go to its methods by reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object target;

        internal AndroidJavaObject(object target) { this.target = target; }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

        public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

        object Invoke(string methodName, object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName)
                ?? throw new MissingMethodException("java.lang.NoSuchMethodError: " + methodName);
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly Type type;

        public AndroidJavaClass(string className) : base(null)
        {
            type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
                ?? throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            object value = type.GetField(fieldName).GetValue(null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
        }
    }
}
