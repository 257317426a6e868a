// Stand-in for COM's ProgID activation, which Mono lacks: Type.GetTypeFromProgID in this
// namespace gives the stand-in class that carries the ProgId, or null.
using System.Linq;
using System.Runtime.InteropServices;

namespace MtlConversion
{
    internal static class Type
    {
        internal static System.Type GetTypeFromProgID(string progID)
        {
            return typeof(Type).Assembly.GetTypes().FirstOrDefault(type => type.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(attribute => attribute.Value == progID));
        }
    }
}
