/*
 * Fills static delegate fields at run time. The static constructor caches the manifest module.
 * BindDelegates resolves a type from its argument plus a fixed offset, then sets each public field
 * of that type to a delegate.
 */
using System;

namespace DelegateBinding
{
    class DelegateLoader
    {
        internal static System.Reflection.Module ManifestModule;

        static DelegateLoader()
        {
            ManifestModule = typeof(DelegateLoader).Assembly.ManifestModule;
        }

        internal static void BindDelegates(int typemdt)
        {
            Type resolveType = ManifestModule.ResolveType(33554432 + typemdt);
            foreach (System.Reflection.FieldInfo fieldInfo in resolveType.GetFields())
            {
                // Each method is found from the field's own token plus a fixed offset, so every
                // field maps to one method.
                System.Reflection.MethodInfo method = (System.Reflection.MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                // The fields must be static, since SetValue gets a null target.
                fieldInfo.SetValue(null, Delegate.CreateDelegate(resolveType, method));
            }
        }

        #region Delegate
        internal delegate void ObjectHandler(object o);
        #endregion

    }
}
