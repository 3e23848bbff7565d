/*
 * Returns the assembly that contains this class.
 */
using System.Reflection;

namespace zalbeLia
{
    public class zalbeLiaGetAssembly
    {
        public Assembly Get()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
