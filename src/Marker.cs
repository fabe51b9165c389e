/*
 * Holds a shared public static integer flag in the Protection namespace.
 */
namespace Protection
{
    public static class Marker
    {
        public static int Flag;
    }
}
