// Stands in for the SDK maker's infrastructure library: the assembly list for reflection-based type lookup.
using System;
using System.Reflection;

namespace NORDEMEX.Infrastructure.Common
{
    public static class ReflectionHelper
    {
        internal static Assembly[] Assemblies = new Assembly[0];

        /// <summary>
        /// Records the assemblies loaded so far (the platform ones included) for type lookup.
        /// </summary>
        public static void GatherExtraNativeAssemblies()
        {
            Assemblies = AppDomain.CurrentDomain.GetAssemblies();
        }
    }
}
