/*
 * Empty public class whose only member is a parameterless constructor.
 */
namespace Cysano.Maui.LiteDB
{
    public class PlatformClass1
    {
        public PlatformClass1()
        {
        }
    }
}
