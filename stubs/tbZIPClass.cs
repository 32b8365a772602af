// Stand-in for the vendor's COM ZIP component (tbZIP), which can't be had here. FTPW only
// declares a field of it, so it is empty.
namespace TBSDKLib
{
    public class tbZIPClass
    {
    }
}
