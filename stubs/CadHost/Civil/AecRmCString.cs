// Stand-in for the native string type of the civil layer (AecRmCString), as part 018 passes it by
// pointer: a pointer to UTF-16 text and its length.
namespace Autodesk.Civil
{
    public unsafe struct AecRmCString
    {
        public char* text;
        public int length;
    }
}
