/*
 * Declares an internal class holding no state, with only an empty public constructor.
 */
namespace xVideo
{
    class xVideo
    {
        public xVideo()
        {
        }
    }
}
