// Stand-in for the Unity engine: AndroidJavaObject/AndroidJavaClass reach the C# stand-ins of the Java side, the
// classes marked [AndroidJavaStandIn("java.class.Name")] in any loaded assembly; members are found by name by reflection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class AndroidJavaStandInAttribute : Attribute
    {
        public AndroidJavaStandInAttribute(string javaClassName)
        {
            JavaClassName = javaClassName;
        }

        public string JavaClassName { get; private set; }
    }

    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic;

        internal readonly Type mClass;
        internal readonly object mInstance;

        public AndroidJavaObject(string className, params object[] args)
        {
            mClass = FindClass(className);
            args = Unwrap(args);
            foreach (ConstructorInfo ctor in mClass.GetConstructors(BindingFlags.Instance | Any))
            {
                object[] converted;
                if (Fit(ctor.GetParameters(), args, out converted))
                {
                    mInstance = ctor.Invoke(converted);
                    return;
                }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: no constructor of " + className + " takes " + args.Length + " arguments");
        }

        internal AndroidJavaObject(Type type, object instance)
        {
            mClass = type;
            mInstance = instance;
        }

        static readonly Dictionary<string, Type> sClasses = new Dictionary<string, Type>();

        internal static Type FindClass(string className)
        {
            lock (sClasses)
            {
                Type found;
                if (sClasses.TryGetValue(className, out found))
                {
                    return found;
                }
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type type in types)
                {
                    AndroidJavaStandInAttribute attr = type == null ? null : type.GetCustomAttribute<AndroidJavaStandInAttribute>();
                    if (attr != null && attr.JavaClassName == className)
                    {
                        lock (sClasses)
                        {
                            sClasses[className] = type;
                        }
                        return type;
                    }
                }
            }
            throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
        }

        static object[] Unwrap(object[] args)
        {
            args = args ?? new object[0];
            object[] result = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                AndroidJavaObject obj = args[i] as AndroidJavaObject;
                result[i] = obj != null ? obj.mInstance : args[i];
            }
            return result;
        }

        static bool Fit(ParameterInfo[] parameters, object[] args, out object[] converted)
        {
            converted = null;
            if (parameters.Length != args.Length)
            {
                return false;
            }
            object[] values = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                if (!TryConvert(args[i], parameters[i].ParameterType, out values[i]))
                {
                    return false;
                }
            }
            converted = values;
            return true;
        }

        static bool TryConvert(object value, Type type, out object result)
        {
            result = value;
            if (value == null)
            {
                return !type.IsValueType;
            }
            if (type.IsInstanceOfType(value))
            {
                return true;
            }
            // Convert.ChangeType lets an argument of one primitive type or a string fill a
            // parameter of another, so a string "5" can match an int parameter. Unity instead
            // builds a JNI signature from the C# types of the arguments, so such a call finds no
            // method there.
            if (value is IConvertible && (type.IsPrimitive || type == typeof(string)))
            {
                try
                {
                    result = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        static T Result<T>(object value)
        {
            if (value == null)
            {
                return default(T);
            }
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) && !(value is AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(value.GetType(), value);
            }
            object converted;
            return TryConvert(value, typeof(T), out converted) ? (T)converted : (T)value;
        }

        object Invoke(bool isStatic, string methodName, object[] args)
        {
            args = Unwrap(args);
            foreach (MethodInfo method in mClass.GetMethods((isStatic ? BindingFlags.Static : BindingFlags.Instance) | Any | BindingFlags.FlattenHierarchy))
            {
                object[] converted;
                if (method.Name == methodName && Fit(method.GetParameters(), args, out converted))
                {
                    try
                    {
                        return method.Invoke(isStatic ? null : mInstance, converted);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: no " + (isStatic ? "static " : "") + "method with name='" + methodName
                + "' taking " + args.Length + " arguments in class L" + mClass.Name + ";");
        }

        object Field(bool isStatic, string fieldName)
        {
            BindingFlags flags = (isStatic ? BindingFlags.Static : BindingFlags.Instance) | Any | BindingFlags.FlattenHierarchy;
            FieldInfo field = mClass.GetField(fieldName, flags);
            if (field != null)
            {
                return field.GetValue(isStatic ? null : mInstance);
            }
            PropertyInfo property = mClass.GetProperty(fieldName, flags);
            if (property != null)
            {
                return property.GetValue(isStatic ? null : mInstance);
            }
            throw new AndroidJavaException("java.lang.NoSuchFieldError: no " + (isStatic ? "static " : "") + "field with name='" + fieldName + "' in class L" + mClass.Name + ";");
        }

        void SetField(bool isStatic, string fieldName, object value)
        {
            BindingFlags flags = (isStatic ? BindingFlags.Static : BindingFlags.Instance) | Any | BindingFlags.FlattenHierarchy;
            FieldInfo field = mClass.GetField(fieldName, flags);
            PropertyInfo property = field == null ? mClass.GetProperty(fieldName, flags) : null;
            if (field == null && property == null)
            {
                throw new AndroidJavaException("java.lang.NoSuchFieldError: no " + (isStatic ? "static " : "") + "field with name='" + fieldName + "' in class L" + mClass.Name + ";");
            }
            object converted;
            TryConvert(Unwrap(new[] { value })[0], field != null ? field.FieldType : property.PropertyType, out converted);
            if (field != null)
            {
                field.SetValue(isStatic ? null : mInstance, converted);
            }
            else
            {
                property.SetValue(isStatic ? null : mInstance, converted);
            }
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(false, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Result<T>(Invoke(false, methodName, args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(true, methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Result<T>(Invoke(true, methodName, args));
        }

        public T Get<T>(string fieldName)
        {
            return Result<T>(Field(false, fieldName));
        }

        public void Set<T>(string fieldName, T val)
        {
            SetField(false, fieldName, val);
        }

        public T GetStatic<T>(string fieldName)
        {
            return Result<T>(Field(true, fieldName));
        }

        public void SetStatic<T>(string fieldName, T val)
        {
            SetField(true, fieldName, val);
        }

        /// <summary>
        /// Empty in this stub, unlike Unity, where Dispose releases the reference to the Java
        /// object; here nothing is released, and the object and its wrapped instance stay as they
        /// were.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null)
        {
        }
    }
}
