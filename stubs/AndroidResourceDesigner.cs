// Stand-in for the base class that the .NET Android build generates for src/Resource.Designer.cs.
// No Android workload is on these machines, so the library is built for plain .NET with this empty class.
namespace _Microsoft.Android.Resource.Designer
{
    public class Resource
    {
    }
}
