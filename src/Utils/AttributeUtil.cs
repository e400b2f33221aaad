/*
 * Reflection helpers that scan every assembly loaded in the current AppDomain for types whose
 * namespace matches a given string and that carry a given attribute. They also list a type's
 * public methods, or a member's attributes, of a given attribute type. All filtering goes through
 * HasAttribute, which counts an attribute as present when Attribute.GetCustomAttributes returns at
 * least one match, so subclasses of the attribute type also qualify. Nothing is cached: each call
 * walks all loaded assemblies and their types again, so the result reflects the assemblies loaded
 * at that moment.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// 属性ユーティリティ
    /// </summary>
    public class AttributeUtil
    {
        /// <summary>
        /// 指定したパッケージに存在する指定した属性を保持するクラスリストを返す
        /// </summary>
        /// <param name="packageName">パッケージ名</param>
        /// <param name="attributeType">属性名</param>
        /// <returns>指定した属性を保持するクラスリスト</returns>
        public static List<Type> GetClassTypeList(string packageName, Type attributeType)
        {
            // Delegates with recurrence false, so only types whose namespace equals packageName
            // exactly are returned.
            return GetClassTypeList(packageName, attributeType, false);
        }


        /// <summary>
        /// 指定したパッケージに存在する指定した属性を保持するクラスリストを返す
        /// </summary>
        /// <param name="packageName">パッケージ名</param>
        /// <param name="attributeType">属性名</param>
        /// <param name="recurrence">パッケージ内再帰を調べるかどうか</param>
        /// <returns>指定した属性を保持するクラスリスト</returns>
        public static List<Type> GetClassTypeList(string packageName, Type attributeType, bool recurrence)
        {
            List<Type> result = new List<Type>();
            // Each type of each loaded assembly is tested, and the list follows the enumeration
            // order of assemblies and then of types within each assembly.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type classType in assembly.GetTypes())
                {
                    // Types in the global namespace have a null Namespace and are skipped. A
                    // namespace shorter than packageName cannot match in either branch below.
                    if (classType.Namespace != null && (packageName.Length <= classType.Namespace.Length))
                    {
                        if (recurrence)
                        {
                            // StartsWith is a plain string prefix test, so packageName "A.B"
                            // matches the namespaces "A.B" and "A.B.C", and also "A.BC".
                            if (classType.Namespace.StartsWith(packageName) && HasAttribute(classType, attributeType))
                            {
                                result.Add(classType);
                            }
                        }
                        else
                        {
                            if ((packageName == classType.Namespace) && HasAttribute(classType, attributeType))
                            {
                                result.Add(classType);
                            }
                        }
                    }                    
                }
            }
            return result;
        }


        /// <summary>
        /// パッケージの下の階層で属性を持ったクラスをリストで返す
        /// </summary>
        /// <param name="packageName">パッケージ名</param>
        /// <param name="attributeType">属性のクラスタイプ</param>
        /// <returns>パッケージの下の階層で属性を持ったクラスリスト</returns>
        public static List<Type> GetClassTypeRecurrenceList(string packageName, Type attributeType)
        {
            List<Type> result = new List<Type>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                foreach (Type type in assembly.GetTypes())
                {
                    // The test runs the other way from the recursive branch of GetClassTypeList: a
                    // type matches when its namespace is packageName itself or a leading run of
                    // its characters. For packageName "A.B.C", the namespaces "A.B.C", "A.B" and
                    // "A" match while "A.B.C.D" does not; for packageName "A.BX", "A.B" matches
                    // too.
                    if (type.Namespace != null && type.Namespace.Length <= packageName.Length
                        && packageName.Substring(0, type.Namespace.Length) == type.Namespace && HasAttribute(type, attributeType))
                    {
                        result.Add(type);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// クラスから属性が指定されているメソッドタイプを返す
        /// </summary>
        /// <param name="type">タイプ</param>
        /// <param name="attributeType">属性</param>
        /// <returns>指定した属性が入っているメソッド型</returns>
        public static List<MethodInfo> GetMethodTypeList(Type type, Type attributeType)
        {
            List<MethodInfo> result = new List<MethodInfo>();
            // GetMethods without binding flags returns public instance and static methods,
            // including inherited ones, so attributed non-public methods are not found.
            foreach (MethodInfo method in type.GetMethods())
            {
                if (HasAttribute(method, attributeType))
                {
                    result.Add(method);
                }
            }
            return result;
        }


        /// <summary>
        /// 情報から指定した属性を返す
        /// </summary>
        /// <typeparam name="T">属性</typeparam>
        /// <param name="info">情報</param>
        /// <returns>属性リスト</returns>
        public static List<T> GetCustomAttribute<T>(MemberInfo info) where T : Attribute
        {
            List<T> result = new List<T>();
            // GetCustomAttributes already filters to typeof(T) and its subclasses, so the cast
            // below cannot fail. A member with no such attribute yields an empty list, not null.
            foreach (Attribute attr in Attribute.GetCustomAttributes(info, typeof(T)))
            {
                var attr2 = (T)attr;
                result.Add(attr2);
            }
            return result;
        }


        /// <summary>
        /// メンバに属性が存在しているかどうか
        /// </summary>
        /// <param name="info">メンバ</param>
        /// <param name="attributeType">属性</param>
        /// <returns>属性が存在しているかどうか</returns>
        private static bool HasAttribute(MemberInfo info, Type attributeType)
        {
            // The member counts as having the attribute as soon as one instance of attributeType,
            // or of a subclass, is returned.
            foreach (Attribute attr in Attribute.GetCustomAttributes(info, attributeType))
            {
                if (attr != null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
