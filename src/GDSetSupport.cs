/*
 * Declares an empty public class with no members in this namespace.
 */
namespace Telvovio.Support.DataMessage
{
    public class GDSetSupport
    {
    }
}
